/*
 * Shows the tutorial only when "didasaut" is saved as 1. Every frame it saves 0 while the toggle
 * is on and 1 while it is off, so a ticked toggle hides the tutorial on later loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutoriel : MonoBehaviour {
    public Toggle affiche;
    public bool Montre;
	// Use this for initialization
	void Start () {
	    if (PlayerPrefs.GetInt("didasaut") == 1)
            { gameObject.SetActive(true); }
        else gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
        if (affiche.isOn)
        {
            PlayerPrefs.SetInt("didasaut", 0);
        } else PlayerPrefs.SetInt("didasaut", 1);
	}
    public void Fermer () {
        gameObject.SetActive(false);
    }
}
