/*
 * Counts down 90 seconds, shown as minutes:seconds. At zero it sets finish, clears goaction and
 * sets "finish" on the score panel's Animator.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class timerfixe : MonoBehaviour {

	public GameObject panelscore;
	public Text remainTime;
	public static bool goaction;
	public static bool finish;
	float s;
	float t;
	public static bool attente;

	// Use this for initialization
	void Awake (){
		finish = false;
		attente = false;
	}
	void Start () {
		panelscore = GameObject.Find("Panelscore");
		goaction = true;
		t = 90f;
	}

	void Update () {
		Debug.Log (attente);
		if (!finish) {
			// For example, t = 75 shows "1:15".
			string forMinute = ((int)t / 60).ToString ("f0");
			string forSecond = (t % 60).ToString ("00");
			remainTime.text = forMinute + ":" + forSecond;
			// attente blocks new ticks until decompte clears it one real-time second later. The
			// clock therefore drops once per second whatever the timeScale, and it does not tick
			// while option.pause is set.
			if (!attente && !option.pause) {
				attente = true;
				StartCoroutine (decompte ());
				t--;
			}
			if (t <= 0) {
				remainTime.text = "result";
				finish = true;
				remainTime.fontSize = 25;
				goaction = false;
			 	panelscore.GetComponent<Animator> ().SetBool ("finish", true);
			}
		}

	}

	IEnumerator decompte(){
		yield return new WaitForSecondsRealtime (1f);
		attente = false;
	}
}
