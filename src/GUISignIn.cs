/*
 * Online screen where the player signs in or out and opens the leaderboard and achievement views.
 * On each GUI event it checks the local user: when signed in it draws the two view buttons and a
 * sign-out button. Otherwise it draws a sign-in button, which becomes a progress label while
 * authenticating is true. Sign-in writes 1 and sign-out writes -1 to the SignIn preference, which
 * the main menu reads to decide on automatic sign-in.
 */
using UnityEngine;
using GooglePlayGames;

public class GUISignIn : MonoBehaviour {

	public GUIStyle normalStyle;
	public GUIStyle signInStyle;
	public GUIStyle titleStyle;
	public GUIStyle buttonSignInStyle;
	public GUIStyle buttonSignOutStyle;
	public GUIStyle buttonLeadeboardstStyle;
	public GUIStyle buttonAchievementStyle;
	public GameObject loading;
	public bool authenticating;
	public string textSigning;

	private float originalWidth = 480f;
	private float originalHeight = 800f;

	// Use this for initialization
	private void Start () {
		loading.renderer.enabled = false;
		
		//GoogleAnalytics
		if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen ("Online");
	}
	
	// Update is called once per frame
	private void Update () {

	}

	private void OnGUI () {
		var scale = new Vector2 (Screen.width / originalWidth, Screen.height / originalHeight);

		var svMat = GUI.matrix;
		var trsMatrix = Matrix4x4.identity;
		
		trsMatrix.SetTRS (Vector3.zero, Quaternion.identity, new Vector3 (scale.x, scale.y, 1.0f));
		GUI.matrix = trsMatrix;
		
		CreateGUI ();
		
		GUI.matrix = svMat;
	}
	
	private void CreateGUI ()
	{
		string textToSigIn = LanguageManager.Instance.GetTextValue("SignIn.textSignIn");
		string titleToSignIn = string.Empty;
		// tamLogo is the design width, so each view button is 480 / 2 - 60 = 180 units square; the
		// first starts at x 40 and the second at 20 + 240 = 260.
		float tamLogo = originalWidth;

		if (Social.localUser.authenticated) {
			titleToSignIn = LanguageManager.Instance.GetTextValue("SignIn.textSignInTitleLogged");
			if(GUI.Button(new Rect(40.0f,175.0f,(tamLogo / 2.0f) - 60.0f,(tamLogo / 2.0f) - 60.0f), string.Empty, buttonLeadeboardstStyle)) {
				Social.ShowLeaderboardUI();
			}
			if(GUI.Button(new Rect(20.0f + (tamLogo / 2.0f),175.0f,(tamLogo / 2.0f) - 60.0f,(tamLogo / 2.0f) - 60.0f), string.Empty, buttonAchievementStyle)) {
				Social.ShowAchievementsUI();
			}
			// The 322-wide button is centered and placed 25 units below the view buttons, at y 175
			// + 180 + 25 = 380.
			if(GUI.Button(new Rect((originalWidth - 322.0f)/2,175.0f + (tamLogo / 2.0f) - 60.0f + 25.0f,322,108), string.Empty, buttonSignOutStyle)) {
				((GooglePlayGames.PlayGamesPlatform) Social.Active).SignOut();
				// -1 records that the player signed out, so the main menu will not sign in again
				// automatically.
				PlayerPrefs.SetInt ("SignIn", -1);
			}
		} else {
			titleToSignIn = LanguageManager.Instance.GetTextValue("SignIn.textSignInTitleNoLogged");
			GUI.Label(new Rect(0.0f,100.0f,originalWidth,200.0f), textToSigIn, normalStyle);

			if (authenticating) {
				textSigning = LanguageManager.Instance.GetTextValue("SignIn.textSigning");
				GUI.Label(new Rect(65.0f,175.0f,originalWidth,100.0f), textSigning, signInStyle);
			} else if(GUI.Button(new Rect((originalWidth - 456.0f)/2,175.0f,456,100), string.Empty, buttonSignInStyle)) {
				Authenticating();
				Social.localUser.Authenticate((bool success) => {
					OnAuthenticate(success);
				});
			}
		}

		// Drawn last but placed at the top, using the title chosen by whichever branch ran.
		GUI.Label(new Rect(0.0f,40.0f,originalWidth,140.0f), titleToSignIn, titleStyle);
	}

	/// <summary>
	/// Both outcomes clear the flag; after a failure the sign-in button simply appears again.
	/// </summary>
	private void OnAuthenticate(bool result) {
		loading.renderer.enabled = false;
		if (result) {
			authenticating = false;
			PlayerPrefs.SetInt ("SignIn", 1);
		} else {
			authenticating = false;
		}
	}
	
	private void Authenticating () {
		loading.renderer.enabled = true;
		authenticating = true;
		textSigning = LanguageManager.Instance.GetTextValue("SignIn.textSigning");
	}
}
