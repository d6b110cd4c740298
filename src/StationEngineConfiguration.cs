using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Station engine configuration.
/// </summary>
public class StationEngineConfiguration : MonoBehaviour
{
    //[READ CAREFULLY ALL COMMENTS IN THIS CONFIGURATION]

    /*ENABLE OPTIONS
	 * FALSE = DISABLE
	 * TRUE = ENABLE
	 * 
	 */
    /* You can enable the log messages in Unity console (debug and error messages)*/
    public bool enableDebug = false;

    /* Enables splash screen while your game is loading (setup in Build/Splash).*/
    [Header("SPLASH SCREEN")]
    public bool enableSplashScreen = true;

    /* Enter the screen name of your first screen/scene for show splash*/
    public string nameFirstGameScreen = string.Empty;

    /* Enter the seconds that splash screen will appear when the game is loaded.*/
    public float secondsToLoadGame = 2.0f;

    /// <summary>
    /// Image shown on the splash screen while the first screen loads for secondsToLoadGame seconds.
    /// </summary>
    public Image imageLoadingSplashScreen;

    /// <summary>
    /// Text shown on the splash screen next to the loading image.
    /// </summary>
    public Text textLoadingSplashScreen;

    /*
     * Enables or disables the following services:
     * FIREBASE NOTIFICATIONS = To be able to receive messages in general or individually in an Android/iOS device.
     * LOCAL NOTIFICATIONS = To be able to send messages only to the user's device.
     * GOOGLE ANALYTICS = To be able to obtain real-time statistics and millions of information about your game/app in the device you are using.
     * GEOLOCATION = To know the user's geolocation (latitude/longitude, name of the city, name of the country, etc).
     * TIME RETRIEVER = To get the global time and date (some services required this, for example Rate Server).
     * RATE SERVER = To be able to hide or show the ad panel to rate your game/app in the actual user's country or to hide or show ads (Admob, Vungle usw).
     */
    [Header("SERVICES")]
    public bool enableFirebaseNotifications = true;

    public bool enableLocalNotifications = true;

    public bool enableGoogleAnalytics = true;

    public bool enableGeoLocation = true;

    /// <summary>
    /// Rate Server relies on this global time, so keep it enabled whenever
    /// enableRateServerRetriever is true.
    /// </summary>
    public bool enableTimeRetriever = true;

    public bool enableRateServerRetriever = true;
    //You will see these url in the bottom of Google Play Store (website, e-mail and privacy policy links)
    public string googlePlayCompanyID = "YOUR_GOOGLE_PLAY_DEVELOPER_ID";
    //You will see these url in the main menu (Station Facebook Page) and bottom of Google Play Store (website, e-mail and privacy policy links)
    public string facebookPage = "https://web.facebook.com/examplestudio.games/";
    //You will see this url in the bottom of Google Play Store (website link)
    public string webPage = "https://www.example.com";

    /*Title and body of the text used to share your game/app to a social network (Facebook, Twitter usw).
	 */
    [Header("SHARE APP")]
    public string titleShare = "This is the share title";
    public string bodyShare = "This is the share body";

    /*Google Play Games client: https://github.com/playgameservices/play-games-plugin-for-unity
	 * To use this service, you need to configure the google-services.json file (package id of your game) and the website https://developers.google.com/games/services/. 
	 * In addition, in Configuration_Station inspector you need to enter the leaderboard Ids and achievements Id used according to the documentation.
	 * Finally, read this: https://github.com/playgameservices/play-games-plugin-for-unity (Build an Android game section).
	 */
    [Header("GOOGLE PLAY GAMES")]
    public bool enableGooglePlayGames = true;

    public bool googlePlayGamesSilentLogIn = true;

    /// <summary>
    /// Leaderboard Ids from the Google Play Games console; empty by default, so fill them in the
    /// inspector.
    /// </summary>
    public List<string> leaderboardID = new List<string>();
    /// <summary>
    /// Achievement Ids from the same console; also empty until set in the inspector.
    /// </summary>
    public List<string> achievementsID = new List<string>();

    /// <summary>
    /// Empty by default and must be entered in the inspector.
    /// </summary>
    public string pubKeyGooglePlay = string.Empty;

    //THE ADS ARE PROVIDED BY THESE COMPANIES ADMOB, FACEBOOK, VUNGLE, ADCOLONY, UNITYADS

    /*Below you will see where you can configurate 
	the ads related to ADMOB, FACEBOOK, VUNGLE, ADCOLONY, UNITYADS*/

    [Header("ADS - GENERAL OPTIONS")]
    /*Configure here the server to know the permission to show the Rate Us panel and Ads (if your game is allowed to show it in this country)*/
    public string rateServer = "http://www.server.example/apps/ow.aspx?uid=36";

    /// <summary>
    /// Tells whether ads may be shown in the user's country, in the same way rateServer does for
    /// the Rate Us panel.
    /// </summary>
    public string adsCountriesServer = "http://www.server.example/apps/ow.aspx?uid=32";

    /// <summary>
    /// Vungle app ID used with the interstitial and video reward Vungle placement IDs below.
    /// </summary>
    public string vungleAppID = string.Empty;

    [Header("ADS - BANNER NATIVE")]
    public string bannerNativeAdmobID = string.Empty;

    [Header("ADS - BANNER")]
    public string bannerAdmobID = string.Empty;

    public string bannerFacebookID = string.Empty;

    /// <summary>
    /// Banner providers entered in the inspector; empty by default.
    /// </summary>
    public List<AdsBannerProvider> bannersProviders = new List<AdsBannerProvider>();

    [Header("ADS - INTERSTITIAL")]

    public string interstitialAdmobID = string.Empty;

    public string interstitialFacebookID = string.Empty;

    public string interstitialVunglePlacementID = string.Empty;

    /// <summary>
    /// Interstitial providers entered in the inspector; empty by default.
    /// </summary>
    public List<AdsInterstitialProvider> interstitialsProviders = new List<AdsInterstitialProvider>();

    [Header("ADS - VIDEO REWARDS")]
    public string videoAdmobID = string.Empty;

    public string videoVunglePlacementID = string.Empty;

    /// <summary>
    /// Works with videoAdcolonyZoneID below; AdColony needs both values.
    /// </summary>
    public string videoAdcolonyAppID = string.Empty;

    public string videoAdcolonyZoneID = string.Empty;

    public string videoUnityadsID = string.Empty;

    /// <summary>
    /// Video reward providers entered in the inspector; empty by default.
    /// </summary>
    public List<AdsVideoRewardProvider> videoRewardsProviders = new List<AdsVideoRewardProvider>();

    [Header("IAPs")]
    public bool enableIAPs = false;

    public bool enableCloudSaving = false;

    //Enter the names/skus for IAPs products (name of item, sku of IAP item). 
    public string[] nameIAP;

    /// <summary>
    /// Matched to nameIAP by index, so both arrays need the same length and order; e.g. nameIAP[2]
    /// goes with skuIAP[2].
    /// </summary>
    public string[] skuIAP;

    void Start()
    {
    }
}
