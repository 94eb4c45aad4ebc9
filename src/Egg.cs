/*
 * Plays the timer sound when sound is on, fills a 7 by 15 grid of Pieza copies, and reports the
 * easter-egg achievement if the user is signed in.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class Egg : MonoBehaviour {

	
	public GameObject Pieza;
	public AudioSource sourceTimer;
	
	private double currACPercent = -1.0;
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Sound")==1)
			sourceTimer.Play();
		// Rows -5 to 9 and columns 0 to 6.
		for(int i=-5; i<10; i++) {
			for(int j=0; j<7; j++) {
				Instantiate(Pieza, new Vector3(j,i,0),Quaternion.identity);
			}
		}


		if(Social.localUser.authenticated) {
			Social.ReportProgress(GooglePlayGamesIDs.achievementEasterEgg, 100.0f, (success) => { if(success) {Debug.Log("LOGRO SUBIDO");}
				else { Debug.Log("FAIL LOGRO");}
			});
		}

	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Logs only when the submission succeeded.
	/// </summary>
	void OnSubmitAchievement(bool result) {
		if (result) {
			Debug.Log("Achievement subido");
		}
	}

}
