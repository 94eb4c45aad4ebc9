/*
 * Draws the credits screen and switches what it shows every two and a half seconds. Update
 * accumulates time and calls Rotate, which plays one of two animations on both tile objects and
 * flips isRotate. OnGUI, scaled from a 480x800 design size, reads isRotate to choose the top line
 * of each credit entry, so the text changes along with the animation.
 */
using UnityEngine;

public class GUIAboutUs : MonoBehaviour {

	public GUIStyle normalStyle;
	public GUIStyle titleStyle;
	public GUIStyle littleStyle;
	public GameObject goTileIxmelix;
	public GameObject goTileLorvilor;
	public GUIText ixmelixGUI;
	public GUIText lorvilorGUI;

	/// <summary>
	/// Reset to 0 after each Rotate, so rotations happen about every 2.5 s; any time past the
	/// threshold is dropped.
	/// </summary>
	public float timer;
	/// <summary>
	/// Shared state: Rotate toggles it and CreateGUI picks the first line of each entry from it.
	/// </summary>
	public bool isRotate;

	private float originalWidth = 480f;
	private float originalHeight = 800f;
	
	// Use this for initialization
	private void Start () {
		//GoogleAnalytics
		if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen ("About Us");
	}
	
	// Update is called once per frame
	private void Update () {
		timer += Time.deltaTime;

		if (timer >= 2.5) {
			Rotate ();
			timer = 0;
		}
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
		string titleAboutUs = LanguageManager.Instance.GetTextValue("AboutUs.textTitle");
		string subTitleAboutUs = LanguageManager.Instance.GetTextValue("AboutUs.textSubTitle");

		string name1 = "Jordan Example";
		string name2 = "Taylor Example";
		string twitter1 = "@jordan_dev";
		string twitter2 = "@taylor_dev";
		string email1 = "jordan@mail.example";
		string email2 = "taylor@mail.example";
	
		//Titulo Credits
		GUI.Label(new Rect(0.0f, 40.0f, originalWidth, 100.0f), titleAboutUs, titleStyle);
		
		//SubTitulo Credits
		GUI.Label(new Rect(0.0f, 100.0f, originalWidth, 100.0f), subTitleAboutUs, normalStyle);

		// When isRotate is true, the alternate line replaces the first one; the second entry sits
		// 142 units below the first.
		GUI.Label(new Rect(120.0f, 230.0f, originalWidth - 120.0f, 100.0f), isRotate ? twitter1 : name1, normalStyle);
		GUI.Label(new Rect(120.0f, 372.0f, originalWidth - 120.0f, 100.0f), isRotate ? twitter2 : name2, normalStyle);

		// These lines are the same in both states.
		GUI.Label(new Rect(120.0f, 260.0f, originalWidth - 120.0f, 100.0f), email1, littleStyle);
		GUI.Label(new Rect(120.0f, 402.0f, originalWidth - 120.0f, 100.0f), email2, littleStyle);
	}

	private void Rotate () {
		// Plays the animation that matches the current state before flipping it, so each call
		// reverses the previous one.
		if (isRotate) {
			goTileIxmelix.animation.Play("RotacionPieza2");
			goTileLorvilor.animation.Play("RotacionPieza2");
			isRotate = false;
		} else {
			goTileIxmelix.animation.Play("RotacionPieza");
			goTileLorvilor.animation.Play("RotacionPieza");
			isRotate = true;
		}
	}
}
