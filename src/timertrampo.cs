/*
 * Runs the trampoline round's clock: a 3.5-second countdown ending in "GO", then a 90-second game
 * timer, with the static goaction flag telling other scripts when play is allowed. Both phases
 * step through one shared attente flag. A step is taken only while it is false, and a realtime
 * coroutine clears it half a second or one second later, so neither clock depends on
 * Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class timertrampo : MonoBehaviour
{
    public GameObject panelscore;
    public Text remainTime;
    
    public Text compteText;
    public static bool goaction;

    private bool finish;
    private bool Starts;
    private bool attente;
    private float s;
    private float t ;
    private float tf;
    public Animator anim;
    // Use this for initialization
    void Start ()
    {
        panelscore = GameObject.Find("Panelscore");
        Starts = true;
        finish = false;
        goaction = false;
        t = 90f;
        tf = 3.5f;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Starts)
        {
            string second1 = tf.ToString("f0");
            compteText.text = second1;
            if (!attente )
            {
                attente = true;
                StartCoroutine(decompta());
                // Eight half-second steps take tf from 3.5 down to -0.5, where the counter text is
                // destroyed and play starts.
                tf -= 0.5f;
            }
            if (tf <= 0f)
            {
                compteText.text = "GO";
                

            }
            
            if (tf <= -0.5f)
            {
                Destroy(compteText);
                Starts = false;
                goaction = true;
            }
        }
        if (!finish && !Starts)
        {
            // Example: t = 75 gives minutes 1 and seconds "15", shown as "1:15".
            int minuit = (int)(t / 60);
            string minuite = minuit.ToString("f0");
            string second = (t % 60).ToString("00");
            remainTime.text = minuite + ":" + second;
            // While option.pause is set no new step starts, so the clock holds its value.
            if (!attente && !option.pause)
            {
                attente = true;
                StartCoroutine(decompte());
                t--;
            }
            if (t <= 0f)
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
        yield return new WaitForSecondsRealtime(0.5f);
        attente = false;
    }
}
