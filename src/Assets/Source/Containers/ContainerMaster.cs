/*
 * Keeps one scene-wide reference to the transforms that group triggers, spawn points, traffic and
 * tiles. The first instance to wake claims the static instance, a later one destroys its own game
 * object at once, and initialize logs an error for each unassigned transform.
 */
using UnityEngine;
using Assets.Source.Utilities;

namespace Assets.Source.Containers
{
	public class ContainerMaster : MonoBehaviour , ISingleton
	{
		public static ContainerMaster instance;
		public Transform triggersContainer;
		public Transform spawnPointsContainer;
		public Transform trafficContainer;
		public Transform tilesContainer;
		
		public void Awake()
		{
			singleton();
			initialize();
		}

		private void initialize()
		{
			if(triggersContainer == null)
				Debug.LogError("Triggers container is null");
			
			if(spawnPointsContainer == null)
				Debug.LogError("Spawn points container is null");
			
			if(trafficContainer == null)
				Debug.LogError("Traffic container is null");
			
			if(tilesContainer == null)
				Debug.LogError("Tiles container is null");
		}
		
		public void singleton()
		{
			if(instance != null)
			{
				DestroyImmediate(gameObject);
				return;
			}
			
			instance = this;
		}
	}
}
