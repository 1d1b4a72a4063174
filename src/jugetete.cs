using UnityEngine;

public class jugetete : MonoBehaviour
{

    private GameObject cible;
    public Vector3 rotationtete;
	// Use this for initialization
	void Start () 
    {
        cible = GameObject.FindWithTag("gym");
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (cible)
        {

            // rotationtete is the up vector. The head only turns if a gym-tagged object was found
            // at Start.
            transform.LookAt(cible.transform.position, rotationtete);
        }
	}
}
