/*
 * Handles the back key on the intro menu. Start hides the banner and loads both volumes from
 * PlayerPrefs, using 0.1 when a key is missing. Escape closes the settings panel if it is open,
 * otherwise it shows the banner and a native quit alert. QuitButton handles that alert, quitting
 * on Yes and hiding the banner again for any other button.
 */
using UnityEngine;
using Prime31;
using Assets.Source.DataControl.SettingsData;


public class IntroBackButtonScript : MonoBehaviour
{

	public GameObject settingPanel;
	
	// Use this for initialization
	void Start ()
	{
		MoPub.showBanner(false);
		if (!PlayerPrefs.HasKey ("soundEffectsVolume")) {SettingsDataContainer.instance.soundEffectsVolume = 0.1f;} else {SettingsDataContainer.instance
				.soundEffectsVolume = PlayerPrefs.GetFloat ("soundEffectsVolume", 0.1f);}
		if (!PlayerPrefs.HasKey ("musicVolume")) {SettingsDataContainer.instance.musicVolume = 0.1f;} else {SettingsDataContainer.instance
				.musicVolume = PlayerPrefs.GetFloat ("musicVolume", 0.1f);}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			//closes the setting panel if it is open
			if (settingPanel.activeInHierarchy)
				settingPanel.gameObject.SetActive (false);
			
			else {
					MoPub.showBanner(true);
				EtceteraAndroid.showAlert ("Quit", "ARE YOU SURE YOU WANT TO EXIT?", "Yes", "No");
				// Removing before adding keeps a single subscription however many times Escape is
				// pressed.
				EtceteraAndroidManager.alertButtonClickedEvent -= QuitButton;
				EtceteraAndroidManager.alertButtonClickedEvent += QuitButton;
				
			}
			
		}
		
	}
	
	private void QuitButton(string buttonClicked)
	{
		if(buttonClicked == "Yes")
		{
			Application.Quit();
		}
		else
		{
			MoPub.showBanner(false);
		}
	}

	void OnDestroy ()
	{
		// The event is static, so a handler left attached would still be called after this object
		// is gone.
		EtceteraAndroidManager.alertButtonClickedEvent -= QuitButton;
	}

	public void Exit()
	{
		Application.Quit ();
	}
	public void Cancel()
	{
		MoPub.showBanner(false);
	}
	public void ExitPromoLink(){
		
		if (Application.internetReachability != NetworkReachability.NotReachable)
	{   Application.OpenURL("market://details?id=com.example.highschooldt");
	}
		else {GameConstants.NoNetworkAvailable();}
	}
	
}
