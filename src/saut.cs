using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class saut : MonoBehaviour
{
    public GameObject vrille;
    public GameObject groupe;
    public GameObject course;
    public float speed;
    //saut ou on est
    public action Action;
    //Component animateur
    Animator anim;
    Transform mytransform;
    CapsuleCollider caps;
    Rigidbody rb;
    Transform debout;

    float touchPosition;
    public static bool grouper;
    public static bool courir;
    public static bool vriller;
    public static bool fini;
    public static bool touchtable;
    GameObject panelscore;
    GameObject puissance;
    GameObject puissancefond;
    public float lvl;

    public enum action
    {
        course,
        preapel,
        premier,
        second,
        reception,
        chute
    }

    //départ préparation au saut
    void Start()
    {
        

    salle = GameObject.Find("salle").GetComponent<AudioSource>();
        mati = GameObject.Find("model").GetComponent<AudioSource>();
        lvl = 1 + PlayerPrefs.GetFloat("level") / 20;
        anim = GetComponentInChildren<Animator>();
        mytransform = GetComponent<Transform>();
        caps = GetComponent<CapsuleCollider>();
        debout = GameObject.Find("debout").transform;
        rb = GetComponent<Rigidbody>();
        Action = action.course;
        fini = false;
        touchtable = false;
        courir = false;
        panelscore = GameObject.Find("Panelscore");
        puissance = GameObject.Find("puissance");
        puissancefond = GameObject.Find("puissancefond");
        vrille = GameObject.Find("vriller");
        groupe = GameObject.Find("grouper");
        course = GameObject.Find("course");
    }

    //fin préparation au saut commencer saut
    void FixedUpdate()
    {
        debout.rotation = Quaternion.Euler(0, mytransform.eulerAngles.y, 0);
        // phase saut
        switch (Action)
        {
            //départ : atteindre le tremplin et appliquer angle d'appel on est dans course
            case action.course:
                //changement de bouttons on démarre
                course.gameObject.SetActive(true);
                vrille.gameObject.SetActive(false);
                groupe.gameObject.SetActive(false);
                puissancefond.SetActive(true);
                // puissance score
                puissance.GetComponent<Image>().fillAmount = speed / 1000;
                // déplacement vitesse démarre on accélère
                rb.velocity = new Vector3(0, rb.velocity.y, speed * Time.deltaTime);
                //animation en fonction de la vitesse plus rapide plus dur pour faire le saut pour le gamer

				anim.SetFloat("speed",speed/300);
				rayca();
                if (courir)
                {
                    speed += 17;
                    courir = false;
                }
                if (speed > 200)
                {
                    speed -= (0.3f);
                }
                //si le saut est réussi changement on est sur le tremplin
                //on laisse le Rayca en suspend...Là on modifie le vecteur vitesse...
                break;
            //saut devient premier saut on est sur le tremplin
            case action.premier:
                course.gameObject.SetActive(false);
                //on arrete les bouttons de course
                puissancefond.SetActive(false);
                //time du téléphone en bullet time
                if(gameObject.GetComponent<timeismoney>().timescale >= 0.5f)
                {
                    gameObject.GetComponent<timeismoney>().timescale -= (0.08f);
                }
                
                puissance.GetComponent<Image>().enabled=(false);
                // on cache la puissance et le fond
                if (Input.touchCount > 0)
                {
                    touchPosition = Input.GetTouch(0).position.x;
                    if (touchPosition < Screen.width / 2)
                    {
                        grouper = true;
                    }
                    if (touchPosition > Screen.width / 2)
                    {
                        vriller = true;
                    }
                        
                }
                else
                {
                    grouper = false;
                    vriller = false;
                }
                //grouper tuck
                if (grouper)
                {
                    transform.Rotate(new Vector3(1, 0, 0) * speed * (lvl/2) * Time.deltaTime, Space.Self);
                    grouper = false;
                }
                    //vriller twist
                if (vriller)
                {
                    //s'enlever de la plaque plus facilement
                    transform.Rotate(0, speed * 1.3f*(lvl/2) * Time.deltaTime, 0, Space.World);
                    vriller = false;
                }
                //en premier saut on a le temps d'effectuer les 2 actions

                break;
            //on est en deuxieme saut
            case action.second:
                
                    //temps normal sortie du bullet et part en second appel.
                if(gameObject.GetComponent<timeismoney>().timescale < 1)
                {
                    gameObject.GetComponent<timeismoney>().timescale += (0.1f);
                }
                    
                //on change les bouttons
                vrille.gameObject.SetActive(true);
                groupe.gameObject.SetActive(true);
                    //animation grouper
                anim.SetBool("Grouper",grouper);
                anim.SetBool("Vriller",vriller);
                if (grouper)
                {
                    vriller = false;
                    transform.Rotate(new Vector3(1, 0, 0) * speed * 0.7f * (lvl/2) * Time.deltaTime, Space.Self);
                }
                //vriller pas trop on appuie sur les deux boutons qui sont le même sur le saut
                if (vriller && !grouper)
                {
                    transform.Rotate(0, speed * 1.2f * (lvl/2) * Time.deltaTime, 0, Space.World);
                }
                //on n'accroche pas le vol la descente après le saut
                break;
            //on a touché le sol avec les pieds après le deuxiem saut
            case action.reception:
                //time du téléphone normal
                if (gameObject.GetComponent<timeismoney>().timescale < 1)
                {
                    gameObject.GetComponent<timeismoney>().timescale += (0.1f);
                }
                //le saut est fini et il est réussi ou pas
                vrille.gameObject.SetActive(false);
                //on arrete les bouttons
                groupe.gameObject.SetActive(false);
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 0.5f, transform.position.z), 0.03f);
                transform.rotation = Quaternion.Slerp(transform.rotation, debout.rotation, 0.03f);
                StartCoroutine(pish());
                //on attend et cest fini
                break;
            //on a raté le saut cest la chute !!!
            case action.chute:
               
                vrille.gameObject.SetActive(false);
                groupe.gameObject.SetActive(false);
                //on active les contraintes pour ne plus le déplacer
                rb.constraints = RigidbodyConstraints.FreezeAll;
                caps.enabled = false;
                anim.enabled = false;
                //on enlève les collisions ça évite des prblms à venir après et on le laisse tomber
                StartCoroutine(pish());
                //on attends et cest fini
                break;
        }
    }

    IEnumerator pish()
    {
        yield return new WaitForSeconds(1f);
        fini = true;
        if (panelscore != null)
        {
            panelscore.GetComponent<Animator>().SetBool("finish", true);
        }
    }

    public AudioSource perso;
    public AudioSource salle;
    public AudioSource mati;
    public AudioClip[] fall;
    public AudioClip[] chahut;
    public AudioClip[] matos;

    //les objets sur lesquels on arrive
    void OnCollisionEnter(Collision other)
    {
        //on plonge
        if (other.gameObject.CompareTag("tremplin"))
        {
			rb.velocity = rb.velocity * 0.2f;
		}
        //si à terre ou sur tapis on n'est pas dans les bonnes dispositions on hurte la table et on tombe
        if (other.gameObject.CompareTag("Table") && (speed>980))
        {
            perso.PlayOneShot(fall[UnityEngine.Random.Range(0, fall.Length)]);
            mati.PlayOneShot(matos[9]);
            salle.PlayOneShot(chahut[UnityEngine.Random.Range(6, chahut.Length)]);
                PlayerPrefs.SetInt("chute", (PlayerPrefs.GetInt("chute")) + 1);
            Action = action.chute;
        }
        //si on arrive à toucher la table, tapis ou sol
        if (other.gameObject.CompareTag("Tapis"))
        {
            //si on est sur un saut interdit tout contact est une chute
            if (touchtable == true)
            {
                //^Notes eventuelles confirmees
                //Tapis Angle 
                if (Vector3.Angle(transform.up, new Vector3(0, 1, 0)) < 10)
                {
                    rb.constraints = RigidbodyConstraints.FreezeAll;
                    Action = action.reception;
                    Note.bonus += 4;
                    salle.PlayOneShot(chahut[UnityEngine.Random.Range(0,6)]);
                    anim.Play("Landing");
                    
                    if (Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) < 10 || Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) > 180)
                    {
                        Note.bonus += 3;
                    } else if (Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) < 30 || Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) > 165)
                    {
                        Note.bonus += 2;
                    }
                }
                else if (Vector3.Angle(transform.up, new Vector3(0, 1, 0)) < 30)
                {
                    rb.constraints = RigidbodyConstraints.FreezeAll;
                    salle.PlayOneShot(chahut[UnityEngine.Random.Range(0, 6)]);
                    Note.bonus += 3;
                    Action = action.reception;
                    scoremanager.exe -= 50;
                    anim.Play("Landing");
                    
                    if (Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) < 10 || Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) > 180)
                    {
                        Note.bonus += 3;
                    }
                    else if (Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) < 30 || Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) > 165)
                    {
                        Note.bonus += 2;
                    }
                }
                else if (Vector3.Angle(transform.up, new Vector3(0, 1, 0)) < 45)
                {
                    rb.constraints = RigidbodyConstraints.FreezeAll;
                    Action = action.reception;
                    Note.bonus += (1);
                    scoremanager.exe -= 75;
                    anim.Play("Landing");
                    
                    if (Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) < 10 || Vector3.Angle(transform.forward, new Vector3(0, 0, 1)) > 180)
                    {
                        Note.bonus += 2;
                    }

              
                }
                if (Vector3.Angle(transform.up, new Vector3(0, 1, 0)) > 45)
                {
                    rb.constraints = RigidbodyConstraints.FreezeAll;
                    scoremanager.exe -= 100;
                    PlayerPrefs.SetInt("chute", (PlayerPrefs.GetInt("chute")) + 1);
                    perso.PlayOneShot(fall[UnityEngine.Random.Range(0, fall.Length)]);
                    mati.PlayOneShot(matos[UnityEngine.Random.Range(0, 7)]);
                    salle.PlayOneShot(chahut[UnityEngine.Random.Range(6, chahut.Length)]);
                    Action = action.chute;
                }
            }
            else 
            {
                PlayerPrefs.SetInt("chute", (PlayerPrefs.GetInt("chute")) + 1);
                perso.PlayOneShot(fall[UnityEngine.Random.Range(0, fall.Length)]);
                mati.PlayOneShot(matos[UnityEngine.Random.Range(0, 7)]);
                salle.PlayOneShot(chahut[UnityEngine.Random.Range(6, chahut.Length)]);
                Action = action.chute;
            }
        }
        if (other.gameObject.CompareTag("sol"))
        {
            rb.constraints = RigidbodyConstraints.FreezeAll;
            scoremanager.exe -= 200;
            perso.PlayOneShot(fall[UnityEngine.Random.Range(0, fall.Length)]);
            mati.PlayOneShot(matos[UnityEngine.Random.Range(0, 7)]);
            salle.PlayOneShot(chahut[UnityEngine.Random.Range(6, chahut.Length)]);
            PlayerPrefs.SetInt("chute", (PlayerPrefs.GetInt("chute")) + 1);
            Action = action.chute;
        }
    }
    void OnCollisionExit(Collision other)
    {
        //on demarre ici
        if (other.gameObject.CompareTag("tremplin"))
        {
            Action = action.premier;
            mati.PlayOneShot(matos[8]);
            anim.Play("Imp_leg");
                

        }

        if (other.gameObject.CompareTag("Table") && (speed <= 980))
        {
            Action = action.second;
            anim.Play("Imp_arm");
            touchtable = true;
        }
    }
    public void grou(bool gr)
    {
        grouper = gr;
    }
    public void vri(bool vr)
    {
        vriller = vr;
    }
    public void cour()
    {
        courir = true;
    }
    void rayca()
    {
        
        RaycastHit hit;

        Ray ray = new Ray(mytransform.position, Vector3.forward);
        Debug.DrawRay(mytransform.position, Vector3.forward * speed * Time.deltaTime, Color.red);
        if (Physics.Raycast(ray, out hit, speed * Time.deltaTime))
        {
            
            if (hit.collider.tag == "Tremplin")
            {
                anim.Play("PreAp");
                rb.velocity=new Vector3(0,0,0);
                float dist = hit.distance;
                Action = action.preapel;
                rb.AddForce(0f, 130 * Time.deltaTime, dist * 130 * Time.deltaTime, ForceMode.Impulse);
                // Une force est appliquée pour faire une bonne impulsion vers le trampoline
            }
            
        }
    }
}
