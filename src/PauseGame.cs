using UnityEngine;

public class PauseGame : MonoBehaviour {

	public GameObject pause;
	
	private float timer;

	public GUIStyle normalStyle;
	public GUIStyle titleStyle;
	public GUIStyle pauseButton;

	private float originalWidth = 480f;  // define here the original resolution
	private float originalHeight = 800f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This clock runs whether or not the game is paused, and only drives the blinking button.
		timer += Time.deltaTime;

		// The overlay follows the board's paused flag every frame.
		pause.SetActive(Board.Current.stoped);

		// The first Escape pauses the game. A second Escape while paused leaves to "init". Ads are
		// still disabled because the scene changes only after this frame.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(Board.Current.stoped)
			{
				Application.LoadLevel("init");
				AdvertisementHandler.DisableAds();
			}

			Board.Current.stoped = true;
		}
		if(Input.GetMouseButtonDown(0))
		{
			Board.Current.stoped = false;
		}
	}

	void OnGUI()
	{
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
		if (Board.Current.stoped)
		{
			string strTitle = LanguageManager.Instance.GetTextValue("Pause.textPause");
			string strDesc = LanguageManager.Instance.GetTextValue("Pause.textPauseDesc");

			GUI.Label(new Rect(0f,550f,originalWidth,100f),strTitle,titleStyle);
			GUI.Label(new Rect(0f,600f,originalWidth,100f),strDesc, normalStyle);

			float blinkTime = 0.4f;

			// The button shows for 0.4 s, hides until 0.8 s, then the cycle restarts.
			if(timer < blinkTime)
			{
				if(GUI.Button(new Rect(originalWidth/2 - 100, 300f ,200f,200f), string.Empty , pauseButton)) 
				{
				}
			}
			else if(timer > blinkTime*2)
			{
				timer = 0f;
			}


		}


	}
}
