/*
 * Each frame, while the "gym"-tagged object's saut component is in the premier or second action,
 * this script measures how far that object's up and right axes have turned since the last counted
 * turn. Every 90-degree turn adds points to scoremanager.diff and experience to the "stat" object.
 * The reference axis is then reset to the current one, so a full flip counts as four turns.
 */
using UnityEngine;

public class Note : MonoBehaviour {

	GameObject Gym;
	Vector3 anglea;
	Vector3 angleb;
	public static bool stop;
	public static int bonus;
	public static int tour;
	public static int noteg;
	public static int notev;
	public static int note;
	public GameObject stat;
	// Use this for initialization
	void Start () {
		stat = GameObject.Find ("stat");
		bonus = 0;
		anglea = new Vector3 (0, 1, 0);
		angleb = new Vector3 (1, 0, 0);
		stop = true;
	}
	
	// Update is called once per frame
	void Update () {
		Gym = GameObject.FindGameObjectWithTag ("gym");
		if (Gym.GetComponent<saut> ().Action == saut.action.premier || Gym.GetComponent<saut>().Action == saut.action.second) {
			float angle = Vector3.Angle (anglea,Gym.transform.up);
			// Vector3.Angle is never negative, so this passes at 90 degrees or more from the
			// stored up axis.
			if (Mathf.Abs (angle) >= 90f) {	
					scoremanager.diff += 30;
					anglea = Gym.transform.up;
					// A tucked (grouper) turn costs 6 execution points and gives 5 exp. An
					// untucked turn adds 14 more difficulty points, 10 exp and one med.
					if (saut.grouper) {
						scoremanager.exe -= 6;
						stat.GetComponent<experience> ().exp += 5f;
				}
					if (!saut.grouper) {
						scoremanager.diff += 14;
						stat.GetComponent<experience> ().exp += 10f;
						stat.GetComponent<experience> ().med ++;
					}
			}
			float angleH = Vector3.Angle (angleb, Gym.transform.right);
			if (Mathf.Abs (angleH) >= 90f) {
				 scoremanager.diff += 20;
				 stat.GetComponent<experience> ().exp += 5f;
			 	 tour++;
				 angleb = Gym.transform.right;
				 // With integer division, tour/4 first equals 1 when tour reaches 4, and tour is
				 // then reset. So every fourth twist adds 20 more difficulty points and 2 meds.
				 if (tour/4 == 1) {
					scoremanager.diff += 20;
					tour = 0;
					stat.GetComponent<experience> ().med += 2;
				}
			}
		}
	}
}
