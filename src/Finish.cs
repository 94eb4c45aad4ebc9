/*
 * Shows the end-of-game screen. Start reads the last score and mode from PlayerPrefs and picks one
 * random tip. If the player is already signed in to the social platform, it also reports
 * achievements and the leaderboard score for that mode. Update reveals the replay button for the
 * mode just played once two seconds have passed. OnGUI redraws every label on each GUI event,
 * using a 480x800 design size scaled to the screen. When the player is not signed in, a sign-in
 * button starts authentication, and on success ReportScore posts the score that Start could not;
 * the authenticating flag and the loading renderer are shared between that button and its
 * callback.
 */
using UnityEngine;
using System;

public class Finish : MonoBehaviour {
	
	public GUIStyle normalStyle;
	public GUIStyle titleStyle;
	public GUIStyle buttonStyle;
	public GUIStyle tipStyle;
	public GameObject btnSurvive;
	public GameObject btnTimeAttack;
	public GameObject loading;
	public Texture2D survivalTexture;
	public Texture2D timeAttackTexture;
	/// <summary>
	/// Set by Authenticating and cleared only when sign-in fails; while it is true and the user is
	/// not authenticated, a text label replaces the sign-in button.
	/// </summary>
	public bool authenticating;
	/// <summary>
	/// Seconds since the scene started, accumulated in Update and never reset, so once the
	/// two-second delay has passed the button state is reapplied every frame.
	/// </summary>
	public float timer;
	public int lastScore;
	public string gameMode;
	/// <summary>
	/// tipIndex is picked once in Start and then kept, so the tip shown does not change between GUI
	/// redraws.
	/// </summary>
	private string[] tips;
	private int tipIndex;

	/// <summary>
	/// Design resolution: every Rect in CreateGUI is in 480x800 units, and OnGUI scales them to the
	/// real screen.
	/// </summary>
	private float originalWidth = 480f;
	private float originalHeight = 800f;

	// Use this for initialization
	private void Start () {
		// The localized texts are fetched once here, so the tip array keeps the language that was
		// active when the scene started.
		tips = new string[] {LanguageManager.Instance.GetTextValue("Finish.textTip1"),
								LanguageManager.Instance.GetTextValue("Finish.textTip2"),
								LanguageManager.Instance.GetTextValue("Finish.textTip5"),
								LanguageManager.Instance.GetTextValue("Finish.textTip3"),
								LanguageManager.Instance.GetTextValue("Finish.textTip4")};
		// Written by an earlier scene; a missing key gives 0 or an empty string, and an empty mode
		// matches none of the mode checks below.
		lastScore = PlayerPrefs.GetInt ("lastScore");
		gameMode = PlayerPrefs.GetString ("gameMode");

		// Hidden until a sign-in attempt; Authenticating shows it and both branches of the sign-in
		// callback hide it again.
		loading.renderer.enabled = false;

		//GoogleAnalytics
		if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen ("Finish");

		// Reporting happens only when already signed in; a player who signs in later on this
		// screen gets the leaderboard score through ReportScore but none of these achievements.
		if (Social.localUser.authenticated) {
			// Logro por jugar
			Social.ReportProgress (GooglePlayGamesIDs.achievementFirstPlayed, 100.0f,(bool success) => {
				if (success) {
					Debug.Log("LOGRO SUBIDO");
				} else {
					Debug.Log ("FAIL LOGRO");
				}
			});

			//Logro por 0 puntos
			if (lastScore == 0) {
				// This achievement is unlocked only for a score of exactly 0.
				Social.ReportProgress (GooglePlayGamesIDs.achievementLoserOrWinner, 100.0f,(bool success) => {
					if (success) {
						Debug.Log("LOGRO SUBIDO");
					} else {
						Debug.Log ("FAIL LOGRO");
					}
				});
			}

			// The comparison is exact and case-sensitive; any other mode, such as Tutorial,
			// reports nothing.
			if (gameMode.Equals ("Survival")) {

				//Leaderboard
				Social.ReportScore(lastScore, GooglePlayGamesIDs.leaderBoardSurvival,(bool success) => {
				});

				//Logro por 10 minutos
				if (PlayerPrefs.GetFloat ("lastTime") >= 600.0f) {
					// lastTime is in seconds, so 600 means the run lasted at least ten minutes.
					Social.ReportProgress (GooglePlayGamesIDs.achievementBearGrylls, 100.0f,(bool success) => {
						if (success) {
							Debug.Log("LOGRO SUBIDO");
						} else {
							Debug.Log ("FAIL LOGRO");
						}
					});
				}
			} else if (gameMode.Equals ("TimeAttack")) {

				//Leaderboard
				Social.ReportScore(lastScore, GooglePlayGamesIDs.leaderBoardTimeAttack,(bool success) => {
				});
			}
		}

		// The int overload of Range excludes its upper bound, so with five tips the index is 0 to
		// 4.
		tipIndex = UnityEngine.Random.Range (0, tips.Length);
	}
	
	// Update is called once per frame
	private void Update () {
		timer += Time.deltaTime;

		// After two seconds only the button for the mode just played is active; with an unknown
		// mode both buttons are turned off.
		if (timer >= 2.0f) {
			btnSurvive.SetActive (gameMode.Equals ("Survival"));
			btnTimeAttack.SetActive (gameMode.Equals ("TimeAttack"));
		}
	}

	private void OnGUI () {
		// Each axis is scaled separately, so a 1080x1920 screen gives 2.25 by 2.4, and a label 480
		// units wide spans the full width.
		var scale = new Vector2 (Screen.width / originalWidth, Screen.height / originalHeight);

		// The previous matrix is restored after drawing so that other OnGUI code is not scaled by
		// this one.
		var svMat = GUI.matrix;
		var trsMatrix = Matrix4x4.identity;
		
		trsMatrix.SetTRS (Vector3.zero, Quaternion.identity, new Vector3 (scale.x, scale.y, 1.0f));
		GUI.matrix = trsMatrix;

		CreateGUI ();

		GUI.matrix = svMat;
	}

	private void CreateGUI ()
	{
		// These values are read again on every GUI event, so the labels follow any PlayerPrefs
		// change made while the screen is open; any newRecord value other than 1 shows the
		// try-again title.
		bool newRecord = (PlayerPrefs.GetInt("newRecord") == 1) ? true : false;
		lastScore = PlayerPrefs.GetInt ("lastScore");
		gameMode = PlayerPrefs.GetString ("gameMode");

		float lastTime = PlayerPrefs.GetFloat ("lastTime");

		string shortGameMode = gameMode;
		string title = newRecord ? LanguageManager.Instance.GetTextValue("Finish.textNewRecord") : LanguageManager.Instance.GetTextValue("Finish.textTryAgain");
		// TimeAttack shows only the score; every other mode adds lastTime with two decimals, so
		// 95.5 seconds appears as 95.50 s.
		string information = gameMode.Equals ("TimeAttack") ? string.Format("{0}: {1}", LanguageManager.Instance.GetTextValue("Finish.score"), lastScore) : string.Format ("{0}:  {1}    {2}:  {3} s", 
                                                                                                                                               LanguageManager.Instance.GetTextValue("Finish.score"), 
                                                                                                                                               lastScore, 
                                                                                                                                               LanguageManager.Instance.GetTextValue("Finish.time"), 
                                                                                                                                               lastTime.ToString ("0.00"));
		string tip = string.Format ("Tip: {0}", tips [tipIndex]);

		// Modo de juego
		GUI.Label(new Rect(0.0f,40.0f,originalWidth,100.0f), shortGameMode , titleStyle);

		// Mensaje
		GUI.Label(new Rect(0.0f,150.0f,originalWidth,100.0f), title, titleStyle);

		// Ultima partida
		GUI.Label(new Rect(0.0f,200.0f,originalWidth,100.0f), information, normalStyle);

		// Tips
		GUI.Label(new Rect(0.0f,500.0f,originalWidth,100.0f), tip, tipStyle);

		// Sign In
		if (Social.localUser.authenticated) {

		} else {
			if (authenticating) {
				string textSigning = LanguageManager.Instance.GetTextValue("Finish.textSigning");
				// An x of (480 - 456) / 2 = 12 centers the area, and the width 5 * 100 - 44 is
				// also 456.
				GUI.Label(new Rect((originalWidth - 456.0f)/2,600.0f,(5.0f * 100.0f)-44.0f,100.0f), textSigning, titleStyle);
			} else {
				if (GUI.Button(new Rect((originalWidth - 456.0f)/2,600.0f,(5.0f * 100.0f)-44.0f,100.0f), string.Empty, buttonStyle)) {
					Authenticating();
					// The callback can arrive later. On success it hides the loading object and
					// reports the score; on failure it also clears the flag so the button returns.
					Social.localUser.Authenticate((bool success) => {
						if(success) {
							loading.renderer.enabled = false;
							ReportScore();
						} else {
							loading.renderer.enabled = false;
							authenticating = false;
						}
					});
				}
			}
		}
	}

	/// <summary>
	/// Posts lastScore to the leaderboard for the current mode and does nothing for any other mode;
	/// it is called after a sign-in made on this screen.
	/// </summary>
	public void ReportScore ()
	{
		if (gameMode.Equals ("Survival")) {
			//Leaderboard
			Social.ReportScore(lastScore, GooglePlayGamesIDs.leaderBoardSurvival,(bool success) => {
			});
		} else if (gameMode.Equals ("TimeAttack")) {
			//Leaderboard
			Social.ReportScore(lastScore, GooglePlayGamesIDs.leaderBoardTimeAttack,(bool success) => {
			});
		}
	}

	/// <summary>
	/// Runs before Authenticate so that the next GUI event draws the progress label instead of a
	/// second sign-in button.
	/// </summary>
	private void Authenticating () {
		authenticating = true;
		loading.renderer.enabled = true;
	}
}
