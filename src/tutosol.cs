/*
 * Controls the floor-exercise tutorial gymnast through three postures. In Standing, holding a
 * touch builds longueur and the derived jump power hauteur and walks the body forward, a swipe
 * starts a floor move, and static requests on impulsion launch the jump into OnAir. OnAir applies
 * tuck and twist spins scaled by the saved level. A collision picks a clean landing, a penalised
 * landing or a fall that sits in wait until pish restores Standing, with penalties going to
 * scoremanagerfloor.exe and hint flags to the "tuto" Animator.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class tutosol : MonoBehaviour {

    public GameObject tuto;


    public GameObject vrille;
    public GameObject groupe;
    
    Rigidbody rb;
    Transform myTransform;
    public SkinnedMeshRenderer corp;
    public static bool visible;
    public static bool vriller;
    public static bool grouper;
    public bool flop;

    public float longueur;
    public float hauteur;
    
   
    public CapsuleCollider caps;
    Animator anim;
    public static  bool pause;
    public static bool Tourne;
    public static bool Tourned;
    public static bool dehors;
    public bool land;
    public bool action;
    

    public enum posture
    {
        Standing,
        OnAir,
        wait
    }


    Transform debout;
    GameObject puissance;
    public posture Posture;
    public Vector3 trans;
    public Vector3 transsa;
    
    public float lvl;
    
    public AudioSource perso;
   
    public AudioClip fall;
    // Use this for initialization
    void Start ()
    {
        tuto = GameObject.Find("tuto");
        // lvl grows by 1/20 per saved level, so level 10 gives 1.5 and no saved level gives 1; it
        // scales the jump impulses and air spin rates.
        lvl = 1f + PlayerPrefs.GetFloat("level") / 20f;
        puissance = GameObject.Find("puissance");
        corp = GetComponentInChildren<SkinnedMeshRenderer>();
        flop = false;
        anim = GetComponentInChildren<Animator>();
        caps = GetComponent<CapsuleCollider>();
        rb = GetComponent<Rigidbody>();
        myTransform = GetComponent<Transform>();
        Posture = posture.Standing;
        debout = GameObject.Find("debout").transform;
        action = true;

        vrille = GameObject.Find("vriller");
        groupe = GameObject.Find("grouper");
        land = false;
    }

    void FixedUpdate ()
    {
        
        // hauteur is held at 2 once charged, so a full charge fills the power bar.
        puissance.GetComponent<Image>().fillAmount = hauteur/2;
        switch (Posture)
        {
            // wait keeps the body still after a fall, with run-up and spin flags cleared, until
            // pish ends it.
            case posture.wait:
                
                
                vrille.gameObject.SetActive(false);
                groupe.gameObject.SetActive(false);
                grouper = false;
                vriller = false;
                longueur = 0;
                hauteur = 0;
                
                break;
            case posture.Standing:
              
                vrille.gameObject.SetActive(false);
                groupe.gameObject.SetActive(false);
                grouper = false;
                vriller = false;
                // Entering Standing stops pending coroutines, including the endless blinking from
                // clignote, and corp.enabled then makes the body visible again.
                StopAllCoroutines();
                
                corp.enabled = true;
                debout.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
                // Slerp with t = 1 snaps the body to a yaw-only upright pose, and freezing
                // rotation keeps it from tipping while running.
                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, debout.rotation, 1f);

                rb.constraints = RigidbodyConstraints.FreezeRotation;

                // While a turn button is held the body only spins at 100° per second; the break
                // skips jumps, moves and run-up for that step.
                if (Tourne)
                {
                    transform.Rotate(0, -100 * Time.deltaTime, 0);
                    break;
                }
                if (Tourned)
                {
                    transform.Rotate(0, 100 * Time.deltaTime, 0);
                    break;
                }

                // Each impulsion request is cleared by the method it triggers, so one request
                // fires once.
                if (impulsion.impulse)
                {
                    imp();
                }
                if (impulsion.flip )
                {
                    tourne();
                }
                if (impulsion.impflip)
                {
                    impfli();
                }
                if (impulsion.impulsea)
                {
                    impa();
                }
                if (impulsion.pouspousflip)
                {
                    alonge();
                }

                // action limits each run-up to one floor move: a swipe clears it, and a jump, or a
                // respawn after touching "sol", sets it again.
                if (action && longueur>0.5f)
                {
                    tuto.GetComponent<Animator>().SetBool("acompris", true);
                    tuto.GetComponent<Animator>().SetBool("ausol", false);
                    if (swipemobil.Instance.IsSwiping(SwipeDirection.right))
                    {
                        Sdm();
                        action = false;
                        tuto.GetComponent<Animator>().SetBool("acompris", false);
                    }
                    else if (swipemobil.Instance.IsSwiping(SwipeDirection.left))
                    {
                        Rf();
                        action = false;
                        tuto.GetComponent<Animator>().SetBool("acompris", false);
                    }
                    else if (swipemobil.Instance.IsSwiping(SwipeDirection.up))
                    {
                        Sa();
                        action = false;
                        tuto.GetComponent<Animator>().SetBool("acompris", false);
                    }
                }
                
                if (Input.touchCount > 0)
                {
                    // Example: 10 touching steps give longueur 1.0 and hauteur 0.2. hauteur
                    // follows longueur/5 until it reaches 2 and is then held there, while the
                    // forward speed longueur*0.5 keeps growing.
                    longueur += 0.1f;
                    anim.SetBool("walk", true);
                    myTransform.Translate(0, 0, longueur * 0.5f * Time.deltaTime);

                    if (hauteur < 2f )
                    {
                        hauteur = longueur/5;

                    }
                    else
                    {
                        hauteur = 2;
                    }



                }
                else
                {

                    if(action)
                    {
                        // Without a touch, power decays by 0.02 per step and longueur is rebuilt
                        // from it, so a run-up released at the cap drains in about 100 steps. Once
                        // a move has cleared action, power is kept for the jump.
                        if (hauteur > 0)
                        {
                            hauteur -= 0.02f;
                            longueur = hauteur * 5;

                        }
                    }
                    anim.SetBool("walk", false);
                }

                break;

            case posture.OnAir:
                land = false;
                vrille.gameObject.SetActive(true);
                groupe.gameObject.SetActive(true);
                debout.position = myTransform.position;
                anim.SetBool("groupe", grouper);
                anim.SetBool("vrille", vriller);

                rb.constraints = RigidbodyConstraints.None;

                if (grouper)
                {
                    vriller = false;
                    // The tuck spins at 250° per second times lvl about trans, which the last Sdm,
                    // Sa or tourne set; a twist needs the tuck released.
                    myTransform.Rotate(trans*250*lvl * Time.deltaTime, Space.World);
                }
                if (vriller && !grouper)
                {
                    transform.Rotate(0f, 450*lvl * Time.deltaTime, 0, Space.Self);
                }
                
                break;

        }
    }
    void OnCollisionEnter(Collision other)
    {
        // Every collision restarts the Landing animation, whatever its tag or the posture.
        anim.Play("Landing");
        if (other.gameObject.CompareTag("floor") && Posture == posture.OnAir)
        {

            tuto.GetComponent<Animator>().SetBool("ausol", true);
            flop = false;
            // Tilt from upright decides the landing. Under 20° is clean, over 20° up to 45° costs
            // 20 execution points, and over 45° is a fall costing 25 that hands the body to the
            // ragdoll and waits in wait.
            if (Vector3.Angle(myTransform.up, new Vector3(0, 1, 0)) < 20)
            {
                Posture = posture.Standing;

                land = true;
            }
            if (Vector3.Angle(myTransform.up, new Vector3(0, 1, 0)) > 20 && Vector3.Angle(myTransform.up, new Vector3(0, 1, 0)) <= 45)
            {
                land = true;
                scoremanagerfloor.exe -= 20;
                Posture = posture.Standing;

            }
            else if (Vector3.Angle(myTransform.up, new Vector3(0, 1, 0)) > 45)
            {
                perso.PlayOneShot(fall);
                caps.enabled = false;
                scoremanagerfloor.exe -= 25;
                rb.constraints = RigidbodyConstraints.FreezeAll;
                longueur = 0;

                anim.enabled = false;

                StartCoroutine(pish());

                Posture = posture.wait;
            }

        }
        // Touching "sol" is a fall costing 40 in any posture. dehors makes pish move the body to
        // "spawner", and clignote blinks it until Standing stops the blinking.
        if (other.gameObject.CompareTag("sol"))
        {
            tuto.GetComponent<Animator>().SetBool("ausol", true);
            scoremanagerfloor.exe -= 40;
            caps.enabled = false;
            longueur = 0;
            dehors = true;
            perso.PlayOneShot(fall);


            anim.enabled = false;

            rb.constraints = RigidbodyConstraints.FreezeAll;

            StartCoroutine(pish());
            StartCoroutine(clignote());
            Posture = posture.wait;

        }
    }
    IEnumerator clignote()
    {
        // After 1.5 seconds, the shared static visible is toggled every 0.2 seconds; the loop
        // never ends by itself.
        yield return new WaitForSeconds(1.5f);
        while (true)
        {
            corp.enabled = visible;
            yield return new WaitForSeconds(0.2f);
            visible = !visible;
        }
    }
    IEnumerator pish()
    {
        land = false;
        // After 3 seconds the body returns to Standing where it fell, or at "spawner" if it
        // touched "sol"; only that case restores action.
        yield return new WaitForSeconds(3f);
        anim.enabled = true;
        caps.enabled = true;

        Posture = posture.Standing;
        if (dehors)
        {
            myTransform.position = GameObject.Find("spawner").transform.position;
            action = true;
            dehors = false;
        }

    }
    
    public void Sdm()
    {

        anim.Play("saut_de_main");
        trans = myTransform.right;
        transsa = myTransform.up;
        // The forward impulse is 300 + 150*hauteur times the fixed step, so full power 2 gives 600
        // times the step. Sdm and Sa also store the tuck axis trans for the coming jump.
        rb.AddForce(myTransform.forward * (300 + (150 * hauteur))*Time.deltaTime, ForceMode.Impulse);
    }
    public void Rf()
    {
        rb.AddForce(myTransform.forward * (300 + (150 * hauteur)) * Time.deltaTime, ForceMode.Impulse);
        anim.Play("rondade_flip");
        
    }
    public void Sa()
    {
        
        anim.Play("PreAp");
        trans = myTransform.right;
        transsa = myTransform.up;
        rb.AddForce(myTransform.forward * (150 + (75 * hauteur))*Time.deltaTime, ForceMode.Impulse);
    }
    void tourne()
    {
        // Turns the body 180° and sets the tuck axis to the turned body's -right.
        myTransform.Rotate(0, 180, 0);
        impulsion.flip = false;
        trans = -myTransform.right;
        transsa = myTransform.up;


    }
    void alonge()
    {
        rb.AddForce(-myTransform.forward * (150 + (75 * hauteur)) * Time.deltaTime, ForceMode.Impulse);
        impulsion.pouspousflip = false;
    }
    void imp()
    {
        rb.constraints = RigidbodyConstraints.None;
        // The jump impulse is 150*hauteur*lvl times the fixed step: with hauteur 2, lvl 1 and a
        // 0.02 step it is 6, and it is zero with no run-up. The run-up is then cleared and action
        // re-armed.
        rb.AddForce(myTransform.up * 150 * hauteur * lvl * Time.deltaTime, ForceMode.Impulse);
        rb.AddTorque(myTransform.right * 150 * hauteur* lvl * Time.deltaTime, ForceMode.Impulse);
        longueur = 0;
        hauteur = 0;
        impulsion.impulse = false;
        
        Posture = posture.OnAir;
        action = true;

    }

    void impa()
    {
        rb.constraints = RigidbodyConstraints.None;
        rb.AddForce(myTransform.up * 200 * hauteur * lvl * Time.deltaTime, ForceMode.Impulse);
        rb.AddTorque(myTransform.right * 150 * hauteur* lvl * Time.deltaTime, ForceMode.Impulse);
        longueur = 0;
        hauteur = 0;
        impulsion.impulsea = false;
        
        Posture = posture.OnAir;
        action = true;

    }
    void impfli()
    {
        rb.constraints = RigidbodyConstraints.None;
        flop = true;
        rb.AddForce(myTransform.up * 200 * hauteur * lvl * Time.deltaTime, ForceMode.Impulse);
        // impfli lifts like impa but spins backward about -right and marks flop.
        rb.AddTorque(-myTransform.right * 150 * hauteur* lvl * Time.deltaTime, ForceMode.Impulse);
        longueur = 0;
        hauteur = 0;
        impulsion.impflip = false;
        
        Posture = posture.OnAir;
        action = true;
    }
    public void tourner(bool tr)
    {
        longueur = 0;
        hauteur = 0;
        // Turning clears the run-up, so any power built before the turn is lost; pause and the
        // turn flag follow the button state.
        pause = tr;
        Tourne = tr;
    }
    
    public void tournerd(bool tr)
    {
        longueur = 0;
        hauteur = 0;
        pause = tr;
        Tourned = tr;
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
