/// <summary>
/// Keeps app-wide settings in one static class, made of one compile-time constant, static fields
/// that reset on each launch and are not stored, and properties backed by PlayerPrefs. Each
/// PlayerPrefs getter returns the stored value, or a built-in default when the key is absent, so
/// reads work before anything has been written. Most setters call PlayerPrefs.Save right away.
/// GetCarValues maps a car number to one of the cost properties, and NoNetworkAvailable only shows
/// an alert.
/// </summary>
public static class GameConstants
{
	public const string APP_VERSION = "1.0";

	public static string DynamicCurrencyCode
	{
		get
		{
			// Returns "USD" until a value has been stored.
			return UnityEngine.PlayerPrefs.GetString("DynamicCurrencyCode", "USD");
		}
		set
		{
			// "INR" is stored as "Rs.", so setting "INR" and reading back gives "Rs.". Any other
			// value is stored unchanged. Unlike the setters below, this one does not call Save, so
			// the value reaches disk only when PlayerPrefs is saved some other way.
			if (value == "INR")
			{
				value = "Rs.";
			}
			UnityEngine.PlayerPrefs.SetString("DynamicCurrencyCode", value);
		}
	}

	/// <summary>
	/// These flags have no initializer, so they start false, and AD_HEIGHT starts at 0, on each
	/// launch. Nothing here writes them to PlayerPrefs.
	/// </summary>
	public static bool isURLOpened;

	public static bool isBadgeClcked;

	public static bool isInterstitalLoaded;

	public static float AD_HEIGHT;

	public static bool isNineSplashShown;

	public static bool is9GamesInit;

    /// <summary>
    /// The identifiers are plain static strings, not const or readonly. Code can reassign them at
    /// runtime, and the new values last only for the session.
    /// </summary>
    public static string MOPUB_BANNER_PHONE_ID = "YOUR_MOPUB_BANNER_PHONE_ID";

    public static string MOPUB_INTERSTIT_PHONE_ID = "YOUR_MOPUB_INTERSTIT_PHONE_ID";

    public static string MOPUB_EXIT_PHONE_ID = "YOUR_MOPUB_EXIT_PHONE_ID";

    public static string GOOGLE_ADS_PHONE_ID = "YOUR_GOOGLE_ADS_PHONE_ID";

    public static string MOPUB_BANNER_TABLET_ID = "YOUR_MOPUB_BANNER_TABLET_ID";

    public static string MOPUB_INTERSTIT_TABLET_ID = "YOUR_MOPUB_INTERSTIT_TABLET_ID";

    public static string MOPUB_EXIT_TABLET_ID = "YOUR_MOPUB_EXIT_TABLET_ID";

    public static string GOOGLE_ADS_TABLET_ID = "YOUR_GOOGLE_ADS_TABLET_ID";

    public static string FLURRY_ID = "YOUR_FLURRY_ID";

    public static string LEADERBOARD_ONE_WAY_BEST_SCORE_ID = "YOUR_LEADERBOARD_ONE_WAY_ID";

    public static string LEADERBOARD_TWO_WAY_BEST_SCORE_ID = "YOUR_LEADERBOARD_TWO_WAY_ID";

	/// <summary>
	/// Each price is a display string. The stored text is returned as is, with no parsing or
	/// formatting.
	/// </summary>
	public static string CoinPack_1_Price
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetString("CoinPack_1_Price", "$0.99");
		}
		set
		{
			UnityEngine.PlayerPrefs.SetString("CoinPack_1_Price", value);
			// Saving at once writes the new value to disk now, rather than waiting for a later
			// save.
			UnityEngine.PlayerPrefs.Save();
		}
	}

	public static string CoinPack_2_Price
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetString("CoinPack_2_Price", "$1.99");
		}
		set
		{
			UnityEngine.PlayerPrefs.SetString("CoinPack_2_Price", value);
			UnityEngine.PlayerPrefs.Save();
		}
	}

	public static string CoinPack_3_Price
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetString("CoinPack_3_Price", "$2.99");
		}
		set
		{
			UnityEngine.PlayerPrefs.SetString("CoinPack_3_Price", value);
			UnityEngine.PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// The coin amounts default to 200, 750, 2000 and 5000 for packs 1 to 4.
	/// </summary>
	public static int CoinPack_1
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetInt("CoinPack_1", 200);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt("CoinPack_1", value);
			UnityEngine.PlayerPrefs.Save();
		}
	}

	public static int CoinPack_2
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetInt("CoinPack_2", 750);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt("CoinPack_2", value);
			UnityEngine.PlayerPrefs.Save();
		}
	}

	public static int CoinPack_3
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetInt("CoinPack_3", 2000);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt("CoinPack_3", value);
			UnityEngine.PlayerPrefs.Save();
		}
	}

	public static int CoinPack_4
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetInt("CoinPack_4", 5000);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt("CoinPack_4", value);
			UnityEngine.PlayerPrefs.Save();
		}
	}

	public static string IAP_COIN_PACK_1 = "YOUR_IAP_COIN_PACK_1_ID";

	public static string IAP_COIN_PACK_2 = "YOUR_IAP_COIN_PACK_2_ID";

	public static string IAP_COIN_PACK_3 = "YOUR_IAP_COIN_PACK_3_ID";

	/// <summary>
	/// A plain static field, so any change is lost on restart, unlike InterstitalTimer below, which
	/// is stored.
	/// </summary>
	public static int intersFrequency = 3;

    public static int InterstitalTimer
    {
        get
        {
            // Defaults to 60 when the key is absent.
            return UnityEngine.PlayerPrefs.GetInt("InterstitalTimer", 60);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("InterstitalTimer", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static int OneWayMultiplyer
    {
        get
        {
            // The key string differs in spelling from the property name. Renaming the property is
            // harmless, but changing the key orphans values already stored under the old key.
            return UnityEngine.PlayerPrefs.GetInt("onewaymultiplayer", 1);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("onewaymultiplayer", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static int TwoWayMultiplyer
    {
        get
        {
            // Two-way defaults to 2 while one-way defaults to 1.
            return UnityEngine.PlayerPrefs.GetInt("twowaymultiplayer", 2);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("twowaymultiplayer", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static int CarMultiplyer_1
    {
        get
        {
            // All four car multipliers default to 1 until set.
            return UnityEngine.PlayerPrefs.GetInt("carmultiplayer_1", 1);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("carmultiplayer_1", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static int CarMultiplyer_2
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("carmultiplayer_2", 1);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("carmultiplayer_2", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static int CarMultiplyer_3
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("carmultiplayer_3", 1);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("carmultiplayer_3", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static int CarMultiplyer_4
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("carmultiplayer_4", 1);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("carmultiplayer_4", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static int CarCost_1
    {
        get
        {
            // The car costs default to 1000, 2500 and 4000 for cars 1 to 3.
            return UnityEngine.PlayerPrefs.GetInt("carcost_1", 1000);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("carcost_1", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static int CarCost_2
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("carcost_2", 2500);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("carcost_2", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static int CarCost_3
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("carcost_3", 4000);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("carcost_3", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

	public static string interstitFreqLink = "http://s01.ads-server.example/games/init?game_id=irl_android";

	public static string RATE_US_LINK = "market://details?id=com.example.indianracingleague";

	public static string MORE_GAMES_LINK = "http://www.game-studio.example/?utm_source=game&utm_medium=indian_racing_league_android&utm_campaign=android_more_games";

	public static string FB_LINK = "http://s01.ads-server.example/appsharer/index.php?appID=com.example.indianracingleague&feed=FB&source=android";

	public static string TWITTER_LINK = "http://s01.ads-server.example/appsharer/index.php?appID=com.example.indianracingleague&feed=Tweet&source=android";

    public static string MAIL_SHARE_ANDROID = "http://bit.ly/irl_andr";

    public static string WHATSAPP_LINK = "whatsapp://send?text=Race for your favourite city in the Indian Racing League. Download and Play Now! bit.ly/irl_andr";

    public static string ALSO_PLAY_PROMO_1 = "HSDT";
    public static string ALSO_PLAY_PROMO_2 = "PF";
    public static string ALSO_PLAY_PROMO_3 = "CAR";
    public static string ALSO_PLAY_PROMO_4 = "WCC";

    public static float ACHIEVEMENT_UNLOCK_CITY = 5f;

    /// <summary>
    /// Both feedback texts fall back to built-in English strings until a value is stored.
    /// </summary>
    public static string FeedbackButtonText
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetString("feedbackButtonText", "IDEAS FOR IMPROVEMENT!");
        }
        set
        {
            UnityEngine.PlayerPrefs.SetString("feedbackButtonText", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static string FeedbackDefaultText
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetString("feedbackDefaultText", "Please do give us your feedback to make the game better!");
        }
        set
        {
            UnityEngine.PlayerPrefs.SetString("feedbackDefaultText", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }

	/// <summary>
	/// Numbers 1, 2 and 3 read CarCost_1, CarCost_2 and CarCost_3. Any other number, such as 0, 4
	/// or a negative value, returns a fixed 1000 without reading CarCost_1. For example,
	/// GetCarValues(4) returns 1000 even after CarCost_1 has been set to 1200.
	/// </summary>
	public static int GetCarValues(int i)
	{
		if (i == 1)
		{
			return CarCost_1;
		}
		if (i == 2)
		{
			return CarCost_2;
		}
		if (i != 3)
		{
			return 1000;
		}
		return CarCost_3;
	}

	/// <summary>
	/// Shows a native alert with a single OK button. It does not test the connection itself, so
	/// callers decide when the network counts as unavailable.
	/// </summary>
	public static void NoNetworkAvailable()
	{
		Prime31.EtceteraAndroid.showAlert("Not Connected", "Unable to connect to internet!", "OK");
	}
}
