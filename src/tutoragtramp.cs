/*
 * Drives one ragdoll limb from the tutotramp on a parent. The limb's rigidbody is kinematic only
 * while that parent is in its remonte phase, and its collider is enabled only while the parent's
 * capsule is disabled, so the limbs collide only after a fall.
 */
using UnityEngine;

public class tutoragtramp : MonoBehaviour
{

    Rigidbody rb;
    Collider col;

    // Use this for initialization
    void Start () {
        col = GetComponent<Collider>();
        rb = GetComponent<Rigidbody>();
        col.enabled = false;
        rb.isKinematic = true;
        rb.interpolation = RigidbodyInterpolation.Interpolate;
        rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
    }

    void FixedUpdate () {
        if (GetComponentInParent<tutotramp>().situation == tutotramp.trajet.remonte)
        {
            rb.isKinematic = true;
        }
        else
        {
            rb.isKinematic = false;
        }
        if (!GetComponentInParent<tutotramp>().caps.enabled)
        {
            col.enabled = true;
        }
        else
        {
            col.enabled = false;
        }
    }
}
