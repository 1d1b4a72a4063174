/*
 * Drives a gymnast body through a three-state posture machine in FixedUpdate, gated by
 * timer.goaction. In Standing, holding the mouse button builds run-up (longueur) and jump power
 * (hauteur); static impulsion flags trigger takeoffs that apply impulses and switch to OnAir, and
 * swipes launch moves once longueur passes 0.5. In OnAir, the static grouper and vriller flags set
 * by UI buttons spin the body. OnCollisionEnter grades landings by body tilt, deducts from
 * scoremanagerfloor.exe, and sends bad landings or touching "sol" to wait until pish restores
 * Standing after 3 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using UnityEngine.UI;
public class PlayerCompetition : MonoBehaviour
{
	public GameObject vrille;
	public GameObject groupe;

	private Rigidbody rb;
	private Transform myTransform;
	public SkinnedMeshRenderer corp;
	public static bool visible = false;
	public static bool vriller;
	public static bool grouper;
	public bool flop;
	public float longueur;
	public float hauteur;
	public CapsuleCollider caps;
	private Animator anim;


	public static bool pause;
	public static bool Tourne;
	public static bool dehors;

	public enum posture
	{
		Standing,
		OnAir,wait,
	}

	public bool land;
	public bool action;
	private Transform debout;
	private GameObject puissance;
	public posture Posture;

	public Vector3 trans;
	public Vector3 transsa;

	public float lvl;

	void Start ()
    {
        // Scales takeoff force and spin speed; for example, a stored level of 10 gives 1 + 10/20 =
        // 1.5.
        lvl = 1 + PlayerPrefs.GetFloat("level") / 20;
		puissance = GameObject.Find("puissance");
		corp = GetComponentInChildren<SkinnedMeshRenderer>();
		flop = false;
		anim = GetComponentInChildren<Animator> ();
		caps=GetComponent<CapsuleCollider> ();
		rb = GetComponent<Rigidbody> ();
		myTransform=GetComponent<Transform> ();
		Posture = posture.Standing;
		debout = GameObject.Find ("debout").transform;
		action = true;
		vrille=GameObject.Find("vriller");
		groupe=GameObject.Find("grouper");
		land=false;

		
	}

	void FixedUpdate()
	{
		if (timer.goaction)
		{
			// With hauteur capped near 2, the power bar fill stays in 0..1.
			puissance.GetComponent<Image>().fillAmount = hauteur / 2;
			switch (Posture)
			{
				case posture.wait:

			vrille.gameObject.SetActive(false);
			groupe.gameObject.SetActive(false);
			grouper=false;
			vriller=false;
			longueur=0;
			hauteur=0;

					break;


				case posture.Standing:

			vrille.gameObject.SetActive(false);
			groupe.gameObject.SetActive(false);
			grouper=false;
			vriller=false;



			// Standing runs every physics step, so this ends clignote once pish has restored
			// Standing, and the next line makes the body visible again.
			StopAllCoroutines();
			corp.enabled=true;
			debout.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);

			// A t of 1 snaps straight to the upright, yaw-only rotation taken from debout.
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, debout.rotation, 1f);

			rb.constraints = RigidbodyConstraints.FreezeRotation;

			if(Tourne)
			{
				transform.Rotate(0,100* Time.deltaTime, 0);
			}
			
			
			

			else
			{
				
			if (impulsion.impulse)
			{
				imp ();
			}
			if (impulsion.flip) {
				tourne ();
			}

					if (impulsion.impflip)
					{
						impfli();
					}

			if (impulsion.impulsea) {
				impa ();
			}
			// Only one swipe move per takeoff cycle is allowed: action is cleared here and set
			// back by imp, impa or impfli.
			if (action == true && longueur > 0.5f) {
				if (swipemobil.Instance.IsSwiping (SwipeDirection.right))
				{
						Sdm ();
						action = false;
				}
				else if(swipemobil.Instance.IsSwiping (SwipeDirection.left))
				{
						Rf ();
						action = false;
				}
					else if (swipemobil.Instance.IsSwiping(SwipeDirection.up))
					{
						Sa();
						action = false;
					}
			}
			if (Input.GetMouseButton (0)) {
				// Grows by 0.1 per physics step while held; after 10 steps longueur is 1.0,
				// hauteur 0.2 and the bar 0.1. hauteur reaches about 2 at longueur 10 and is then
				// pinned.
				longueur += 0.1f;
					anim.SetBool ("walk", true);
                myTransform.Translate(0f, 0f, longueur * 0.5f * Time.deltaTime);
					if (hauteur < 2) {
                    hauteur = longueur / 5;

                    } else
                    {
                        hauteur = 2;
                    }


			} else {
					anim.SetBool ("walk", false);
			
			}
}
					break;
				case posture.OnAir:
					land = false;
					vrille.gameObject.SetActive(true);
					groupe.gameObject.SetActive(true);
					// Keeps the upright reference with the body so Standing can snap back to it
					// after landing.
					debout.position=myTransform.position;
					anim.SetBool("groupe",grouper);
					anim.SetBool("vrille",vriller);
					rb.constraints = RigidbodyConstraints.None;
					if(grouper==true)
					{
						
						// Tuck rotates around the axis saved at takeoff; at lvl 1 that is 250
						// degrees per second, and twisting below is 450.
						myTransform.Rotate(trans*250*lvl*Time.deltaTime,Space.World);
					}
					if(vriller==true)
					{	
						transform.Rotate(0,450*lvl*Time.deltaTime,0,Space.Self)	;
					}

					break;
			}
		}
		else
		{
			vrille.gameObject.SetActive(false);
		groupe.gameObject.SetActive(false);
		anim.enabled=true;
		anim.SetBool("walk",false);
		anim.Play("Default_Take");
		grouper=false;
		vriller=false;
		rb.constraints=RigidbodyConstraints.FreezeAll;
		}
	}

	void OnCollisionEnter(Collision other)
	{
		// Plays on every collision, before the tag checks.
		anim.Play ("Landing");
		if (other.gameObject.CompareTag("floor"))
		{
			if (Posture == posture.OnAir)
			{

				flop = false;
				// Tilt from world up decides the result: under 20 degrees is a clean landing, 20
				// to 45 costs 20, and over 45 is a fall costing 25 that freezes the body for 3 s.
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
					caps.enabled = false;
					scoremanagerfloor.exe -= 25;
					rb.constraints=RigidbodyConstraints.FreezeAll;
					longueur = 0;

					anim.enabled = false;

					StartCoroutine(pish());

					Posture = posture.wait;
				}
			}
		}
		// Touching "sol" costs 40, blinks the body, and pish moves it to "spawnfloor" because
		// dehors is set.
		if (other.gameObject.CompareTag ("sol")) {
			scoremanagerfloor.exe -= 40;
			caps.enabled = false;
			longueur = 0;
			dehors=true;
			anim.enabled = false;
			rb.constraints=RigidbodyConstraints.FreezeAll;
			StartCoroutine (pish ());
			StartCoroutine(clignote());
			Posture = posture.wait;


		}
	}
	/// <summary>
	/// After 1.5 s, toggles body visibility every 0.2 s using the static visible, until
	/// StopAllCoroutines runs in Standing.
	/// </summary>
	IEnumerator clignote()
	{
		
		yield return new WaitForSeconds (1.5f);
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
		yield return new WaitForSeconds (3);
		anim.enabled = true;

		caps.enabled = true;
		Posture = posture.Standing;
		if (dehors == true) {
			myTransform.position = GameObject.Find ("spawnfloor").transform.position;
			action = true;
			dehors = false;
		}

		
	}
	void Sdm()
	{
		anim.Play ("saut_de_main");
		trans = myTransform.right;
		transsa = myTransform.up;

		// Time.deltaTime inside physics steps is the fixed step, so at hauteur 2 and a 0.02 s step
		// the impulse is (300 + 300) × 0.02 = 12.
		rb.AddForce (myTransform.forward * (300+150*hauteur)*Time.deltaTime,ForceMode.Impulse);
	}
	void Rf()
	{
		anim.Play ("rondade_flip");
		rb.AddForce (myTransform.forward * (300+150*hauteur)*Time.deltaTime, ForceMode.Impulse);
	}
	void Sa()
	{
		anim.Play ("PreAp");
		rb.AddForce (myTransform.forward * (150+75*hauteur)*Time.deltaTime, ForceMode.Impulse);
		trans = myTransform.right;
		transsa = myTransform.up;
	}
	void tourne()
	{
		myTransform.Rotate (0, 180, 0);
		impulsion.flip=false;
		// After the 180-degree turn, the tuck axis is negated so the later spin runs the other
		// way.
		trans=-myTransform.right;
		transsa = myTransform.up;
		rb.AddForce(-myTransform.forward*(250+50*hauteur)*Time.deltaTime,ForceMode.Impulse);
	}
	void imp()
	{
		
		rb.constraints = RigidbodyConstraints.None;
		// At hauteur 2, lvl 1.5 and a 0.02 s step, the upward impulse is 150 × 2 × 1.5 × 0.02 = 9;
		// hauteur and longueur are then zeroed for the next run-up.
		rb.AddForce(myTransform.up * 150 * hauteur*lvl*Time.deltaTime, ForceMode.Impulse);
		rb.AddTorque(myTransform.right * 150 * hauteur*lvl*Time.deltaTime, ForceMode.Impulse);
		longueur = 0;
		hauteur = 0;
		impulsion.impulse = false;
		Posture = posture.OnAir;
		action = true;

	}
	void impa()
	{
		rb.constraints = RigidbodyConstraints.None;
		rb.AddForce(myTransform.up * 200 * hauteur*lvl*Time.deltaTime, ForceMode.Impulse);
		rb.AddTorque(myTransform.right * 150 * hauteur*lvl*Time.deltaTime, ForceMode.Impulse);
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
		rb.AddForce(myTransform.up * 200 * hauteur*lvl*Time.deltaTime, ForceMode.Impulse);
		// Negative torque flips backward, unlike imp and impa.
		rb.AddTorque(myTransform.right * -150 * hauteur*lvl*Time.deltaTime, ForceMode.Impulse);
		longueur = 0;
		hauteur = 0;
		impulsion.impflip = false;
		Posture = posture.OnAir;
		action = true;
	}

	/// <summary>
	/// Also zeroes the run-up, so turning in place cannot carry stored power into a takeoff.
	/// </summary>
	public void tourner(bool tr)
	{
		longueur = 0;
		hauteur = 0;
		pause = tr;
		Tourne = tr;
	}
	public void grou (bool gr)
	{
		grouper = gr;
	}
	public void vri (bool vr)
	{
		vriller = vr;
	}

}
