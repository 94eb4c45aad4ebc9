/*
 * Draws the game-mode tutorial page the same way as the power-up page: a 480x800 layout scaled to
 * the screen in OnGUI, with localized titles and descriptions for two modes. The right arrow's
 * target depends on the game mode stored in PlayerPrefs, so this page can lead to different
 * scenes.
 */
using UnityEngine;

public class GUITutorial3 : MonoBehaviour {
	
	public GUIStyle normalStyle;
	public GUIStyle titleStyle;
	public GUIStyle buttonStyle;

	public Texture2D arrowTextureRight;
	public Texture2D arrowTextureLeft;

	private float originalWidth = 480f;  // define here the original resolution
	private float originalHeight = 800f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI()
	{
		// On a 720x1280 screen both factors are 1.5. The layout keeps its shape only when the
		// screen has the 480:800 ratio.
		Vector2 scale = new Vector2(Screen.width / originalWidth, Screen.height / originalHeight);
		
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		
		Matrix4x4 scaledMatrix = Matrix4x4.identity;
		scaledMatrix.SetTRS(Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1));
		
		GUI.matrix = scaledMatrix;
		
		// draw the GUI
		CreateGUI();
		
		// Restore matrix before returning
		GUI.matrix = svMat; // restore matrix
		
	}
	
	void CreateGUI()
	{
		string strTitle = LanguageManager.Instance.GetTextValue("Tutorial3.textGameModesTitle");
		string strDesc = LanguageManager.Instance.GetTextValue("Tutorial3.textGameModes");
		string strTitleS = LanguageManager.Instance.GetTextValue("Tutorial3.textSurviveTitle");
		string strDescS = LanguageManager.Instance.GetTextValue("Tutorial3.textSurvive");
		string strTitleT = LanguageManager.Instance.GetTextValue("Tutorial3.textTimeAttackTitle");
		string strDescT = LanguageManager.Instance.GetTextValue("Tutorial3.textTimeAttack");

		float centerValue = originalWidth;
		
		GUI.Label(new Rect(0f,40f,originalWidth,140f),strTitle,titleStyle);
		GUI.Label(new Rect(0f,80f,originalWidth,200f),strDesc,normalStyle);

		GUI.Label(new Rect(0f,180f,originalWidth,200f),strTitleS,titleStyle);
		// The mode descriptions start 150 units in from the left, so this code draws nothing in
		// the left part of each block.
		GUI.Label(new Rect(150f,250f,originalWidth-150f,200f),strDescS,normalStyle);
		
		GUI.Label(new Rect(0f,380f,originalWidth,200f),strTitleT,titleStyle);
		GUI.Label(new Rect(150f,450f,originalWidth-150f,200f),strDescT,normalStyle);

		// LEFT ARROW
		if(GUI.Button (new Rect(30f,675f,100f,100f), arrowTextureLeft, buttonStyle)) 
		{
			Application.LoadLevel("Tutorial2");
		}
		
		// RIGHT ARROW
		if(GUI.Button (new Rect(350f,675f,100f,100f), arrowTextureRight, buttonStyle)) 
		{
			// A "Tutorial" game mode goes back to the init scene. Any other stored value, or a
			// missing key, goes to PreBoard.
			if(PlayerPrefs.GetString("gameMode")=="Tutorial")
			{
				Application.LoadLevel("init");
			}
			else
			{
				Application.LoadLevel("PreBoard");
			}
		}
	}
}
