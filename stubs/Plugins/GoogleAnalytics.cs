// Stand-in for the analytics service: it prints each screen it is told of.
using UnityEngine;

public class GoogleAnalytics : Object {
	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void LogScreen(string title) {
		Debug.Log("Analytics: screen " + title);
	}
}
