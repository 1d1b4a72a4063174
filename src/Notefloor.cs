/*
 * Counts a gymnast's flips and twists while its sol posture is OnAir, then checks them against
 * this object's exigence requirements once it stands. Success advances and saves the "Defi" level
 * and adds experience to the stat object. Failure clears all counters and reference vectors. The
 * counters are static, so they are shared by every instance.
 */
using UnityEngine;

public class Notefloor : MonoBehaviour {
    public GameObject Gym;
    public int niveau;
	public int tour;
    public int tourv;
    Vector3 anglea;
    Vector3 angleb;
    public int a;
    public int med;
	void Start ()
    {
        Gym = GameObject.FindGameObjectWithTag("gym");
        niveau = PlayerPrefs.GetInt("Defi");
        nbsalto = 0;
        nbvrille = 0;
        nbsaltoar = 0;
        reussite = false;
        stat = GameObject.Find("stat");


	}
    /// <summary>
    /// Static, so other classes can read these counts without an instance, and Start resets them.
    /// </summary>
    public static int nbsalto;
    public static int nbvrille;
    public static int note;
    public static int nbsaltoar;
    public GameObject stat;
    /// <summary>
    /// Set on success so the level is advanced only once while the gymnast keeps standing.
    /// </summary>
    public bool reussite;

    void FixedUpdate()
    {
        // These checks run every physics step, so an achievement is reported again on each step
        // while the level stays above its threshold.
        if (niveau > 10)
        {
            gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_LEVEL_10");
        }
        if (niveau > 20)
        {
            gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_LEVEL_20");
        }
        if (niveau > 30)
        {
            gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_LEVEL_30");
        }
        if (niveau > 40)
        {
            gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_LEVEL_40");
        }
        if (niveau > 50)
        {
            gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_LEVEL_50");
        }
        // Past 52 the level wraps back to 1 and is saved.
        if (niveau > 52)
        {
            gestiongoogleplay.defireusi("YOUR_ACHIEVEMENT_ID_LEVEL_52");
            niveau = 1;
            PlayerPrefs.SetInt("Defi", niveau);
        }
        if (Gym.GetComponent<sol>().Posture == sol.posture.OnAir)
        {
            // A step counts once the up vector is 10 degrees or more from the last saved one. 20
            // steps, at least 200 degrees in all, record one salto, which counts as backward when
            // flop is set.
            float anglebaa = Vector3.Angle(anglea, Gym.transform.up);
            if (Mathf.Abs(anglebaa) >=10)
            {
                tour++;
                anglea = Gym.transform.up;
                if (tour >= 20)
                {
                    Debug.Log(tour);
                    if (Gym.GetComponent<sol>().flop==false)
                    {
                        nbsalto++;
                        tour = 0;
                    } else
                    {
                        nbsaltoar++;
                        tour = 0;
                    }

                }
            }
            // Same scheme for the right vector: 16 steps of 10 degrees or more make one twist.
            float angleba = Vector3.Angle(angleb, Gym.transform.right);
            if (Mathf.Abs(angleba) >= 10)
            {
                tourv++;
                angleb = Gym.transform.right;
                if (tourv >= 16)
                {
                    nbvrille++;
                    Debug.Log(nbvrille);
                    tourv=0;
                }
            }
        }
        if ((Gym.GetComponent<sol>().Posture == sol.posture.Standing) && (reussite==false))
        {
            if ((nbvrille >= gameObject.GetComponent<exigence>().vr) && (nbsalto >= gameObject.GetComponent<exigence>().sa) && (Gym.GetComponent<sol>().land==true) && (nbsaltoar>= gameObject.GetComponent<exigence>().sar))
            {
                reussite = true;
                nextlvl();
                stat.GetComponent<experience>().exp += 100;
                stat.GetComponent<experience>().med += 30;
            }
            else
            {
                //si une va pas on rentre dans ce if et on remet tour a 0 et les nbvrilles et nblasautsarr
                nbvrille = 0;
                nbsalto = 0;
                nbsaltoar = 0;
                anglea = Gym.GetComponent<sol>().transsa;
                angleb = Gym.GetComponent<sol>().trans;
                tour = 0;
                tourv = 0;
            }
        }
    }
    void nextlvl()
    {
        niveau += 1 ;
        PlayerPrefs.SetInt("Defi", niveau);
    }

}
