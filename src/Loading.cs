/*
 * Concrete loading screen: prepares the base in Awake, then starts loading loadingTarget in Start.
 */
using UnityEngine;
using Assets.Source.UI.Loading.Base;
using Assets.Source.Utilities;

public class Loading : BaseLoadingScreen
{
    public void Awake()
    {
        initializeLoadingScreen();
    }


	// Use this for initialization
	public void Start () {
        loadScene();
	}

}
