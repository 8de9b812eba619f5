// Stand-in for the engine's UI components (UnityEngine.UI): Text, Image, RawImage and Button.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
		public float fillAmount = 1f;
		public bool fillClockwise = true;
	}

	public class RawImage : MonoBehaviour
	{
		public Texture texture;
	}

	public class Button : MonoBehaviour
	{
		/// <summary>
		/// Unlike Unity's, this event has no RemoveListener or RemoveAllListeners; only AddListener
		/// and Invoke.
		/// </summary>
		public class ButtonClickedEvent
		{
			readonly List<UnityAction> listeners = new List<UnityAction>();

			public void AddListener(UnityAction call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (UnityAction call in listeners.ToArray())
					call();
			}
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
