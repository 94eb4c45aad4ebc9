/*
 * First tutorial page. Start logs the screen view; then on each GUI event it draws four localized
 * texts on a 480x800 layout scaled to the screen, plus an arrow button that loads the next
 * tutorial scene.
 */
using UnityEngine;

public class GUITutorial1 : MonoBehaviour {
	public GUIStyle normalStyle;
	public GUIStyle titleStyle;
	public GUIStyle buttonStyle;
	public Texture2D arrowTexture;

	private float originalWidth = 480f;
	private float originalHeight = 800f;

	// Use this for initialization
	private void Start () {
		//GoogleAnalytics
		if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen ("Tutorial");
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
		// soon holds the Tutorial1.textGoal text, which is drawn at the top of the page.
		string soon = LanguageManager.Instance.GetTextValue("Tutorial1.textGoal");
		string textHowToPlayTittle = LanguageManager.Instance.GetTextValue("Tutorial1.textHowToPlayTitle");
		string textHowToPlay = LanguageManager.Instance.GetTextValue("Tutorial1.textHowToPlay");
		string textSwapTiles = LanguageManager.Instance.GetTextValue("Tutorial1.textSwaps");

		GUI.Label(new Rect(0.0f,40.0f,originalWidth,100.0f), soon, normalStyle);
		
		GUI.Label(new Rect(0.0f,150.0f,originalWidth,100.0f), textHowToPlayTittle, titleStyle);
		
		GUI.Label(new Rect(0.0f,200.0f,originalWidth,100.0f), textHowToPlay, normalStyle);

		GUI.Label(new Rect(0.0f,500.0f,originalWidth,100.0f), textSwapTiles, normalStyle);

		// The 100x100 button spans x 350 to 450 and y 675 to 775 in design units, so it stays near
		// the bottom-right corner at any screen size.
		if(GUI.Button(new Rect(350.0f,675.0f,100,100), arrowTexture, buttonStyle)) {
			Application.LoadLevel("Tutorial2");
		}
	}
}
