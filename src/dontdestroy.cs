/*
 * Persists across scene loads and maps two UI toggles onto audio. "musiques" enables the music
 * source and "sonpas" enables the sound on the "gym" object, saving each state as 1 or 0 in
 * PlayerPrefs every frame. suite sets the static next flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class dontdestroy : MonoBehaviour
{
    public AudioSource sono;
    public Toggle onoff;
	public Toggle son;
	public AudioSource bruit;
	
    public static bool next;
    // Use this for initialization
    void Start ()
    {
        // The references found below come from the starting scene, and this object keeps them
        // after later scene loads.
        DontDestroyOnLoad(this.gameObject);
		next = false;
		son = GameObject.Find("sonpas").GetComponent<Toggle>();
		onoff=GameObject.Find("musiques").GetComponent<Toggle>();
		sono = GameObject.Find("lamusique").GetComponent<AudioSource>();
		bruit = GameObject.FindGameObjectWithTag ("gym").GetComponent<AudioSource> ();
    }

    // Update is called once per frame
    void Update()
    {
		// Toggles are polled, not subscribed, so the saved value follows the toggle within a
		// frame.
		if (onoff.isOn == true) 
		{
			sono.enabled = true;
			PlayerPrefs.SetInt ("musique", 1);
		}
		else if (onoff.isOn == false)
		{
			sono.enabled = false;
			PlayerPrefs.SetInt ("musique", 0);
		}
		if (son.isOn == true) 
		{
			bruit.enabled = true;
			PlayerPrefs.SetInt ("son", 1);
		}
		else if (son.isOn == false)
		{
			bruit.enabled = false;
			PlayerPrefs.SetInt ("son", 0);
		}
	}


	public void suite()
	{
		next = true;
	}
}
