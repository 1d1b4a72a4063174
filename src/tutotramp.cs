/*
 * Runs a bouncing jump as a phase machine in FixedUpdate: touches during descent build charge,
 * rising spends it as one upward impulse while swipes add somersault torque, and high up the
 * static grouper and vriller flags tuck or twist the body. Landing on sol, or on floor while badly
 * tilted, freezes the body, and pish respawns it in the air after two seconds.
 */
using UnityEngine;
using System.Collections;

public class tutotramp : MonoBehaviour {

    private Transform mytransform;
    /// <summary>
    /// chute, the starting value, has no case in FixedUpdate, so the phase stays there until pish
    /// sets air.
    /// </summary>
    public enum trajet {chute, dessend, remonte,air};
    public trajet situation = trajet.chute;
    public Transform debout;
    public static Animator anim;
    public GameObject Rot;
    public GameObject fantome;
    public CapsuleCollider caps;
    public Rigidbody rb;
    /// <summary>
    /// Built by touches during descent, capped at 20, then spent and zeroed on the first rising
    /// step.
    /// </summary>
    public float charge =0f;
    public float relax = 0.1f;
    private float touchPosition;
    /// <summary>
    /// Static, so every instance and any other script share them; salto records that a swipe began
    /// a somersault this jump.
    /// </summary>
    public static bool vriller = false;
    public static bool grouper = false;
    public static bool salto = false;
    public GameObject vrille;
    public GameObject groupe;
    bool flip;

    private void Start()
        
    {          
        gameObject.name = "beautrampo";
        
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
    /// <summary>
    /// Axis of the latest somersault torque from Rb or Lb; it stays Vector3.zero until a swipe, so
    /// a tuck rotates nothing before then.
    /// </summary>
    Vector3 trans;
    private void FixedUpdate()
    {
        fantome.transform.position = GameObject.Find("Abdomen").GetComponent<Transform>().position;
        fantome.transform.rotation = GameObject.Find("Abdomen").GetComponent<Transform>().rotation;
        // Keeps only the yaw: euler (20, 90, 5) gives debout (0, 90, 0), an upright landing pose.
        debout.rotation = Quaternion.Euler(0, mytransform.eulerAngles.y, 0);

        #region
        switch (situation)
        {


            case trajet.dessend:
                salto = false;
                vrille.SetActive(false);
                groupe.SetActive(false);
                anim.SetBool("groupe", false);
                anim.SetBool("vrille", false);

                if (Input.touchCount > 0)
                {
                    charge = charge + 1f;
                }
                if (charge > 20 )
                {
                    charge = 20f;
                }



                // Below y 5 and tilted at most 30 degrees, a Slerp with t = 1 snaps fully to the
                // upright debout rotation.
                if (mytransform.position.y < 5f  && Vector3.Angle(transform.up, new Vector3(0, 1, 0)) <= 30)
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, debout.rotation, 1f);
                }
                if (rb.velocity.y > 0f)
                {
                    situation = trajet.remonte;
                }
                
                break;

                //-------------------------------------
            case trajet.remonte:

                
                vrille.SetActive(false);
                groupe.SetActive(false);
                anim.SetBool("groupe", false);
                anim.SetBool("vrille", false);
                anim.SetBool("pousse", true);
                // Only the first rising step pushes, since charge is zeroed after it; charge 20
                // with a 0.02 step gives an impulse of 0.8 along local up.
                rb.AddRelativeForce(Vector3.up * charge * 2 * Time.deltaTime, ForceMode.Impulse);
                charge = 0f;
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
                // Height is checked first, so above y 8 the phase becomes air even while already
                // falling.
                if (mytransform.position.y > 8f)
                {
                    situation = trajet.air;
                }
                else if (rb.velocity.y <= 0f)
                {
                    situation = trajet.dessend;
                    anim.SetBool("pousse", false);
                }
                break;

                //-------------------------------------
            case trajet.air:

                vrille.SetActive(true);
                groupe.SetActive(true);
                rb.constraints = RigidbodyConstraints.None;
                
                anim.SetBool("groupe", grouper);
                anim.SetBool("vrille", vriller);


                if (grouper)
                {
                    vriller = false;
                    mytransform.Rotate(trans * 300f*Time.deltaTime, Space.World);

                }
                // The twist spins 500 degrees per second about local up, only without a tuck and
                // only after a swipe set salto.
                if (vriller && !grouper && salto==true)
                {
                    
                    transform.Rotate(0f,500f*Time.deltaTime, 0f, Space.Self);

                }
                if (rb.velocity.y <= 0f)
                {
                    
                    if (mytransform.position.y < 6f)
                    {
                        
                        grouper = false;
                        vriller = false;
                        situation = trajet.dessend;
                        anim.SetBool("pousse", false);
                    }
                }
                break;




        }
        #endregion



    }
    private void OnCollisionEnter(Collision other)
    {
        // floor ends the jump only when the body is at least 110 degrees from world up, such as
        // head first; sol ends it at any angle.
        if (other.gameObject.CompareTag("floor")&&Vector3.Angle(transform.up, new Vector3(0,1,0)) >= 110)
        {
            caps.enabled = false;
            anim.enabled = false;
            rb.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;

            StartCoroutine(pish());
        }
        if(other.gameObject.CompareTag("sol"))
        {
            caps.enabled = false;
            anim.enabled = false;
            rb.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;

            StartCoroutine(pish());
        }
    }
    /// <summary>
    /// After two seconds, restores physics and animation and puts the body at (0, 10, -39) in air,
    /// which becomes dessend once falling below y 6.
    /// </summary>
    IEnumerator pish()
    {
        yield return new WaitForSeconds(2);
        situation = trajet.air;
        mytransform.position = new Vector3(0, 10, -39);
        situation = trajet.air;
        anim.enabled = true;
        caps.enabled = true;
        rb.constraints = RigidbodyConstraints.None;
        // The sign of the quaternion's y component picks a yaw of +90 or -90 (zero counts as +).
        transform.rotation = Quaternion.Euler(0, Mathf.Sign(transform.rotation.y)*90, 0);
    }
    void Lb()
    {
        // Torque about the negative right axis; with a 0.02 step the impulse is 2. Rb uses the
        // positive axis.
        trans = transform.right *-1;
       rb.AddTorque(trans*100*Time.deltaTime, ForceMode.Impulse);
    }

    void Rb()
    {
        trans = transform.right  ;
        rb.AddTorque(trans *100 *Time.deltaTime, ForceMode.Impulse);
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
