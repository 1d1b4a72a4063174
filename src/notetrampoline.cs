/*
 * Scores the trampoline gymnast's rotations while the object tagged "gym" is in its air phase. It
 * measures how far the body's up and right axes have turned from stored reference axes, and counts
 * each 90° step as a salto or twist quarter. The points go to the static difficulty and execution
 * totals of scoremanagertramp and to the experience counters on "stat". Four twist quarters raise
 * a combo multiplier shown in the "Bonus" text, and a looping coroutine clears it if no further
 * full twist comes in time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class notetrampoline : MonoBehaviour
{
    public GameObject Gym;
    Text Bonus;
    public int bonus;
    public int tour;
    Vector3 anglea;
    Vector3 angleb;
    public int a;
    public int med;
    public static int noteg = 0;
    public static int notev = 0;
    public static int note = 0;
    public GameObject stat;
   
	// Use this for initialization
	void Start ()
    {
        Gym = GameObject.FindGameObjectWithTag("gym");
        Bonus = GameObject.Find("Bonus").GetComponent<Text>();
        bonus = 0 ;
        
        anglea = new Vector3(0, 1, 0);
        angleb = new Vector3(0, 0, -1);
        stat = GameObject.Find("stat");
    }

	void FixedUpdate ()
    {
        
        // a is the reset delay in seconds that pish reads. It is taken before any increment below,
        // so going from bonus 0 to 1 opens a 2-second window.
        a = bonus+2;
        if (bonus > 1)
        {
            Bonus.enabled = true;
            Bonus.text = "x " + bonus;
        }
        else
        {
            Bonus.enabled = false;
        }
   
        if(Gym.GetComponent<trampo>().situation == trampo.trajet.air)
        {
            // anglea moves to the current up axis after each counted step, so every further 90° of
            // salto rotation is counted once.
            float sa = Vector3.Angle(anglea, Gym.transform.up);
            if (Mathf.Abs(sa) >= 90)
            {
                noteg++; 
                scoremanagertramp.diff += 15;
                anglea = Gym.transform.up;
                if (trampo.grouper)
                {
                    scoremanagertramp.exe -= 3;
                    stat.GetComponent<experience>().exp += 5;
                }
                if (!trampo.grouper)
                {
                    scoremanagertramp.diff += 7;
                    stat.GetComponent<experience>().exp += 10;
                    stat.GetComponent<experience>().med++;
                }
            }
            float sb = Vector3.Angle(angleb, Gym.transform.right);
            if (Mathf.Abs(sb) >= 90)
            {
                scoremanagertramp.diff += 10;
                angleb = Gym.transform.right;
                tour++;
                stat.GetComponent<experience>().exp += 5;

                // tour reaches 4 after one full twist and is reset here; for example, the third
                // full twist inside the window makes bonus 3 and adds 30 to diff on top of the 10
                // above. Stopping coroutines first restarts the reset timer.
                if (tour/4 == 1)
                {
                    StopAllCoroutines();
                    bonus += 1;
                    tour = 0;
                    StartCoroutine(pish());
                    stat.GetComponent<experience>().exp += 10;
                    stat.GetComponent<experience>().med+=2;
                    scoremanagertramp.diff += 10 * bonus;
                }
                
            }
            
        }
        
    }
    IEnumerator pish()
    {
        while(true)
        {
            yield return new WaitForSeconds(a);
            bonus = 0;
        }
    }
}
