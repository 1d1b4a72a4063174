/*
 * Shows the jump's scores on UI text and keeps the best score. Each frame the displayed score is
 * (diff + exe) times Note.bonus. A new high is saved to PlayerPrefs, added to leadbord and
 * reported to the platform leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class scoremanager : MonoBehaviour
{
    public static int bestscore;
    public static int diff;
    public static int exe;
    public static int last_bestscore;
    public static int exi;
    public Text bestpoint;
    public Text scorer;
    public Text faute;
    public Text difficult;
    public Text re;
    public Text Exigence;
    public Text receptionnote;

    void Start()
    {
        bestpoint = GameObject.Find("bestpoint").GetComponent<Text>();
        receptionnote = GameObject.Find("receptionnote").GetComponent<Text>();
        scorer = GameObject.Find("scorer").GetComponent<Text>();
        faute = GameObject.Find("faultnote").GetComponent<Text>();
        difficult = GameObject.Find("notediff").GetComponent<Text>();
        Exigence = GameObject.Find("exigence").GetComponent<Text>();
        last_bestscore = PlayerPrefs.GetInt("best_score");
        exe = 0;
        diff = 0;
        exi = 0;
    }

    void Update()
    {
        // exe is lowered by landing and fall penalties, so diff 300, exe -50 and bonus 7 give (300
        // - 50) * 7 = 1750.
        bestscore = (diff+exe)*Note.bonus;
        Exigence.text = exi + " saltos";
        receptionnote.text = "X " + Note.bonus;
        faute.text = "" + exe;
        difficult.text = "" + diff;
        scorer.text = "" + bestscore;
        best_scor();
        bestpoint.text = "best : " + PlayerPrefs.GetInt("best_score");
    }

    void best_scor()
    {
        // last_bestscore starts from the saved best, so only a higher score is stored and
        // reported.
        if (bestscore > last_bestscore)
        {
            last_bestscore = bestscore;
            PlayerPrefs.SetInt("best_score", bestscore);
            leadbord.AddNewScore(PlayerPrefs.GetString("name"), bestscore);
            bestpoint.text = "best:" + PlayerPrefs.GetInt("best_score");
            score();
        }
    }

    public void score()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(bestscore, "YOUR_LEADERBOARD_ID", (bool success) => { });
        }
        else
        {
            // When not signed in, it authenticates first and calls itself again only if that
            // succeeds.
            Social.localUser.Authenticate((bool succes) => { if (succes) score(); });
        }
    }
}
