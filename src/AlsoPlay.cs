/*
 * Loads up to four cross-promotion slots from a remote JSON document and lets buttons open them.
 * Start launches a coroutine that downloads the document and walks result, then more_games. For
 * each of the keys one to four that is present, it records the campaign name in GameConstants,
 * downloads the image into the matching RawImage and keeps the click link in a private field. The
 * four button handlers read those fields: with a network they log the campaign to analytics and
 * open the link, otherwise they show the shared no-network notice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AlsoPlay : MonoBehaviour
{
	public RawImage promo_1;
	public RawImage promo_2;
	public RawImage promo_3;
	public RawImage promo_4;

	private string clickURL_1;
	private string clickURL_2;
	private string clickURL_3;
	private string clickURL_4;

	// Use this for initialization
	void Start()
	{
		// Started by name, so it can be stopped with StopCoroutine using the same string; the
		// downloads run across frames instead of blocking Start.
		StartCoroutine ("FetchDynamicAlsoPlayData");
	}

	private IEnumerator FetchDynamicAlsoPlayData()
	{
		WWW req = new WWW (GameConstants.interstitFreqLink);
		
		// Waits for the download; on an error the coroutine ends and the images and click links
		// keep whatever they held before.
		yield return req;
		
		if (req.error == null)
		{
			Debug.Log ("No error");
			
			Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode (req.text);
			
			// Read with as, so a missing or non-object result or more_games skips the rest instead
			// of throwing.
			Hashtable result = reqData ["result"] as Hashtable;
			
			if (result != null)
			{
				Hashtable more_games = result ["more_games"] as Hashtable;
				
				if (more_games != null)
				{
					// Promotion 1
					Hashtable one = more_games["one"] as Hashtable;

					// Promotion 2
					Hashtable two = more_games["two"] as Hashtable;

					// Promotion 3
					Hashtable three = more_games["three"] as Hashtable;

					// Promotion 4
					Hashtable four = more_games["four"] as Hashtable;

					// Promotion 1 Process

					if (one != null) {
						
						// Each present entry needs campaign, image_url and click_url keys; if one
						// is missing, ToString throws and the later slots never load.
						GameConstants.ALSO_PLAY_PROMO_1 = one ["campaign"].ToString();
						
						
						WWW imageURL = new WWW (one ["image_url"].ToString());
						// Each image download finishes before the next slot starts, so the images
						// fill in one after another.
						yield return imageURL;
						
						promo_1.texture = imageURL.texture;
						clickURL_1 = one["click_url"].ToString();
					}


					// Promotion 2 Process
					
					if (two != null) {
						
						GameConstants.ALSO_PLAY_PROMO_2 = two ["campaign"].ToString();
						
						
						WWW imageURL = new WWW (two ["image_url"].ToString());
						yield return imageURL;
						
						promo_2.texture = imageURL.texture;
						clickURL_2 = two["click_url"].ToString();
					}


					// Promotion 3 Process
					
					if (three != null) {
						
						GameConstants.ALSO_PLAY_PROMO_3 = three ["campaign"].ToString();
						
						
						WWW imageURL = new WWW (three ["image_url"].ToString());
						yield return imageURL;
						
						promo_3.texture = imageURL.texture;
						clickURL_3 = three["click_url"].ToString();
					}


					// Promotion 4 Process
					
					if (four != null) {
						
						GameConstants.ALSO_PLAY_PROMO_4 = four ["campaign"].ToString();
						
						
						WWW imageURL = new WWW (four ["image_url"].ToString());
						yield return imageURL;
						
						promo_4.texture = imageURL.texture;
						clickURL_4 = four["click_url"].ToString();
					}

					

				}
				
				
			}
		}
	}
	
	public void Promo_Button_1()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{ 	
			GAHelper.LogEvent("Cross promotion - 1", GameConstants.ALSO_PLAY_PROMO_1);
			Application.OpenURL(clickURL_1);
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
	}

	public void Promo_Button_2()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{ 	
			GAHelper.LogEvent("Cross promotion - 2" , GameConstants.ALSO_PLAY_PROMO_2);
			Application.OpenURL(clickURL_2);
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
	}

	public void Promo_Button_3()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{ 	
			GAHelper.LogEvent("Cross promotion - 3" , GameConstants.ALSO_PLAY_PROMO_3);
			Application.OpenURL(clickURL_3);
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
	}

	public void Promo_Button_4()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{ 	
			GAHelper.LogEvent("Cross promotion - 4", GameConstants.ALSO_PLAY_PROMO_4);
			Application.OpenURL(clickURL_4);
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
	}

	// Update is called once per frame
	void Update()
	{
	}
}
