/*
 * Base asset type for data containers: every hook is an empty virtual method, so subclasses
 * override only the steps they need.
 */
using UnityEngine;
using Assets.Source.Utilities;

namespace Assets.Source.DataControl.Base
{
	public class BaseDataContainer : ScriptableObject
	{
		public virtual void initializeContainer()
		{ }
		
		public virtual void updateEditor()
		{ }
		
		public virtual void saveContainer()
		{ }
		
		public virtual void loadContainer()
		{ }
		
		public virtual void createContainerData()
		{ }
		
		public virtual void resetContainer()
		{ }
		
	}
}
