/*
 * Scores rotations while sol reports OnAir. Each 90° turn of the up axis adds difficulty, and the
 * grouper state decides whether it also costs execution points. Each 90° turn of the right axis
 * also adds difficulty, and four such turns raise a combo bonus. The pish coroutine clears the
 * bonus if the next four turns do not arrive in time. The wait posture resets the combo.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class notediff : MonoBehaviour
{

    public GameObject Gym;
    private Text Bonus;
    public int bonus;
    public int tour;
    private Vector3 anglea;
    private Vector3 angleb;
    public int a;
    public int med;
    public static int noteg;
    public static int notev;
    public static int note;
    public GameObject stat;
    // Use this for initialization
    void Start()
    {
        Gym = GameObject.FindGameObjectWithTag("gym");
        Bonus = GameObject.Find("Bonus").GetComponent<Text>();
        bonus = 0;
        anglea = new Vector3(0, 1, 0);
        angleb = new Vector3(1, 0, 0);
        stat = GameObject.Find("stat");
    }

    void FixedUpdate()
    {
        // This is the bonus timeout in seconds, taken before this step changes bonus. When the
        // first combo completes, bonus goes from 0 to 1, but pish starts waiting with a = 2.
        a = bonus + 2;
        if (bonus >= 1)
        {
            Bonus.enabled = true;
            Bonus.text = "x " + bonus;
        }
        else
        {
            Bonus.enabled = false;
        }

        if (Gym.GetComponent<sol>().Posture == sol.posture.wait)
        {
            bonus = 0;
            tour = 0;
        }

        if (Gym.GetComponent<sol>().Posture == sol.posture.OnAir)
        {
            // The reference axis moves to the current up axis after each 90° step, so a full
            // somersault counts four times.
            float AngleA = Vector3.Angle(anglea, Gym.transform.up);
            if (Mathf.Abs(AngleA) >= 90)
            {
                noteg++;
                scoremanagerfloor.diff += 15;
                anglea = Gym.transform.up;

                if (sol.grouper)
                {
                    scoremanagerfloor.exe -=3;
                    stat.GetComponent<experience>().exp += 5f;
                }
                if (!sol.grouper)
                {
                    scoremanagerfloor.diff += 7;
                    stat.GetComponent<experience>().exp += 10f;
                    stat.GetComponent<experience>().med++;
                }
             
            }

            float AngleB = Vector3.Angle(angleb, Gym.transform.right);
            if (Mathf.Abs(AngleB) >= 90)
            {
                scoremanagerfloor.diff += 10;
                
                tour++;

                angleb = Gym.transform.right;
                stat.GetComponent<experience>().exp += 5f;
                // tour is reset to 0 as soon as it reaches 4, so this test is effectively tour ==
                // 4. diff then gains 10 times the new bonus: 10 for the first combo, 20 for the
                // second.
                if (tour / 4 == 1)
                {
             
                    StopAllCoroutines();

                    bonus += 1;
                    tour = 0;
                    StartCoroutine(pish());
                    stat.GetComponent<experience>().exp += 10f;
                    stat.GetComponent<experience>().med += 2;
                    scoremanagerfloor.diff += 10 * bonus;
                }
            }
        }
    }

    IEnumerator pish()
    {
        while (true)
        {
            // The loop re-reads a on every pass, and StopAllCoroutines cancels the wait whenever a
            // combo completes.
            yield return new WaitForSeconds(a);

            bonus = 0;
        }
    }
}
