/*
 * Drives a gymnast on a bar through three states held in the static Situation: standing, on the
 * bar, and in the air. Each physics step, once timerfixe.goaction is set, the current state
 * chooses which linked objects are shown, sets the push strength balaise and applies any held
 * swing force to the leg body. Other scripts, such as bras, also change Situation directly. A fall
 * or landing freezes the body and, three seconds later, raises fixemanager.relod.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Fixeplayer : MonoBehaviour
{
    public static float limitepaule = 10f;
    /// <summary>
    /// Push strength for swings, rewritten every physics step by the state: 5 when standing or in
    /// the air, 10 on the bar.
    /// </summary>
    public float balaise;
    Rigidbody rb;
    public GameObject bras;
    public GameObject torse;
    public GameObject jambe;
    public static Vector3 debut;
    public enum station
    {
        Standing,
        OnBar,
        OnAir
    }
    /// <summary>
    /// Shared with other scripts: bras sets OnBar when the arm touches a bar, and lacher sets
    /// OnAir.
    /// </summary>
    public static station Situation;
    Animator anim;
    public static bool arr;
    public static bool av;
    /// <summary>
    /// Flipped by each impulse swing; while standing it picks whether bar or bav is shown.
    /// </summary>
    public static bool fouet;
    public static bool chute;
    public Transform debout;
    public GameObject bav;
    public GameObject bar;
    public GameObject la;
    public GameObject to;
    public AudioSource perso;
    public AudioSource salle;
    public AudioSource mati;
    public AudioClip[] fall;
    public AudioClip[] chahut;
    public AudioClip[] matos;
    public AudioClip foueter;
    public AudioClip land;
    public AudioClip lachebar;
    public AudioClip atrapebar;
    // Use this for initialization
    void Start()
    {

        // Both objects are looked up by name, so a "salle" object and an object named "model",
        // such as the one spawnsal creates, must exist when this runs.
        salle = GameObject.Find("salle").GetComponent<AudioSource>();
        mati = GameObject.Find("model").GetComponent<AudioSource>();
        fouet = true;
        chute = false;
        arr = false;
        av = false;
        // All swing forces act on the leg body.
        rb = jambe.GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        // The animator stays off so physics moves the body until a landing turns it on.
        anim.enabled = false;
        bar.gameObject.SetActive(true);
        bav.gameObject.SetActive(false);
        Situation = station.Standing;
    }

    void FixedUpdate()
    {
        if (timerfixe.goaction)
        {
            // While either flag holds, this runs every physics step, so a new pish coroutine
            // starts each step; the first one sets relod three seconds after the fall or landing.
            if (ragdollfixe.isdead || jamberecep.recep)
            {
                torse.GetComponent<BoxCollider>().enabled = false;
                bras.GetComponent<BoxCollider>().enabled = false;
                jambe.GetComponent<BoxCollider>().enabled = false;
                torse.GetComponent<Rigidbody>().isKinematic = true;
                bras.GetComponent<Rigidbody>().isKinematic = true;
                jambe.GetComponent<Rigidbody>().isKinematic = true;
                StartCoroutine(pish());

            }
            switch (Situation)
            {

                case station.Standing:
                    la.gameObject.SetActive(true);
                    to.gameObject.SetActive(false);
                    if (fouet == true)
                    {
                        bar.gameObject.SetActive(true);
                        bav.gameObject.SetActive(false);
                    }
                    else
                    {
                        bar.gameObject.SetActive(false);
                        bav.gameObject.SetActive(true);
                    }
                    // Standing switches to OnBar above 5 units/s along z or above height 2. OnBar
                    // only returns below 3 units/s and below height 2, so speeds between 3 and 5
                    // keep the current state.
                    if (Mathf.Abs(rb.velocity.z) > 5f || transform.position.y > 2f)
                    {
                        Situation = station.OnBar;
                    }
                    balaise = 5f;

                    break;

                case station.OnBar:
               
               
                    la.gameObject.SetActive(true);
                    to.gameObject.SetActive(true);
                    bar.gameObject.SetActive(true);
                    bav.gameObject.SetActive(true);
                    if (Mathf.Abs(rb.velocity.z) <= 3f)
                    {
                        if (transform.position.y < 2f)
                        {
                            Situation = station.Standing;
                        }
                    }
                    balaise = 10f;
                    // Held swings: Time.deltaTime is the fixed step here, so with a 0.02 s step
                    // each physics step adds 10 × 10 × 0.02 = 2 along local y, negative for av.
                    if (av == true)
                    {
                        rb.AddRelativeForce(0, -balaise * 10f * Time.deltaTime, 0, ForceMode.Force);

                    }
                    if (arr == true)
                    {
                        rb.AddRelativeForce(0, balaise * 10f * Time.deltaTime, 0, ForceMode.Force);
                    }
                    break;
                case station.OnAir:
              
                    la.gameObject.SetActive(false);
                    to.gameObject.SetActive(false);
                    bar.gameObject.SetActive(false);
                    bav.gameObject.SetActive(false);
                    // Holding D spins the body 200 degrees per second about its local z axis.
                    if (Input.GetKey(KeyCode.D))
                    {
                        transform.Rotate(0, 0, 200f * Time.deltaTime, Space.Self);
                    }
                    // On landing the animator takes over, and the bodies go kinematic so physics
                    // no longer moves them.
                    if (jamberecep.recep)
                    {
                        anim.enabled = true;
                        torse.GetComponent<Rigidbody>().isKinematic = true;
                        bras.GetComponent<Rigidbody>().isKinematic = true;
                        jambe.GetComponent<Rigidbody>().isKinematic = true;
                    }
                    balaise = 5f;
                    break;
            }
        }
        else
        {
            // Out of play, a landing still hands the body to the animator.
            if (jamberecep.recep)
            {
                anim.enabled = true;
                torse.GetComponent<Rigidbody>().isKinematic = true;
                bras.GetComponent<Rigidbody>().isKinematic = true;
                jambe.GetComponent<Rigidbody>().isKinematic = true;
            }
            bar.gameObject.SetActive(false);
            bav.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// A single impulse of balaise × 0.7 down local y, e.g. -7 on the bar or -3.5 standing;
    /// courbettearriere mirrors it upward.
    /// </summary>
    public void courbetteavant()
    {

        rb.AddRelativeForce(0, -balaise * 0.7f, 0, ForceMode.Impulse);
        fouet = !fouet;
        perso.PlayOneShot(foueter);
    }
    /// <summary>
    /// Sets the held forward swing, which FixedUpdate applies each physics step while OnBar;
    /// courbetar does the same for backward.
    /// </summary>
    public void courbeta(bool a)
    {
        av = a;
    }
    public void courbettearriere()
    {
        rb.AddRelativeForce(0, balaise * 0.7f, 0, ForceMode.Impulse);
        fouet = !fouet;
        perso.PlayOneShot(foueter);
    }
    public void courbetar(bool a)
    {
        arr = a;
    }
    /// <summary>
    /// Lowers the arm joint's break force from the 1000 set by bras.ratrappe to 10, so ordinary
    /// loads break it and the body falls free.
    /// </summary>
    public void lacher()
    {
        mati.PlayOneShot(lachebar);
        bras.GetComponent<ConfigurableJoint>().breakForce = 10f;
        Situation = station.OnAir;
    }
    public void DemiTour()
    {
        // Slerp with t = 1 returns the target, so this snaps at once to the rotation whose z Euler
        // angle is 180 degrees larger.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + 180), 1f);
    }
    IEnumerator pish()
    {
        yield return new WaitForSeconds(3f);
        fixemanager.relod = true;
    }

}
