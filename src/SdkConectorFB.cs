/*
 * Connects the game to the Facebook SDK through a lazily created singleton component. Init starts
 * the SDK, and OnInitComplete marks it ready, activates the app and runs any login that
 * AutoStartSdkLogin deferred while init was pending. Each login path either calls the game's own
 * Facebook login with FB.UserId or shows an error tip when that id is empty. Feed posting and
 * friend requests open Facebook dialogs, and a feed result that carries a post id sends a gift
 * request to the game server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Facebook;
public class SdkConectorFB : MonoBehaviour {

	private static SdkConectorFB _instance;
	private static GameObject container;
	public static SdkConectorFB Instance	{
		get	{
			if (_instance == null)		{
				container = new GameObject();
				container.name = "SdkConectorFB";
				_instance = container.AddComponent(typeof(SdkConectorFB)) as SdkConectorFB;
			}
			return _instance;
		}
	}
	
	private string lastResponse;
	/// <summary>
	/// AutoStartSdkLogin sets this when a login is requested before init finishes, and
	/// OnInitComplete consumes it and clears it.
	/// </summary>
	private bool toAutoLogin=false;//是否自动登陆
	private bool initDone=false;

	public static void Init ()
	{
		// Both callbacks are bound to Instance, so calling Init creates the singleton object if it
		// does not yet exist.
		FB.Init(Instance.OnInitComplete, Instance.OnHideUnity);
	}

	
	///////////////////////////////////////////////////
	// 好友选择处理
	///////////////////////////////////////////////////
	public static void FriendSelector()
	{
		string title = Txt.GetString ("FaceBook3");
		string message = Txt.GetString ("FaceBook4");
		// The action text is the same localized string as the title, wrapped in braces.
		string actionText = "{" + Txt.GetString ("FaceBook3") + "}";	
		List<object> filters = new List<object>();
		filters.Add(Txt.GetString("FaceBook9"));
		FB.AppRequest (title,null,filters,null,100,actionText,message,Instance.Callback);
	}

	///////////////////////////////////////////////////
	// FeedShow处理----------------协议1196-------
	///////////////////////////////////////////////////
	public static void FBCallFBFeed()
	{
		string FeedToId = Txt.GetString("FaceBook3");
		string FeedLinkName = Txt.GetString("FaceBook6");
		string FeedLinkCaption = Txt.GetString("FaceBook7");
		string FeedLinkDescription = Txt.GetString("FaceBook8");
		string FeedPicture = Txt.GetString("FaceBook5");
		// The feed target is an empty string and the link is fixed, while the other texts come
		// from localized strings.
		Instance.CallFBFeed("", "https://www.facebook.com/ExampleGamePage/", 
		                    FeedLinkName, FeedLinkCaption, FeedLinkDescription, 
		                    FeedPicture);
	}

	public void CallFBFeed(string FeedToId, string FeedLink, 
	                       string FeedLinkName, string FeedLinkCaption, string FeedLinkDescription, 
	                       string FeedPicture)
	{
		
		// No extra dialog properties are sent, because both dictionaries are null.
		Dictionary<string, string[]> feedProperties = null;
		Dictionary<string, string[]> feedDialogProperties = feedProperties;
		FacebookDelegate callback = CallbackFeed;
		FB.Feed(FeedToId, FeedLink, 
		        FeedLinkName, FeedLinkCaption, FeedLinkDescription, 
		        FeedPicture, 
		        "", "", 
		        "", "", 
		        feedDialogProperties, callback);
		
		
	}

	public void CallbackFeed(FBResult result)
	{
		// The checks run in the order error, text, texture, empty, so only a non-empty text
		// response with no error can lead to the gift request.
		if (!string.IsNullOrEmpty(result.Error)) {
			lastResponse = "Error Response:" + result.Error;
		}
		else if (!string.IsNullOrEmpty(result.Text)) {
			lastResponse = "Success Response:" + result.Text;
			Debug.Log("FB:CallbackFeed" + lastResponse);
			JsonData jd = JsonMapper.ToObject(result.Text);
			// The response text is parsed as JSON, and a missing id key leaves post_id null, so no
			// request is sent.
			string post_id = ((IDictionary)jd).Contains("id") ? (string)jd["id"] : null;

			if(post_id != null && post_id != "")
			{
				// A posted feed with an id asks the server for the extension gift, and DealRespon
				// hides the wait bar when the reply arrives.
				MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.EXTENSION_GIFT,DealRespon);
			}
		}
		else if (result.Texture != null) {
			lastResponse = "Success Response: texture";
		}
		else {
			lastResponse = "Empty Response";
		}
		Debug.Log("FB:CallbackFeed" + lastResponse);
	}
	
	public void DealRespon (MPacketRespon res)
	{
		UIFactory.Instance.HiddenWaitBar();
	}

	public void Callback(FBResult result)
	{
		if (!string.IsNullOrEmpty(result.Error)) {
			lastResponse = "Error Response:" + result.Error;
		}
		else if (!string.IsNullOrEmpty(result.Text)) {
			lastResponse = "Success Response:" + result.Text;
		}
		else if (result.Texture != null) {
			lastResponse = "Success Response: texture";
		}
		else {
			lastResponse = "Empty Response";
		}
		Debug.Log("FB:Callback" + lastResponse);
	}

	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		initDone = true;
		FB.ActivateApp();
		// For a deferred login, the wait bar shown by AutoStartSdkLogin is hidden and the flag is
		// cleared before logging in, so the login runs once.
		if (toAutoLogin) {
			UIFactory.Instance.HiddenWaitBar();
			toAutoLogin = false;
			ToAutoStartSdkLogin();
		}
	}
	
	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}

	public static void CallFBLogin() {
		// When not logged in, FB.Login shows the dialog and LoginCallback continues from there.
		// When already logged in, the existing user id is used directly, or a fresh login is
		// forced if that id is empty.
		if (!FB.IsLoggedIn) {
			FB.Login("public_profile,user_friends", Instance.LoginCallback);
		}
		else {
			if (FB.UserId == string.Empty) {
				UIFactory.Instance.FloatTipError("UserId Is Null",false);
				FB.Login("public_profile,user_friends", Instance.LoginCallback);
				return;
			}
			MUserService.Instance.StartSdkLoginFaceBook(FB.UserId);//自动登录
		}
	}

	/// <summary>
	/// 自动登陆，使用FaceBook
	/// </summary>
	public void AutoStartSdkLogin() {
		// There are three cases: if logged in, log in now; if not logged in and init is pending,
		// defer to OnInitComplete; if not logged in after init, do nothing.
		if (FB.IsLoggedIn) {
			ToAutoStartSdkLogin ();
		} else if (!initDone) {
			UIFactory.Instance.ShowWaitBar ();
			toAutoLogin = true;
		}
	}

	/// <summary>
	/// 自动登录
	/// </summary>
	private void ToAutoStartSdkLogin() {
		if (FB.IsLoggedIn) {
			// This does nothing when not logged in, so a deferred login after an init with no
			// saved session has no effect.
			if (FB.UserId == string.Empty) {
				UIFactory.Instance.FloatTipError ("UserId Is Null", false);
			} else {
				MUserService.Instance.StartSdkLoginFaceBook (FB.UserId);
			}
		}
	}

	private void LoginCallback(FBResult result)
	{
		if (result.Error != null) {
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!FB.IsLoggedIn) {
			lastResponse = "Login cancelled by Player";
		}
		else {
			lastResponse = "Login was successful!";
		}

		Debug.Log("FaceBook Login Log:" + lastResponse);

		// The empty-id check comes before the error check, so any login that leaves FB.UserId
		// empty shows only the id tip, even if an error was reported.
		if (FB.UserId == string.Empty) {
			UIFactory.Instance.FloatTipError("UserId Is Null",false);
			return;
		}
		if (result.Error != null) {
			UIFactory.Instance.FloatTipError(result.Error,false);
			return;
		} else {
			// This point is reached only with a non-empty user id and no error.
			MUserService.Instance.StartSdkLoginFaceBook(FB.UserId);
		}
	}

	public static void CallFBLogout() {
		FB.Logout();
	}
}
