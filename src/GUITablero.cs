/*
 * Draws the in-game panel of the board scene. It shows the best score for the current mode, the
 * current score and the timer, and in Survival also the level and a short-lived time-bonus label.
 * Start looks up the object named Logic and its Board component, but the drawing reads the static
 * Board.Current. The public actualizarSeconds sets the bonus text and resets timerLabelSeconds,
 * which Update advances, so the bonus label stays visible for three seconds.
 */
using UnityEngine;

public class GUITablero : MonoBehaviour {

	public GUIStyle titleStyle;
	public GUIStyle normalStyle;
	public GUIStyle littleStyle;
	public GUIStyle levelStyle;

	public Board board;
	public GameObject goBoard;
	/// <summary>
	/// Seconds since the last bonus was set; the bonus label is drawn only while this is below 3.
	/// </summary>
	public float timerLabelSeconds;
	private string secondsBonus;

	private float originalWidth = 480f;
	private float originalHeight = 800f;

	// Use this for initialization
	private void Start () {
		// Requires an object named Logic with a Board component in the scene.
		goBoard = GameObject.Find ("Logic");
		board = (Board)goBoard.GetComponent(typeof(Board));

		if (PlayerPrefs.GetString ("gameMode").Equals ("TimeAttack")) {
			//GoogleAnalytics
			if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen ("TimeAttack");
		} else {
			if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen ("Survival");
		}
	}
	
	// Update is called once per frame
	private void Update () {
		timerLabelSeconds += Time.deltaTime;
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
		string textHighScore = LanguageManager.Instance.GetTextValue("Tablero.textHighScoreTittle");
		string textScore = LanguageManager.Instance.GetTextValue("Tablero.textScoreTittle");
		string textTime = LanguageManager.Instance.GetTextValue("Tablero.textTimeTittle");

		string level = string.Format("LV{0}", Board.Current.level);
		string highScore = "0";
		// The best-score key depends on the mode: maxScore for TimeAttack and maxScoreSurvival for
		// Survival. With no stored value, or with any other mode, 0 is shown.
		if (PlayerPrefs.GetString ("gameMode").Equals ("TimeAttack") && PlayerPrefs.HasKey ("maxScore")) {
			highScore = PlayerPrefs.GetInt ("maxScore").ToString ();
		} else if(PlayerPrefs.GetString ("gameMode").Equals ("Survival") && PlayerPrefs.HasKey ("maxScoreSurvival")) {
			highScore = PlayerPrefs.GetInt ("maxScoreSurvival").ToString ();
		}
		string score = Board.Current.score.ToString();
		// Two decimals, so 12.345 shows as 12.35.
		string time = Board.Current.timer.ToString("0.00");

		//Puntuacion maxima
		GUI.Label(new Rect(0.0f,60.0f,originalWidth,140.0f), textHighScore, titleStyle);
		GUI.Label(new Rect(20.0f,110.0f,originalWidth - 20.0f,140), highScore , normalStyle);
		
		//Puntuacion
		GUI.Label(new Rect(0.0f,160.0f,originalWidth,140.0f),textScore, titleStyle);
		GUI.Label(new Rect(20.0f,210.0f,originalWidth - 20.0f, 140), score, normalStyle);

		//Tiempo
		GUI.Label(new Rect(250.0f,160.0f,originalWidth - 220.0f,140.0f), textTime, titleStyle);
		GUI.Label(new Rect(265.0f,210.0f,originalWidth - 240.0f,140), time, normalStyle);

		//Mostrar Bonus parte superior derecha
		if (PlayerPrefs.GetString ("gameMode").Equals ("Survival")) {
			GUI.Label(new Rect(255.0f,60.0f,originalWidth - 255.0f,140.0f), level, levelStyle);
			// Shown only during the three seconds after actualizarSeconds was last called.
			if(timerLabelSeconds < 3.0f){
				GUI.Label(new Rect(345.0f,170.0f,originalWidth - 320.0f,140.0f), secondsBonus, littleStyle);
			}
		}
	}
	
	public void actualizarSeconds (float seconds)
	{
		// A value of 5 gives "+5.00s"; resetting the timer restarts the three-second display.
		secondsBonus = "+" + seconds.ToString("0.00") + "s";
		timerLabelSeconds = 0.0f;
	}
}
