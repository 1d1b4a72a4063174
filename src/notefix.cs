/*
 * While the timer is running, this script counts 20-degree steps of the gym's up axis and awards
 * difficulty points, scaled by the static bonus multiplier, plus experience once enough steps are
 * counted. It shows "x N" while the bonus is above 1. jamberecep raises the bonus and sets
 * addbonus; this script then restarts posh, which drops the bonus back to 1 after bonus+5 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class notefix : MonoBehaviour {

	public GameObject Gym;
	Vector3 anglea;
	Vector3 angleb;
	Text Bonus;
	public static int a;
	public static int bonus;
	public static int tour;
	public static bool addbonus;
	public GameObject stat;

	// Use this for initialization
	void Start () {
		anglea = new Vector3 (0, 1, 0);
		Gym = GameObject.FindGameObjectWithTag ("gym");
		Bonus = GameObject.Find ("Bonus").GetComponent<Text>();
		bonus = 1;
		a = 0;
		tour = 0;
		stat = GameObject.Find ("stat");
	}


	// Update is called once per frame
	void FixedUpdate () {
		if (!timerfixe.finish) {
			if (Gym == null) {
				Gym = GameObject.FindGameObjectWithTag ("gym");
			}
			// posh reads a each time it builds a new wait. For example, a bonus of 2 gives a
			// 7-second wait.
			a = bonus + 5;
			if (bonus > 1) {
				Bonus.enabled = true;
				Bonus.text = "x " + bonus;
			} else {
				Bonus.enabled = false;
			}
			if (Fixeplayer.Situation == Fixeplayer.station.OnBar) {
				float angle = Vector3.Angle (anglea, Gym.transform.up);
				if (Mathf.Abs (angle) >= 20f) {	
					anglea = Gym.transform.up;
					tour++;
				}
				// The award comes after 18 counted steps on the bar or 15 in the air. The tour
				// count is shared, so steps carry over when Situation changes. On the bar, a bonus
				// of 2 adds 15*2 = 30 points.
				if (tour > 17) {
					tour = 0;
					stat.GetComponent<experience> ().exp += 10f;
					stat.GetComponent<experience> ().med ++;
					scoremanagerfixe.diff += 15*bonus;
				}
			}
			if (Fixeplayer.Situation == Fixeplayer.station.OnAir) {
				float angle = Vector3.Angle (anglea, Gym.transform.up);
				if (Mathf.Abs (angle) >= 20f) {	
					anglea = Gym.transform.up;
					tour++;
				}
				if (tour > 14) {
					stat.GetComponent<experience> ().exp += 10f;
					stat.GetComponent<experience> ().med ++;
					scoremanagerfixe.diff += 20*bonus;
					tour = 0;
				}
			}
			if (addbonus) {
				// Stopping the coroutine first cancels any pending reset, so the delay starts
				// again from the latest bonus.
				StopAllCoroutines ();
				StartCoroutine (posh ());
				addbonus = false;
			}
		}
	}

	IEnumerator posh (){
		// This loop runs until it is stopped, setting the bonus back to 1 every a seconds.
		while (true) {
			yield return new WaitForSeconds (a);
			bonus = 1;
		}
	}
}
