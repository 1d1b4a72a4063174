/*
 * Tracks player level, experience and medal count, loading them from PlayerPrefs at start and
 * saving them back every frame. Update applies at most one level-up per frame up to level 25 and
 * refreshes the level texts and experience bar. It also reports achievements by fall count.
 */
using UnityEngine;
using UnityEngine.UI;
public class experience : MonoBehaviour
{
    public float level;
    public float exp;
    public string nom;
    public int med;
    public int chute;

    public float expup;

    public Text Level;
    public Text nextlevel;
    public Image Exp;
	public Image fond;
	// Use this for initialization
	void Start ()
    {
		Level = GameObject.Find("level").GetComponent<Text>();
		nextlevel = GameObject.Find("nextlevel").GetComponent<Text>();
		Exp = GameObject.Find("exp").GetComponent<Image>();
		chute = PlayerPrefs.GetInt("chute");
        level = PlayerPrefs.GetFloat("level");
        exp = PlayerPrefs.GetFloat("exp");
        med = PlayerPrefs.GetInt("slip");
        // The threshold grows with level; at level 3, 6000 exp is needed for the next level.
        expup = level * 2000;
        nom = "ken";
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Surplus carries over: at level 3 with 6500 exp, exp becomes 500, level 4 and expup 8000.
        // Larger surpluses level up again on later frames.
        if (exp >= expup&&level<25)
        {
            exp = exp - expup;
            level++;
            PlayerPrefs.SetFloat("level",level);
            expup = level * 2000;
        }
        if (level == 25)
        {
            nextlevel.gameObject.SetActive(false);
            Exp.gameObject.SetActive(false);
			fond.gameObject.SetActive(false);

		}
        // The thresholds are checked every frame, so each achievement below is reported again on
        // every frame while its condition holds.
        if (chute > 1)
        {
			gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_1");
		}
		if (chute>10)
		{
			gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_2");

		}
		if (chute>100)
		{
			gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_3");
		}
		if(chute>500)
		{
			gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_4");

		}
        Level.text = "" + level;
        nextlevel.text = "" + (level + 1);
        // At level 0, expup is 0, so this division gives infinity or NaN.
        Exp.fillAmount = exp / expup;
        PlayerPrefs.SetFloat("exp", exp);
        // Purchases in Custo lower med, and this write saves the new value.
        PlayerPrefs.SetInt("slip",med);
	}
}
