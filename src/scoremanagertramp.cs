/*
 * Shows and stores the trampoline score. Other scripts add to the static diff and exe totals, and
 * every frame their sum becomes bestscore and is written to the score texts. While
 * timertrampo.goaction is false, a score above the previous best is saved to PlayerPrefs, added to
 * the local leaderboard and reported to the platform's social leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoremanagertramp : MonoBehaviour {
    
    public static int bestscore;
    public static int diff ;
    public static int exe ;
    public static int last_bestscore;
    public static int exi;
    public Text bestpoint;

    public Text scorer;
    public Text faute;
    public Text difficult;
    public Text re;
    public Text Exigence;
    
    // Use this for initialization
    void Start ()
    {
       bestpoint = GameObject.Find("bestpoint").GetComponent<Text>();
       scorer = GameObject.Find("scorer").GetComponent<Text>();
       faute = GameObject.Find("faultnote").GetComponent<Text>();
       difficult = GameObject.Find("notediff").GetComponent<Text>();
       Exigence = GameObject.Find("exigence").GetComponent<Text>();
       // PlayerPrefs returns 0 when no best has been saved, so any positive score then counts as a
       // new best.
       last_bestscore = PlayerPrefs.GetInt("best_score_tramp");
       exe = 0;
       diff = 0;
       exi = 0;

    }
	
	// Update is called once per frame
	void Update ()
    {
        bestscore = diff + exe;
        Exigence.text = "" + exi + " saltos";
        faute.text = "" + exe;
        difficult.text = "" + diff;
        scorer.text = "" + bestscore;
        if (!timertrampo.goaction) 
        {
            best_scor();
            bestpoint.text = "best : " + PlayerPrefs.GetInt("best_score_tramp");
        }
	}

    void best_scor()
    {
        if (bestscore > last_bestscore)
        {
            last_bestscore = bestscore;
            PlayerPrefs.SetInt("best_score_tramp", bestscore);
            leadboardtrampo.AddNewScore(PlayerPrefs.GetString("name"), bestscore);
            score();
        }
    }
    //gpgs

    public void score()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(bestscore, "LEADERBOARD_ID_PLACEHOLDER", (bool success) => {
            });
        }
        else
        {
            // When the user is not signed in, sign-in is requested and the report is retried only
            // if it succeeds.
            Social.localUser.Authenticate((bool succes) => {
                if (succes) score();
            });
           
        }
    }
}
