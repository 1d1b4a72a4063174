/*
 * Keeps the floor score in static counters that other scripts, such as notediff, change during
 * play. Start zeroes them and loads the stored best. Each frame, Update computes the score, shows
 * it with the pass or fail state, and hands any new record to best_scor. best_scor stores the
 * record and reports it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class scoremanagerfloor : MonoBehaviour
{

	public static int bestscore;
	public static int diff;
	public static int exe;
	public Text bestpoint;
	public Text scorer;
	public Text faute;
	public Text difficult;
	public Text re;
	public Text Exigence;
    public static int last_bestscore;
    public static int exi;
    public static int orgi;
    public Text originalite;
	// Use this for initialization
	void Start ()
	{
		bestpoint = GameObject.Find ("bestpoint").GetComponent<Text> ();
		scorer = GameObject.Find ("scorer").GetComponent<Text> ();

		faute = GameObject.Find ("faultnote").GetComponent<Text> ();
		difficult = GameObject.Find ("notediff").GetComponent<Text> ();
        Exigence = GameObject.Find("exigence").GetComponent<Text>();

        last_bestscore = PlayerPrefs.GetInt("best_score_floor");
        originalite = GameObject.Find("originalite").GetComponent<Text>();
       
        orgi = 0;
        exe = 0;
        diff = 0;
        exi = 0;
    }
	
	// Update is called once per frame
	void Update ()
	{
        // orgi multiplies everything, so the score stays 0 until it is raised; diff 47, exe -3 and
        // orgi 2 give 88.
        bestscore = (diff + exe)*orgi;
	
		if (GameObject.Find ("calculnote").GetComponent<Notefloor> ().reussite) {
			Exigence.text = "PASSED";
			Exigence.color = Color.green;
		} else if (!GameObject.Find ("calculnote").GetComponent<Notefloor> ().reussite) {
			Exigence.text = "FAIL";
			Exigence.color = Color.red;
		}
        originalite.text = "X " +orgi;
		faute.text = string.Empty + exe ;
		difficult.text = string.Empty + diff;
		scorer.text = string.Empty + bestscore;
		best_scor ();

		bestpoint.text = "best : " + PlayerPrefs.GetInt ("best_score_floor");
	}
	void best_scor(){
	
		// last_bestscore is raised at once, so a record is stored and reported only in the frames
		// where the score grows past it.
		if (bestscore > last_bestscore) {
		
			score ();
			last_bestscore = bestscore;
			PlayerPrefs.SetInt ("best_score_floor", bestscore);
			leadbordsol.AddNewScore(PlayerPrefs.GetString("name"), bestscore);
			bestpoint.text = "best:" + PlayerPrefs.GetInt ("best_score_floor");
	
	}
}
	public void score(){
		if (Social.localUser.authenticated) {
			Social.ReportScore (bestscore, "YOUR_LEADERBOARD_ID", (bool success) => {
				;
			});
		} else {
			// After a successful login, score runs again and reports bestscore as it is at that
			// moment, not the value that triggered the call.
			Social.localUser.Authenticate ((bool succes) => {
				if (succes) score ();
			});
		}

	}
	
}
