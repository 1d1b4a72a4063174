/*
 * Handles the arm touching things. Touching a bar or the lower bar counts a bonus, puts the
 * gymnast OnBar and, if the arm has no joint yet, locks it to that bar with a new
 * ConfigurableJoint and plays the catch sound. Touching the mat costs 12 points per bonus, resets
 * the bonus to 1, marks the ragdoll dead and plays fall, crowd and equipment sounds.
 */
using UnityEngine;

public class bras : MonoBehaviour {
    ConfigurableJoint jo;
    public GameObject barre;
    public GameObject barreinf;

    // Use this for initialization
    void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("barre"))
        {
            notefix.bonus += 1; notefix.addbonus = true;
            Fixeplayer.Situation = Fixeplayer.station.OnBar;
            Debug.Log("ok");
            // An existing joint means the arm already holds a bar, so no second joint or sound is
            // added; the bonus and state change above still apply.
            if (this.gameObject.GetComponent<ConfigurableJoint>()) { return; }
            ratrappe(barre.GetComponent<Rigidbody>());
            GetComponentInParent<Fixeplayer>().perso.PlayOneShot(GetComponentInParent<Fixeplayer>().atrapebar);
        }
        if (other.CompareTag("barreinf"))
        {
            notefix.bonus += 1; notefix.addbonus = true;
            Fixeplayer.Situation = Fixeplayer.station.OnBar;
            Debug.Log("ok");
            if (this.gameObject.GetComponent<ConfigurableJoint>()) { return; }
            ratrappe(barreinf.GetComponent<Rigidbody>());
            GetComponentInParent<Fixeplayer>().perso.PlayOneShot(GetComponentInParent<Fixeplayer>().atrapebar);
        }
        if (other.gameObject.CompareTag("Tapis"))
        {
            // For example, a bonus of 3 removes 36 from exe.
            scoremanagerfixe.exe -= 12 * notefix.bonus;
            notefix.bonus = 1;
            ragdollfixe.isdead = true;
            GetComponentInParent<Fixeplayer>().perso.PlayOneShot(GetComponentInParent<Fixeplayer>().fall[Random.Range(0, GetComponentInParent<Fixeplayer>().fall.Length)]);
            // Random.Range with ints excludes the top value, so this picks index 4, 5 or 6, and
            // chahut needs at least seven clips.
            GetComponentInParent<Fixeplayer>().salle.PlayOneShot(GetComponentInParent<Fixeplayer>().chahut[Random.Range(4, 7)]);
            GetComponentInParent<Fixeplayer>().mati.PlayOneShot(GetComponentInParent<Fixeplayer>().matos[Random.Range(0, GetComponentInParent<Fixeplayer>().matos.Length)]);

        }
    }
    // Update is called once per frame
    void Update () {
	
	}
    void ratrappe(Rigidbody a)
    {
            gameObject.AddComponent<ConfigurableJoint>();
            ConfigurableJoint jo = GetComponent<ConfigurableJoint>();
            // Holds under normal swinging; Fixeplayer.lacher drops it to 10 to let go.
            jo.breakForce = 1000f;
            // Only linear motion is locked, so the arm can still rotate around the catch point.
            jo.xMotion = ConfigurableJointMotion.Locked;
            jo.yMotion = ConfigurableJointMotion.Locked;
            jo.zMotion = ConfigurableJointMotion.Locked;
            jo.connectedBody = a;
            jo.autoConfigureConnectedAnchor = false;
            jo.connectedAnchor = new Vector3(0, 0, 0); // the local anchor point to connect the bodies' joint
            // The catch point sits 3.06 units along the arm's local z.
            jo.anchor = new Vector3(0, 0, 3.06f);
    }
}
