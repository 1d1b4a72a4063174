/*
 * Toggles the options panel and pause together. Pausing sets timescale on the "gym" object's
 * timeismoney to 0, which timeismoney copies into Time.timeScale, and timer reads option.pause to
 * stop its clock.
 */
using UnityEngine;

public class option : MonoBehaviour {
    public bool OptionOn;
    public static bool pause;
    public GameObject paneloption;
	// Use this for initialization
	void Start () {
        OptionOn = false; pause = false;
	}
	public void optionnal () {
        pause = !pause;
        OptionOn = !OptionOn;
        paneloption.SetActive(OptionOn);
        if (pause)
        {
            GameObject.FindWithTag("gym").GetComponent<timeismoney>().timescale = 0f;
        } else GameObject.FindWithTag("gym").GetComponent<timeismoney>().timescale = 1f;
	}
	
	
}
