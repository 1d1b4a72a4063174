/*
 * Keeps the bar score as static difficulty and execution totals and shows them every frame. Start
 * loads the previous best from "best_score_bar" and clears both totals. Update adds the totals
 * together, fills the text fields and calls best_scor, which saves and reports any new best.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scoremanagerfixe : MonoBehaviour {

	public static int bestscore;
	public static int diff;
	public static int exe;

	public static int last_bestscore;
	public static int exi;
	public static int orgi;
	public Text bestpoint;
	public Text faute;
	public Text scorer;
	public Text difficult;

	// Use this for initialization
	void Start () {
		bestpoint = GameObject.Find ("bestpoint").GetComponent<Text> ();
		scorer = GameObject.Find ("scorer").GetComponent<Text> ();
		faute = GameObject.Find ("faultnote").GetComponent<Text> ();
		difficult = GameObject.Find ("notediff").GetComponent<Text> ();
		last_bestscore = PlayerPrefs.GetInt("best_score_bar");
		exe = 0;
		diff = 0;
	}
	
	// Update is called once per frame
	void Update () {
		bestscore = diff + exe;
		faute.text = string.Empty + exe;
		difficult.text = string.Empty + diff;
		scorer.text = string.Empty + bestscore;
		best_scor ();
		bestpoint.text = "best : " + PlayerPrefs.GetInt ("best_score_bar");
	}


	/// <summary>
	/// The score is compared with last_bestscore in memory, not with PlayerPrefs. Each rise in the
	/// score is therefore saved and reported right away, and the next frame compares against the
	/// new value.
	/// </summary>
	void best_scor(){
		if (bestscore > last_bestscore) {
			score ();
			last_bestscore = bestscore;
			PlayerPrefs.SetInt ("best_score_bar", bestscore);
			bestpoint.text = "best:" + PlayerPrefs.GetInt ("best_score_bar");
		}
	}
	public void score(){

		if(Social.localUser.authenticated){
			Social.ReportScore(bestscore,"LEADERBOARD_BAR_ID",(bool success)=>{});
		}
		else{
			// When the player is not signed in, this tries to sign in and calls score again on
			// success. The score sent is bestscore at the time of that call.
			Social.localUser.Authenticate((bool succes)=>{ if (succes) score(); });
		}
	}
}
