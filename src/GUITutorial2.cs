/*
 * Draws the power-up tutorial page with Unity's immediate-mode GUI. OnGUI wraps CreateGUI in a
 * scaling matrix, and CreateGUI places localized labels and two arrow buttons in a fixed 480x800
 * layout space. The arrows load the previous or next tutorial scene.
 */
using UnityEngine;

public class GUITutorial2 : MonoBehaviour {

	public GUIStyle normalStyle;
	public GUIStyle subStyle;
	public GUIStyle titleStyle;
	public GUIStyle buttonStyle;

	public Texture2D arrowTextureRight;
	public Texture2D arrowTextureLeft;

	/// <summary>
	/// All Rects in CreateGUI use this 480x800 space, and OnGUI stretches that space to the real
	/// screen.
	/// </summary>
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
		// Each axis scales on its own, so the aspect ratio is not kept: a 1080x1920 screen gives
		// 2.25 by 2.4.
		Vector2 scale = new Vector2(Screen.width / originalWidth, Screen.height / originalHeight);

		// The matrix is restored after drawing so the scale does not affect any GUI drawn later in
		// the same pass.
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
		string strTitle = LanguageManager.Instance.GetTextValue("Tutorial2.textPowerUpsTitle");
		string strDesc = LanguageManager.Instance.GetTextValue("Tutorial2.textPowerUps");
		string strBomb = LanguageManager.Instance.GetTextValue("Tutorial2.textBomb");
		string strPaint = LanguageManager.Instance.GetTextValue("Tutorial2.textPaint");
		string strFrezze = LanguageManager.Instance.GetTextValue("Tutorial2.textFrezze");
		string strPlus1 = LanguageManager.Instance.GetTextValue("Tutorial2.textPlus1");
		string strX2 = LanguageManager.Instance.GetTextValue("Tutorial2.textX2");
		string strClear = LanguageManager.Instance.GetTextValue("Tutorial2.textBlack");

		float centerValue = originalWidth;

		GUI.Label(new Rect(0f,40f,originalWidth,140f),strTitle,titleStyle);
		GUI.Label(new Rect(0f,80f,originalWidth,200f),strDesc,normalStyle);

		// The power-up lines step down about 82 units, from 200 to 612, and are indented 100
		// units.
		GUI.Label(new Rect(100f,200f,originalWidth-100f,200f),strBomb,subStyle);
		GUI.Label(new Rect(100f,282f,originalWidth-100f,200f),strPaint,subStyle);
		GUI.Label(new Rect(100f,364f,originalWidth-100f,200f),strFrezze,subStyle);
		GUI.Label(new Rect(100f,448f,originalWidth-100f,200f),strPlus1,subStyle);
		GUI.Label(new Rect(100f,530f,originalWidth-100f,200f),strX2,subStyle);
		GUI.Label(new Rect(100f,612f,originalWidth-100f,200f),strClear,subStyle);

		// LEFT ARROW
		if(GUI.Button (new Rect(30f,675f,100f,100f), arrowTextureLeft, buttonStyle)) 
		{
			// GUI.Button returns true once per click, so each arrow starts one scene load.
			Application.LoadLevel("Tutorial1");
		}

		// RIGHT ARROW
		if(GUI.Button (new Rect(350f,675f,100f,100f), arrowTextureRight, buttonStyle)) 
		{
			Application.LoadLevel("Tutorial3");
		}
	}
}
