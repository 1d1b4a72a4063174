/*
 * Drives one ragdoll limb of the floor tutorial gymnast from the tutosol on a parent. Its
 * rigidbody follows physics except while the gymnast is Standing, and its collider is enabled only
 * while the parent's capsule is disabled after a fall, so the limbs take over the body.
 */
using UnityEngine;

public class ragtutosol : MonoBehaviour {
    Rigidbody rb;
    Collider col;

	// Use this for initialization
	void Start ()
    {
        col = GetComponent<Collider>();
        rb = GetComponent<Rigidbody>();
        col.enabled = false;
        rb.isKinematic = false;
        rb.interpolation = RigidbodyInterpolation.Interpolate;
        rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
    }

    void FixedUpdate () {
        if (GetComponentInParent<tutosol>().Posture == tutosol.posture.Standing)
        {
            
                
                rb.isKinematic = true;
        }
        else
        {
            
                
                rb.isKinematic = false;
        }
        if (!GetComponentInParent<tutosol>().caps.enabled)
        {
            col.enabled = true;
        }
        else
        {
            col.enabled = false;
        }
    }
}
