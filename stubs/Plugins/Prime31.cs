// Stand-in for the Prime31 Etcetera plugin's native Android alerts. The alert is printed; the
// host reports the pressed button with EtceteraAndroidManager.pressButton.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		internal static readonly List<string> openButtons = new List<string>();

		public static void showAlert(string title, string message, string positiveButton)
		{
			show(title, message, positiveButton);
		}

		public static void showAlert(string title, string message, string positiveButton, string negativeButton)
		{
			show(title, message, positiveButton, negativeButton);
		}

		static void show(string title, string message, params string[] buttons)
		{
			openButtons.Clear();
			openButtons.AddRange(buttons);
			Host.print("alert", title + ": " + message + " [" + string.Join("] [", buttons) + "]");
		}
	}

	public static class EtceteraAndroidManager
	{
		public static event Action<string> alertButtonClickedEvent;

		/// <summary>
		/// The player presses a button of the open alert; false when no open alert has it.
		/// </summary>
		public static bool pressButton(string button)
		{
			if (!EtceteraAndroid.openButtons.Contains(button))
				return false;
			EtceteraAndroid.openButtons.Clear();
			if (alertButtonClickedEvent != null)
				alertButtonClickedEvent(button);
			return true;
		}
	}
}
