/*
 * Drives a ragdoll part's physics from the sol component found on it or a parent. The Rigidbody is
 * kinematic while the posture is wait, and the part's own collider is on only while sol's caps
 * collider is disabled. Both are re-checked every physics step.
 */
using UnityEngine;

public class ragdolfloor : MonoBehaviour
{
    Rigidbody rb;
    Collider col;
    // Use this for initialization
    void Start()
    {
        col = GetComponent<Collider>();
        rb = GetComponent<Rigidbody>();

        col.enabled = false;
        rb.isKinematic = false;
        rb.interpolation = RigidbodyInterpolation.Interpolate;
        rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
    }

    void FixedUpdate()
    {
        if (GetComponentInParent<sol>().Posture == global::sol.posture.wait)
        {
            rb.isKinematic = true;

        }
        else
        {
            rb.isKinematic = false;
        }

        if (!GetComponentInParent<sol>().caps.enabled)
        {
            col.enabled = true;
        }
        else
        {
            col.enabled = false;
        }
    }
}
