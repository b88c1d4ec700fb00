/*
 * Exposes app-wide settings through static read-only properties: names, store identifiers, a
 * feedback address, links, and flags for the store build and tracking. Each property reads the
 * shared asset through ScriptableObjectManager's Instance. Instance loads the asset on first use
 * and throws if no GlobalAppInfoData asset can be found, so reading any property fails when the
 * asset is absent.
 */
using Utils;
using UnityEngine;

public class GlobalAppInfoData : ScriptableObjectManager<GlobalAppInfoData>
{
    [Tooltip("Game Name")]
    [SerializeField] private string gameName = "GameName";

    [Tooltip("The IOS AppID")]
    [SerializeField] private string iosAppID = "IOSAPPID";

    [Tooltip("The Amazon AppID")]
    [SerializeField] private string amazonAppID = "amazonAPPID";

    [Tooltip("The game bundle identifier")]
    [SerializeField] private string bundleIdentifier = "com.bravirio.GAME.GAME.VERSION";

    [Tooltip("Feedback Email")]
    [SerializeField] private string companyEmail = "info@evtetor.example";

    [Tooltip("Name inside amazon store !!SPACES ARE: - !!")]
    [SerializeField] private string amazonAppName = "name-spacename-spacename";

    [Tooltip("Onelink that links towards all the Playstores")]
    [SerializeField] private string onelink = "http://onelink.to/ID";

    [Tooltip("Check if the game is built for Amazon")]
    [SerializeField] private bool isAmazon = false;

    [Tooltip("Image link to the image used for the facebook link")]
    [SerializeField] private string facebookImage;

    [Tooltip("Checks wether or not to send google analytics data")]
    [SerializeField] private bool isTracking;

    /// <summary>
    /// Each getter reads the asset's serialized fields, so the inspector values are what callers
    /// see; the field initializers above only seed a newly created asset.
    /// </summary>
    public static string GameName { get { return Instance.gameName; } }
    public static string OneLink { get { return Instance.onelink; } }
    public static string FacebookImage { get { return Instance.facebookImage; } }
    public static string IosAppID { get { return Instance.iosAppID; } }
    public static string AmazonAppName { get { return Instance.amazonAppName; } }
    public static string CompanyEmail { get { return Instance.companyEmail; } }
    public static string AmazonAppID { get { return Instance.amazonAppID; } }
    public static string BundleIdentifier { get { return Instance.bundleIdentifier; } }
    public static bool IsAmazon { get { return Instance.isAmazon; } }
    public static bool IsTracking { get { return Instance.isTracking; } }
}
