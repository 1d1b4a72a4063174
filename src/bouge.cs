/*
 * Moves a two-legged body from the keyboard. A and Z swing both leg bodies along local z, E
 * weakens the arm joint, D turns the body half round, Space freezes every part, and Q reloads the
 * "fixe" scene. Each press gives an impulse on top of the held force, because GetKeyDown and
 * GetKey are both true on that frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bouge : MonoBehaviour
{
    public static float limitepaule = 10f;
    public float balaise;
    Rigidbody rb;
    Rigidbody rd;
    public GameObject bras;
    public GameObject torse;
    public GameObject jambe;
    public GameObject jambeb;
    public static Vector3 debut;
    // Use this for initialization
    void Start()
    {
        // The start position is kept in a static field, readable from other scripts.
        debut = transform.position;
        rb = jambe.GetComponent<Rigidbody>();
        rd = jambeb.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            print(rb.angularVelocity.x);
            rb.AddRelativeForce(0, 0, balaise * 0.7f, ForceMode.Impulse);
            rd.AddRelativeForce(0, 0, balaise * 0.7f, ForceMode.Impulse);
        }
        if (Input.GetKey(KeyCode.A))
        {
            // The held force is scaled by frame time in Update, so the total push per second stays
            // near balaise × 100 at any frame rate.
            rb.AddRelativeForce(0, 0, balaise * 100f * Time.deltaTime, ForceMode.Force);
            rd.AddRelativeForce(0, 0, balaise * 100f * Time.deltaTime, ForceMode.Force);
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            print(rb.angularVelocity.x);
            rb.AddRelativeForce(0, 0, -balaise * 0.7f, ForceMode.Impulse);
            rd.AddRelativeForce(0, 0, -balaise * 0.7f, ForceMode.Impulse);
        }
        if (Input.GetKey(KeyCode.Z))
        {
            rb.AddRelativeForce(0, 0, -balaise * 100f * Time.deltaTime, ForceMode.Force);
            rd.AddRelativeForce(0, 0, -balaise * 100f * Time.deltaTime, ForceMode.Force);
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            SceneManager.LoadScene("fixe");
        }
        // The joint is present only after a catch adds one, so its existence is checked before its
        // break force is lowered.
        if (Input.GetKeyDown(KeyCode.E))
            if (bras.GetComponent<ConfigurableJoint>())
            {
                bras.GetComponent<ConfigurableJoint>().breakForce = 10f;
            }
        if (Input.GetKeyDown(KeyCode.D))
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + 180), 1f);
        }
        if (Input.GetKey(KeyCode.Space))
        {
            // Disabling the colliders and making all four bodies kinematic stops physics from
            // moving the parts; nothing here turns that back on.
            torse.GetComponent<BoxCollider>().enabled = false;
            bras.GetComponent<BoxCollider>().enabled = false;
            jambe.GetComponent<BoxCollider>().enabled = false;
            jambeb.GetComponent<BoxCollider>().enabled = false;
            torse.GetComponent<Rigidbody>().isKinematic = true;
            bras.GetComponent<Rigidbody>().isKinematic = true;
            jambe.GetComponent<Rigidbody>().isKinematic = true;
            jambeb.GetComponent<Rigidbody>().isKinematic = true;
        }
    }
    public void courbetteavant()
    {
        rb.AddRelativeForce(0, balaise * 0.7f, 0, ForceMode.Impulse);
    }
    public void courbeavt()
    {
        rb.AddRelativeForce(0, balaise * 10f * Time.deltaTime, 0, ForceMode.Force);
        print("test");
    }
}
