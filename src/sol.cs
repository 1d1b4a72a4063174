/*
 * Drives a gymnast character through a three-state posture machine (Standing, OnAir, wait) that
 * runs in FixedUpdate, but only while timer.goaction is set. While standing, holding a touch
 * builds run length and jump height. Swipes or static flags set by other scripts (impulsion,
 * swipemobil) then apply impulse forces and switch the posture to OnAir. In the air, the tuck and
 * twist toggles set by the button handlers rotate the body. On contact, the landing angle decides
 * between standing, a score penalty, or a fall that a 3-second coroutine recovers from. The static
 * fields are state shared with UI buttons and other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class sol : MonoBehaviour
{
    public GameObject vrille;
    public GameObject groupe;
    Rigidbody rb;
    Transform myTransform;
    public SkinnedMeshRenderer corp;
    public static bool vriller;
    public static bool grouper;

    public bool flop;
    public bool fliper;
    public bool salte;
    public bool saudemainte;
    public float longueur;
    public float hauteur;
    public CapsuleCollider caps;
    Animator anim;
    public static bool pause;
    public static bool Tourne;
    public static bool Tourned;
    public static bool dehors;
    public static bool visible = false;
    public bool land;
    public bool action;
    Transform debout;
    GameObject puissance;
    public enum posture
    {
        Standing,
        OnAir,
        wait
    }
    public posture Posture;
    public Vector3 trans;
    public Vector3 transsa;
    public float lvl;
    public AudioSource perso;
    public AudioSource salle;
    public AudioSource mati;
    public AudioClip[] fall;
    public AudioClip[] chahut;
    public AudioClip[] matos;

    void Start()
    {
        salle = GameObject.Find("salle").GetComponent<AudioSource>();
        mati = GameObject.Find("model").GetComponent<AudioSource>();
            // A stored level of 10 gives lvl 1.5, which scales launch forces and in-air rotation
            // speeds. A missing key reads as 0, so lvl is 1.
            lvl = 1+(PlayerPrefs.GetFloat("level")/20f);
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
    void FixedUpdate()
    {
        if (timer.goaction)
        {
            // hauteur is held in the 0..2 range by the touch logic below, so the fill runs from 0
            // to 1.
            puissance.gameObject.GetComponent<Image>().fillAmount = hauteur/2;
            switch (Posture)
            {
                // The posture during fall recovery: it drops tuck/twist state and any built-up run
                // until pish sets Standing again.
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
                // This runs on every standing step, so it ends the clignote blinking loop once the
                // character is back on its feet, and corp.enabled restores visibility.
                StopAllCoroutines();
                corp.enabled = true;
                // The rotation keeps only the current yaw, and Slerp with t = 1 snaps straight to
                // it, so the body is upright every standing step.
                debout.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, debout.rotation, 1f);
                rb.constraints = RigidbodyConstraints.FreezeRotation;

                // While a turn button is held, no launches, swipes or running are handled. The
                // body turns at 100 degrees per second.
                if (Tourne)
                {
                    transform.Rotate(0, -100 * Time.deltaTime, 0);
                }
                else if (Tourned)
                {
                    transform.Rotate(0, 100 * Time.deltaTime, 0);
                }
                else
                {
                    // Each handler clears its own impulsion flag, so a flag set elsewhere fires
                    // only once.
                    if (impulsion.impulse)
                    {
                        imp();
                    }
                    if (impulsion.flip)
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
                    // action is cleared once a swipe element is chosen and set back only by imp,
                    // impa or impfli, so one element is allowed per take-off. It also needs
                    // longueur above 0.5, which is more than five steps of touch.
                    if (action)
                    {
                        if (longueur > 0.5f)
                        {
                            if (swipemobil.Instance.IsSwiping(SwipeDirection.right))
                            {
                                Sdm();
                                // orgi rises only when the element differs from the one chosen
                                // last. The three flags persist across jumps, so two right swipes
                                // on successive runs count once.
                                if (saudemainte == false)
                                {
                                    scoremanagerfloor.orgi++;
                                }
                                action = false;
                                saudemainte = true;
                                fliper = false;
                                salte = false;
                            }
                            else if (swipemobil.Instance.IsSwiping(SwipeDirection.left))
                            {
                                Rf();
                                if (fliper == false)
                                {
                                    scoremanagerfloor.orgi++;
                                }
                                action = false;
                                saudemainte = false;
                                fliper = true;
                                salte = false;
                            }
                            else if (swipemobil.Instance.IsSwiping(SwipeDirection.up))
                            {
                                Sa();
                                if (salte == false)
                                {
                                    scoremanagerfloor.orgi++;
                                }
                                action = false;
                                saudemainte = false;
                                fliper = false;
                                salte = true;
                            }
                        }
                    }
                    // Each step with a touch adds 0.1 to longueur, and forward speed is longueur *
                    // 0.5 per second. After 50 steps longueur is 5, so hauteur is 1; it holds at 2
                    // once it reaches 2.
                    if(Input.touchCount > 0)
                    {
                        longueur += 0.1f;
                        anim.SetBool("walk", true);
                        myTransform.Translate(0, 0, longueur * 0.5f * Time.deltaTime);
                        if(hauteur < 2)
                        {
                            hauteur = longueur / 5;
                        }
                        else
                        {
                            hauteur = 2;
                        }
                    }
                    else
                    {
                        // On release the height drains 0.02 per step, and longueur is kept at five
                        // times hauteur, so a full bar empties in 100 steps. No draining happens
                        // after a swipe element has been chosen.
                        if (action)
                        {
                            if (hauteur > 0)
                            {
                                hauteur -= 0.02f;
                                longueur = hauteur * 5;
                            }
                        }
                       
                       
                        anim.SetBool("walk", false);
                    }
                    
                }
                break;
                // In the air all rotation is free. Tuck wins over twist and clears it; tuck spins
                // around the world axis stored in trans at 250 * lvl degrees per second.
                case posture.OnAir:
                    land = false;
                    vrille.gameObject.SetActive(true);
                    groupe.gameObject.SetActive(true);

                    // Keeps the upright reference at the body so the standing snap starts from the
                    // landing spot.
                    debout.position = myTransform.position;
                    anim.SetBool("groupe", grouper);

                    anim.SetBool("vrille", vriller);

                    rb.constraints = RigidbodyConstraints.None; 
                    if (grouper)
                    {
                        vriller = false;
                    myTransform.Rotate((trans*(250f*lvl))* Time.deltaTime, Space.World);
                    }
                    // A twist spins around the body's own up axis at 450 * lvl degrees per second.
                    if (vriller&&!grouper)
                    {
                    
                        transform.Rotate(0, 450 * (lvl) *Time.deltaTime, 0, Space.Self);
                    

                    }
                    
                    break;
                
            }  
        }
        else
        {
            // Outside the action phase the body is fully frozen, and the animator is reset to its
            // default clip.
            vrille.gameObject.SetActive(false);
            groupe.gameObject.SetActive(false);
            anim.enabled = true;
            anim.SetBool("walk", false);
            anim.Play("Default_Take");
            grouper = false;
            vriller = false;
           rb.constraints = RigidbodyConstraints.FreezeAll;
        }
    }
    private void OnCollisionEnter(Collision other)
    {
        // Plays on every collision, whatever the tag or posture.
        anim.Play("Landing");
        // The tilt of the body's up axis from world up grades a floor landing: under 20 degrees is
        // clean, 20 to 45 costs 20 points, and over 45 is a fall costing 75. For example, a
        // landing tilted 30 degrees still stands but loses 20.
        if (other.gameObject.CompareTag("floor") && Posture == posture.OnAir)
        {
            flop = false;
            if (Vector3.Angle(myTransform.up, new Vector3(0, 1, 0))<20)
            {
                Posture = posture.Standing;
                land = true;
                // Random.Range with int bounds excludes the max, so this picks from entries 0 to
                // 5, and the fall sounds use 7 to 12. The chahut array therefore needs at least 13
                // clips.
                salle.PlayOneShot(chahut[Random.Range(0, 6)]);
                
            }
            if (Vector3.Angle(myTransform.up, new Vector3(0, 1, 0)) > 20 && Vector3.Angle(myTransform.up, new Vector3(0, 1, 0)) <= 45)
            {
                land = true;
                scoremanagerfloor.exe -= 20;
                Posture = posture.Standing;
            }
            else if(Vector3.Angle(myTransform.up, new Vector3(0, 1, 0)) > 45)
            {
                PlayerPrefs.SetInt("chute", PlayerPrefs.GetInt("chute") + 1);
                perso.PlayOneShot(fall[Random.Range(0,fall.Length)]);
                mati.PlayOneShot(matos[Random.Range(0, matos.Length)]);
                salle.PlayOneShot(chahut[Random.Range(7, 13)]);
                caps.enabled = false;
                scoremanagerfloor.exe -= 75;
                rb.constraints = RigidbodyConstraints.FreezeAll;
                longueur = 0;
                anim.enabled = false;
                
                // pish undoes the freeze, the disabled collider and the disabled animator after 3
                // seconds.
                StartCoroutine(pish());
                Posture = posture.wait;
            }
        }
        // Touching "sol" counts as leaving the area in any posture. dehors makes pish move the
        // body back to the spawner.
        if (other.gameObject.CompareTag("sol"))
        {
            
            scoremanagerfloor.exe -= 40;
            PlayerPrefs.SetInt("chute", PlayerPrefs.GetInt("chute") + 1);
            caps.enabled = false;
            longueur = 0;
            dehors = true;
            perso.PlayOneShot(fall[Random.Range(0,fall.Length)]);
            salle.PlayOneShot(chahut[Random.Range(7, 13)]);
            
            anim.enabled = false;
            rb.constraints = RigidbodyConstraints.FreezeAll;

            StartCoroutine(pish());
            StartCoroutine(clignote());
            

            Posture = posture.wait;
        }
    }
    /// <summary>
    /// After 1.5 seconds this shows and hides the mesh every 0.2 seconds with no end of its own.
    /// Only the StopAllCoroutines call in the Standing posture stops it.
    /// </summary>
    IEnumerator clignote()
    {
        yield return new WaitForSeconds(1.5f);
        while (true)
        {
            corp.enabled = visible;
            yield return new WaitForSeconds(0.2f);
            visible = !visible;
        }
    }
    /// <summary>
    /// Running this in the wait posture lets FixedUpdate keep the body still for the 3 seconds
    /// before Standing resumes.
    /// </summary>
    IEnumerator pish()
    {
        land = false;
        yield return new WaitForSeconds(3);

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
    /// <summary>
    /// A forward impulse of 300 + 150 * hauteur, scaled by the step time. With full height and a
    /// 0.02 s step, that is 600 * 0.02 = 12. trans stores the side axis that a later tuck spins
    /// around.
    /// </summary>
    public void Sdm()
    {
        anim.Play("saut_de_main");
        trans = myTransform.right;
        transsa = myTransform.up;
        rb.AddForce(myTransform.forward * (300+(150*hauteur)) * Time.deltaTime, ForceMode.Impulse);
        
    }
    /// <summary>
    /// The same push as Sdm, but trans keeps its earlier value.
    /// </summary>
    public void Rf()
    {
        rb.AddForce(myTransform.forward * (300+(150*hauteur)) * Time.deltaTime, ForceMode.Impulse);
        anim.Play("rondade_flip");
    }
    /// <summary>
    /// Half the forward push of Sdm.
    /// </summary>
    public void Sa()
    {
        anim.Play("PreAp");
        trans = myTransform.right;
        transsa = myTransform.up;
        rb.AddForce(myTransform.forward * (150 + (75 * hauteur)) * Time.deltaTime,ForceMode.Impulse);
    }

    /// <summary>
    /// After a half turn the tuck axis is negated, so tuck rotation keeps its direction relative to
    /// the new facing.
    /// </summary>
    void tourne()
    {
        myTransform.Rotate(0f, 180f,0f);
        impulsion.flip = false;
        trans = -myTransform.right;
        transsa = myTransform.up;
    }
    /// <summary>
    /// A backward impulse using the Sa formula.
    /// </summary>
    void alonge()
    {
        rb.AddForce(-myTransform.forward * (150 + (75 * hauteur)) * Time.deltaTime, ForceMode.Impulse);
        impulsion.pouspousflip = false;
    }
    /// <summary>
    /// Launches with an upward force of 150 * hauteur * lvl plus forward-tipping torque. Full
    /// height with lvl 1.5 gives 450 times the step time. It then clears the build-up, goes
    /// airborne and re-allows a swipe element.
    /// </summary>
    void imp()
    {
        rb.constraints = RigidbodyConstraints.None;
            rb.AddForce(myTransform.up * (150*hauteur)* lvl * Time.deltaTime, ForceMode.Impulse);
        rb.AddTorque(myTransform.right * (150*hauteur)* lvl * Time.deltaTime, ForceMode.Impulse);
        longueur = 0;
        hauteur = 0;
        impulsion.impulse = false;
        Posture = posture.OnAir;
        action = true;
    }
    /// <summary>
    /// Like imp, but with an upward factor of 200.
    /// </summary>
    void impa()
    {
        rb.constraints = RigidbodyConstraints.None;
        rb.AddForce(myTransform.up * (200 *hauteur) * lvl * Time.deltaTime, ForceMode.Impulse);
        rb.AddTorque(myTransform.right * (150 * hauteur) * lvl * Time.deltaTime, ForceMode.Impulse);
        longueur = 0;
        hauteur = 0;
        impulsion.impulsea = false;
        Posture = posture.OnAir;
        action = true;
    }
    /// <summary>
    /// Like impa, with the torque reversed for a backward rotation and flop set until the next
    /// floor contact.
    /// </summary>
    void impfli()
    {
        rb.constraints = RigidbodyConstraints.None;
        flop = true;
        rb.AddForce(myTransform.up * (200 * hauteur) * lvl * Time.deltaTime, ForceMode.Impulse);
        rb.AddTorque(-myTransform.right * (150 * hauteur) * lvl * Time.deltaTime, ForceMode.Impulse);
        longueur = 0;
        hauteur = 0;
        impulsion.impflip = false;
        Posture = posture.OnAir;
        action = true;
    }


    // boutons////
    public void tourner(bool tr)
    {
        longueur = 0;
        hauteur = 0;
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
    /// <summary>
    /// Tuck and twist are read only in the OnAir posture and are cleared whenever the character is
    /// standing.
    /// </summary>
    public void grou(bool gr)
    {
        grouper = gr;
    }
    public void vri(bool vr)
    {
        vriller = vr;
    }
}
