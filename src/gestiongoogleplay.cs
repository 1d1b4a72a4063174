/*
 * On start, if the player is signed in, the four best scores saved in PlayerPrefs are sent to
 * their leaderboards. The button handlers open the achievements or leaderboard screens, or show
 * the noco panel when the player is not signed in; closecono hides that panel again.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SceneManagement;

public class gestiongoogleplay : MonoBehaviour {

	public GameObject noco;
	// Use this for initialization
	void Start () {
		if (Social.localUser.authenticated) {
			Social.ReportScore (PlayerPrefs.GetInt ("best_score_floor"), "LEADERBOARD_FLOOR_ID", (bool success) => {
			});
			Social.ReportScore (PlayerPrefs.GetInt ("best_score"), "LEADERBOARD_MAIN_ID", (bool success) => {
			});
			Social.ReportScore (PlayerPrefs.GetInt ("best_score_bar"), "LEADERBOARD_BAR_ID", (bool success) => {
			});
			Social.ReportScore (PlayerPrefs.GetInt ("best_score_tramp"), "LEADERBOARD_TRAMP_ID", (bool success) => {
			});
		}
	}

	public void Reussite(){
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
			} 
		else {
			noco.SetActive (true);
		}
	}
	public void LesResultats(){
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		}
		else {
			noco.SetActive (true);
		}
	}
	public void closecono(){
		noco.SetActive (false);
	}


	public static void defireusi(string defi){
		if (Social.localUser.authenticated) {
			// A progress value of 100.0 marks the achievement complete. The callback ignores the
			// result, and nothing is sent when the player is not signed in.
			Social.ReportProgress(defi, 100.0,(bool succes) =>{});
		}
	}

}
