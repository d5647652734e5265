// Stand-in for the OpenFeint leaderboard and sign-in service, which is not rebuilt here: a plain
// stand-in that logs; nobody is ever signed in.
using UnityEngine;

public class OpenFeintFacade
{
	bool initialized;

	public void init(string name, string key, string secret, string id) {
		initialized = true;
		Debug.Log("OpenFeint stand-in: init " + name);
	}

	public bool isInitialized() {
		return initialized;
	}

	public bool isUserLoggedIn() {
		return false;
	}

	public void SubmitScore(string leaderboard, int score) {
		Debug.Log("OpenFeint stand-in: score " + score + " not sent, nobody is signed in");
	}

	public void SubmitAchievement(int achievementID) {
		Debug.Log("OpenFeint stand-in: achievement " + achievementID + " not sent, nobody is signed in");
	}

	public void OpenDashboard() {
		Debug.Log("OpenFeint stand-in: no dashboard, nobody is signed in");
	}
}
