/*
 * Opens a tweet-composing page in a web view, prefilled with the game name, a localised line and a
 * link, in the current language.
 */
using Utils;
using UnityEngine;

public class Twitter : MonoBehaviour {

	private const string twitterAdres = "http://twitter.com/intent/tweet";
	[SerializeField]
	private WebViewComponent webview;
	private string tweetLink;

	public void ShareToTwitter()
	{
		LanguageLocalisation.SelectLanguageCode ();
		tweetLink = GlobalAppInfoData.OneLink;
		webview.url = twitterAdres + "?text=" + Escape(GlobalAppInfoData.GameName + " - " + LanguageLocalisation.GetLanguageText("JTFTranslations") + " : " + tweetLink) + "&amp;lang=" + LanguageLocalisation.StrLanguage;
		webview.ShowPage();
	}
	
	private string Escape(string url)
	{
		// EscapeURL encodes spaces as +, which is swapped for %20 here.
		return WWW.EscapeURL(url).Replace("+", "%20");
	}
}
