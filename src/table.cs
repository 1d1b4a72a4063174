using UnityEngine;

public class table : MonoBehaviour
{
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("gym") && other.gameObject.GetComponent<saut>().Action == saut.action.premier)
        {
            other.rigidbody.AddForce(0, ((other.gameObject.GetComponent<saut>().lvl)/2) * (other.gameObject.GetComponent<saut>().speed) / 1.5f * Time.deltaTime, -((other.gameObject.GetComponent<saut>().speed)) * other.gameObject.GetComponent<saut>().lvl / 40 * Time.deltaTime, ForceMode.Impulse);
            // La normalement le joueur envoit la planche en l'air
            other.rigidbody.AddTorque(100 * ((other.gameObject.GetComponent<saut>().lvl) / 2) * Time.deltaTime, 0, 0, ForceMode.Impulse);
            //le joueur imposera sa rotation du premier saut
           
        }
        else if (other.gameObject.CompareTag("gym") && other.gameObject.GetComponent<saut>().Action ==saut.action.second)
        {
            other.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            //le joeur ne bouge plus il est tombé
            scoremanager.exe -= 200;
            //score en baisse
            other.gameObject.GetComponent<saut>().Action = saut.action.chute;
            //on fixe la chute
        }
    }
}
