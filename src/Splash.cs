using UnityEngine;

public class Splash : MonoBehaviour {

	private float timer;

	// Use this for initialization
	void Start () {
		// Applies the device language before the splash hands over to "Init" after 1.75 s.
		AndroidJavaObject locale = new AndroidJavaClass("java/util/Locale").
			CallStatic<AndroidJavaObject>("getDefault");
		
		string lc = locale.Call<string>("getLanguage");
		
		LanguageManager.Instance.ChangeLanguage(lc);
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		if(timer>1.75)
		{
			Application.LoadLevel("Init");
		}

	}
}
