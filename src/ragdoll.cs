/*
 * Clicking the object gives its body a small push along -x and turns the animator off so physics
 * moves it; the animator resumes after five seconds.
 */
using UnityEngine;
using System.Collections;

public class ragdoll : MonoBehaviour {
    public Rigidbody rb;
    public Animator anim;
	// Use this for initialization
	void Start () {

        rb = GetComponent<Rigidbody>();
        rb.isKinematic = false;
	}
    void Update () {
    }
    void OnMouseDown()
    {
        rb.AddForce(-200 * Time.deltaTime, 0, 0, ForceMode.Impulse);
        StartCoroutine(dur());
        anim.enabled = false;
    }
    IEnumerator dur () {
        yield return new WaitForSeconds(5f);
        anim.enabled = true;
    }
}
