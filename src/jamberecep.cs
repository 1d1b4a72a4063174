/*
 * This script detects a landing: the object touches a "Tapis" collider while ragdollfixe.isdead is
 * false, and its forward axis is within 20 degrees of world up.
 */
using UnityEngine;

public class jamberecep : MonoBehaviour {

	public static bool recep;
	Vector3 anglea;

	// Use this for initialization
	void Start () {
		recep = false;
		anglea = new Vector3 (0, 1, 0);
	}
	
	private void OnCollisionEnter(Collision other){
		if (other.gameObject.CompareTag ("Tapis")&&!ragdollfixe.isdead) {
			float angle = Vector3.Angle (anglea, transform.forward);
			if (Mathf.Abs (angle) <= 20f) {
				recep = true;
				notefix.bonus ++;
				notefix.addbonus = true;
				// The bonus is raised before it is used and then reset to 1. From 1, a landing
				// adds 30*2 = 60 points, and addbonus makes notefix restart its bonus timer.
				scoremanagerfixe.diff += 30*notefix.bonus;
				notefix.bonus = 1;
				GetComponentInParent<Fixeplayer> ().perso.PlayOneShot (GetComponentInParent<Fixeplayer> ().land);
				GetComponentInParent<Fixeplayer> ().salle.PlayOneShot (GetComponentInParent<Fixeplayer> ().chahut [Random.Range (0, 3)]);
			}
			Debug.Log (angle);
		}	
	}
	// Update is called once per frame
	void Update () {
		
	}
}
