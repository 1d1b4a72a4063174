/*
 * Shows the four stored best scores in Text objects found by name, re-reading PlayerPrefs every
 * frame. reset zeroes three of those keys.
 */
using UnityEngine;
using UnityEngine.UI;
public class bestscore : MonoBehaviour
{
    public Text sol;
    public Text saut;
    public Text trampoline;
	public Text fixe;

	// Use this for initialization
	void Start () 
    {
        sol = GameObject.Find("bestsol").GetComponent<Text>();
        saut = GameObject.Find("bestsaut").GetComponent<Text>();
	    trampoline = GameObject.Find("besttramp").GetComponent<Text>();
		fixe = GameObject.Find("bestfix").GetComponent<Text>();

			sol.text = "" + PlayerPrefs.GetInt("best_score_floor");
			saut.text = "" + PlayerPrefs.GetInt("best_score");
			trampoline.text = "" + PlayerPrefs.GetInt("best_score_tramp");
		fixe.text = "" + PlayerPrefs.GetInt("best_score_bar");
	}
	
	// Update is called once per frame
	void Update () 
    {
		
		// Re-reading each frame makes scores saved elsewhere, or cleared by reset, appear on the
		// next frame.
		sol.text = "" + PlayerPrefs.GetInt("best_score_floor");
		saut.text = "" + PlayerPrefs.GetInt("best_score");
		trampoline.text = "" + PlayerPrefs.GetInt("best_score_tramp");
		fixe.text = "" + PlayerPrefs.GetInt("best_score_bar");


	}
	

/// <summary>
/// Zeroes the keys displayed in sol, saut and trampoline.
/// </summary>
public void reset()
    {

		PlayerPrefs.SetInt ("best_score_floor", 0);
		PlayerPrefs.SetInt ("best_score", 0);
		PlayerPrefs.SetInt ("best_score_tramp", 0);

    }

}
