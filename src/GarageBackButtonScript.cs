/*
 * Hides the banner ad every frame and makes Escape step back through menu panels: location loads
 * the loadingMenu scene, game type returns to location, and garage closes the add-cash panel or
 * else returns to game type.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GarageBackButtonScript : MonoBehaviour {



	public GameObject locationPanel;
	public GameObject gameTypePanel;
	public GameObject garagePanel;
	public GameObject addCashPanel;
	// Use this for initialization
	void Start () {
		MoPub.showBanner(false);
	}
	
	// Update is called once per frame
	void Update () {
		MoPub.showBanner(false);
		if (Input.GetKeyDown (KeyCode.Escape)) {

			if(locationPanel.activeInHierarchy)
			{

				SceneManager.LoadScene("loadingMenu");
			}
			else if(gameTypePanel.activeInHierarchy)
			{
				gameTypePanel.gameObject.SetActive(false);
				locationPanel.gameObject.SetActive(true);
			}
			else if(garagePanel.activeInHierarchy)
			{
				if(addCashPanel.activeInHierarchy)
				{
					addCashPanel.gameObject.SetActive(false);
				}else if(GameObject.Find("PopUpAddCashPanel") == null)
				{
					// This runs only when no active object named PopUpAddCashPanel exists, since
					// Find ignores inactive objects.
					garagePanel.gameObject.SetActive(false);
					gameTypePanel.gameObject.SetActive(true);
				}

			}
		}
	}
}
