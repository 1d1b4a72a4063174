/*
 * Runs a start countdown, then an 80 second match clock, both counted in real time by coroutines
 * that clear attente. The static goaction is set when the countdown ends. It is cleared when the
 * clock runs out or when the Notefloor on "calculnote" reports reussite, and either case also
 * shows the result panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class timer : MonoBehaviour {
    public GameObject panelscore;
    public Text remainTime;
    public Text compteText;
    public static bool goaction;
    float s, t, tf;
    bool finish;
    bool Starts;
    bool attente;
    public Animator anim;
	// Use this for initialization
	void Start () {
        panelscore = GameObject.Find("Panelscore");
        Starts = true; finish = false; goaction = false;
        t = 80; tf = 3.5f;
	}
	
	// Update is called once per frame
	void Update () {
        if (Starts)
        {
            string compt = tf.ToString("f0");
            compteText.text = compt;
            if (!attente)
            {
                attente = true;
                StartCoroutine(decompta());
                // The first frame drops tf from 3.5 to 3 at once, and every half second after that
                // takes off another 0.5, so "GO" shows at about 3 s and play starts at about 3.5
                // s.
                tf -= .5f;
            }
            if (tf <= 0)
            {
                compteText.text = "GO";
            }
            if (tf <= -.5f)
            {
                Destroy(compteText);
                Starts = false; goaction = true;
            }
        }
        if (!finish && !Starts)
        { 
            if (GameObject.Find("calculnote").GetComponent<Notefloor>().reussite) {
             
                remainTime.text = "result";
                finish = true;
                remainTime.fontSize = 25;
                goaction = false;
                panelscore.GetComponentInChildren<Animator>().SetBool("finish", true);
                return;
            }
            // For example, t = 80 shows 1:20.
            string minut = ((int)t / 60).ToString("f0");
            float v = t % 60;//somme restant en seconde
            string sec = v.ToString("00");
            remainTime.text = minut + ":" + sec;// transforme en string le chiffre
            // Pause only stops the count here, because the realtime waits ignore Time.timeScale.
            if (!attente && !option.pause)
            {
                attente = true;
                StartCoroutine(decompte());
                t--;
            }
            if (t <= 0)
            {
                remainTime.text = "result";
                finish = true;
                remainTime.fontSize = 25;
                goaction = false;
                panelscore.GetComponentInChildren<Animator>().SetBool("finish", true);
            }
        }
    }
    IEnumerator decompte()
    {
        yield return new WaitForSecondsRealtime(1);
        attente = false;
    }
    IEnumerator decompta()
    {
        yield return new WaitForSecondsRealtime(.5f);
        attente = false;
    }
}
