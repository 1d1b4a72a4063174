using UnityEngine;

public class tremplin : MonoBehaviour
{
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("gym") && other.gameObject.GetComponent<saut>().Action == saut.action.preapel)
        {
            other.rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
            //on fixe la rotation pour être sûr que grouper reste sur l'axe horizontal
            other.rigidbody.AddForce(0, (250) * Time.deltaTime, (200 / other.rigidbody.velocity.z) * Time.deltaTime, ForceMode.Impulse);
            // Une force est appliquée à notre personnage pour le propulser en l'air
            other.rigidbody.AddTorque(80 * Time.deltaTime, 0, 0, ForceMode.Impulse);
        }else if(other.gameObject.CompareTag("gym") && other.gameObject.GetComponent<saut>().Action != saut.action.preapel)
        {
            scoremanager.exe -= 200;
            other.gameObject.GetComponent<saut>().Action = saut.action.chute;
            other.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
    }
}
