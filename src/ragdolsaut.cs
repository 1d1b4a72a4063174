/*
 * In each physics step, the collider is on only during the parent saut's chute action. The
 * rigidbody is kinematic only during reception, so physics moves it at all other times.
 */
using UnityEngine;

public class ragdolsaut : MonoBehaviour {

			
	Rigidbody rb;
	Collider col;
	
	// Use this for initialization
	void Start () {
		col = GetComponent<Collider> ();
		rb = GetComponent<Rigidbody>(); 
		col.enabled = false;
		rb.isKinematic = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (GetComponentInParent<saut> ().Action == saut.action.chute) {
			col.enabled = true;}
		else {
			col.enabled = false;
		}
		if (GetComponentInParent<saut> ().Action == saut.action.reception) {
			rb.isKinematic = true;}
		else {
			rb.isKinematic = false;
		}
	}
}
