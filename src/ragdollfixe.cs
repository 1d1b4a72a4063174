using UnityEngine;

public class ragdollfixe : MonoBehaviour {

	Rigidbody rb;
	Collider col;
	public static bool isdead;

	// Use this for initialization
	void Start () 
	{
		isdead = false;
		col = GetComponent<Collider> ();
		rb = GetComponent<Rigidbody> (); 
		//关闭主Collider和Rigitbody的检测
		col.enabled = false;  
		rb.isKinematic = true;
	}

	// Update is called once per frame
	void FixedUpdate () 
	{
		if (isdead) {
			col.enabled = true;
			rb.isKinematic = false;
		} else {
			col.enabled = false;
			rb.isKinematic = true;
		}
	}
}
