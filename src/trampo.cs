/*
 * Controls the trampoline gymnast as a state machine on situation. In dessend, touches build a
 * charge and a nearly upright low body is snapped to its yaw. A rising velocity switches to
 * remonte, where the charge becomes one upward impulse and swipes add flip torque, and above 8
 * units the air state enables tuck and twist. Touching the tagged floor far from upright, or
 * touching "sol", counts as a fall that cuts execution points, hands the body to the ragdoll and
 * respawns it through pish; nothing moves until timertrampo.goaction is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class trampo : MonoBehaviour {

    Transform mytransform;
    public trajet situation;
    public Transform debout;
    public static Animator anim;
    public GameObject Rot;
    public GameObject fantome;
    public CapsuleCollider caps;
    public Rigidbody rb;

    public float charge;
    public float relax;
    float touchPosition;
    

    public static bool vriller;
    public static bool grouper;
    public static bool salto;
    public GameObject vrille;
    public GameObject groupe;
    bool flip;
    Vector3 trans;

    public AudioSource perso;
    public AudioSource salle;
    public AudioSource mati;
    public AudioClip[] fall;
    public AudioClip[] chahut;
    public AudioClip[] matos;
    public AudioClip rebondi;
   

    public enum trajet
    {
        chute,
        dessend,
        remonte,
        air
    }
    // Use this for initialization
    void Start ()
    {
        salle = GameObject.Find("salle").GetComponent<AudioSource>();
        mati = GameObject.Find("model").GetComponent<AudioSource>();
        name = "beautrampo";
        anim = GetComponentInChildren<Animator>();
        mytransform = GetComponent<Transform>();
        caps = GetComponent<CapsuleCollider>();
        debout = GameObject.Find("debout").transform;
        fantome = GameObject.Find("fantome");
        rb = GetComponent<Rigidbody>();
        vrille = GameObject.Find("vriller");
        groupe = GameObject.Find("grouper");
        salto = false;
    }
	
	void FixedUpdate ()
    {
        // fantome copies the Abdomen bone's pose every physics step, including before play starts.
        fantome.transform.position = GameObject.Find("Abdomen").GetComponent<Transform>().position;
        fantome.transform.rotation = GameObject.Find("Abdomen").GetComponent<Transform>().rotation;
        if (timertrampo.goaction)
        {
            debout.rotation = Quaternion.Euler(0, mytransform.eulerAngles.y, 0);

            switch (situation)
            {
                case trajet.dessend:
                    
                    salto = false;
                    
                    vrille.gameObject.SetActive(false);
                    groupe.gameObject.SetActive(false);
                    anim.SetBool("groupe", false);
                    anim.SetBool("vrille", false);
                    
                    
                    // charge grows by 1 per physics step while any finger touches and is capped at
                    // 20, so holding for 20 steps gives full power.
                    if (Input.touchCount > 0)
                    {
                        charge++;
                        
                    }
                    if (charge > 20f)
                    {
                        charge = 20f;
                    }

                    // The snap uses Slerp with t = 1, so a body below 5 units and within 30° of
                    // vertical is set upright at once.
                    if (mytransform.position.y <5f&&Vector3.Angle(transform.up, new Vector3(0, 1, 0)) <= 30)
                    {

                        transform.rotation = Quaternion.Slerp(transform.rotation, debout.rotation, 1f);

                    }

                    if (rb.velocity.y>0)
                    {
                        mati.PlayOneShot(rebondi);
                        situation = trajet.remonte;
                        
                    }
                    break;

                case trajet.remonte:

                    vrille.gameObject.SetActive(false);
                    groupe.gameObject.SetActive(false);
                    anim.SetBool("groupe", false);
                    anim.SetBool("vrille", false);
                    anim.SetBool("pousse", true);
                    // Time.deltaTime inside FixedUpdate is the fixed step, so with charge 20 and a
                    // 0.02 step the impulse is 0.8. charge is then zeroed, so later remonte steps
                    // add nothing.
                    rb.AddRelativeForce(Vector3.up * charge * 2f * Time.deltaTime, ForceMode.Impulse);
                    charge = 0f;

                    // Each swipe stores the tuck axis in trans and sets salto, which the air state
                    // requires before a twist can spin.
                    if (swipemobil.Instance.IsSwiping(SwipeDirection.right))
                    {
                        Rb();
                        salto = true;
                        
                    }
                    if (swipemobil.Instance.IsSwiping(SwipeDirection.left))
                    {
                        Lb();
                        salto = true;
                    }
                    // Above 8 units the jump counts as airborne; a rebound that peaks lower
                    // returns to dessend once it stops rising.
                    if (mytransform.position.y > 8.0f)
                    {
                        
                        situation = trajet.air;
                    }
                    else
                    {
                        if (rb.velocity.y <= 0)
                        {
                            
                            situation = trajet.dessend;
                            anim.SetBool("pousse", false);
                        }
                        

                    }
                    break;

                case trajet.air:
                    vrille.gameObject.SetActive(true);
                    groupe.gameObject.SetActive(true);
                    rb.constraints = RigidbodyConstraints.None;
                    anim.SetBool("groupe", grouper);
                    anim.SetBool("vrille", vriller);
                    if (grouper)
                    {
                        vriller = false;
                        // Tucking rotates about the stored swipe axis at 300° per second and
                        // cancels any twist.
                        mytransform.Rotate(trans * 300 * Time.deltaTime, Space.World);
                    }
                    if (vriller&&!grouper&&salto)
                    {
                        transform.Rotate(0f, 500* Time.deltaTime, 0, Space.Self);
                    }
                    // The air state ends only after the peak and below 6 units, clearing tuck and
                    // twist before the next contact with the mat.
                    if (rb.velocity.y <= 0 )
                    {
                        if (mytransform.position.y < 6.0f)
                        {
                            grouper = false;
                            vriller = false;
                            situation = trajet.dessend;
                            anim.SetBool("pousse", false);
                        }
                        

                    }
                    break;

            }
        }
        else
        {
            rb.constraints = RigidbodyConstraints.FreezeRotation;
            grouper = false;
            vriller = false;
            vrille.gameObject.SetActive(false);
            groupe.gameObject.SetActive(false);
            
        }

	}
    void OnCollisionEnter(Collision other)
    {
        
        // More than 110° from upright at contact costs 50 execution points, while touching "sol"
        // costs 100.
        if(other.gameObject.CompareTag("floor")&&Vector3.Angle(transform.up, new Vector3(0, 1, 0)) >= 110)
        {
            scoremanagertramp.exe -= 50;
            // With the capsule and animator off, the limb scripts enable their colliders and
            // physics, so the body falls as a ragdoll while the root is frozen.
            caps.enabled = false;
            anim.enabled = false;
            perso.PlayOneShot(fall[Random.Range(0, fall.Length)]);
            mati.PlayOneShot(matos[Random.Range(0, matos.Length)]);
            // Random.Range with ints excludes the upper bound, so clips 7 to 11 are picked and
            // chahut needs at least 12 entries.
            salle.PlayOneShot(chahut[Random.Range(7, 12)]);
            rb.constraints = RigidbodyConstraints.FreezeAll;
            StartCoroutine(pish());
        }
        if (other.gameObject.CompareTag("sol"))
        {
            scoremanagertramp.exe -= 100;
            caps.enabled = false;
            anim.enabled = false;
            perso.PlayOneShot(fall[Random.Range(0, fall.Length)]);
            mati.PlayOneShot(matos[Random.Range(0, matos.Length)]);
            salle.PlayOneShot(chahut[Random.Range(7, 12)]);


            rb.constraints = RigidbodyConstraints.FreezeAll;
            StartCoroutine(pish());
        }
    }
    IEnumerator pish()
    {
        GameObject.Find("calculnote").GetComponent<notetrampoline>().bonus = 0;
        yield return new WaitForSeconds(2f);
        situation = trajet.air;
        mytransform.position = new Vector3(0f, 10f, -39f);
        situation = trajet.air;
        anim.enabled = true;
        caps.enabled = true;
        rb.constraints = RigidbodyConstraints.None;
        // The respawn starts in the air state 10 units up and faces yaw +90° or -90° by the sign
        // of the rotation quaternion's y component.
        transform.rotation = Quaternion.Euler(0, Mathf.Sign(transform.rotation.y)*90, 0);
        
    }

    void Lb()
    {
        trans = -transform.right;
        // Torque is 100 times the fixed step about the stored axis; Lb uses the opposite axis to
        // Rb, so left and right swipes flip in opposite directions.
        rb.AddTorque(trans* 100* Time.deltaTime, ForceMode.Impulse);
    }
    void Rb()
    {
        trans = transform.right;
        rb.AddTorque(trans* 100 * Time.deltaTime, ForceMode.Impulse);
    }
    public void grou(bool gr)
    {
        grouper = gr;
    }
    public void vri(bool vr)
    {
        vriller = vr;
    }
}
