/*
 * Shows the mesh chosen by the "coupe" PlayerPrefs index. Update polls the key each frame, hides
 * the old mesh and enables the new one when it changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class coupe : MonoBehaviour {

    public GameObject[] quelcoupe;
    public GameObject Coupe;
    private int a;
    // Use this for initialization
    void Start () 
    {

        Coupe = quelcoupe[PlayerPrefs.GetInt("coupe")];
        a = PlayerPrefs.GetInt("coupe");
        Coupe.GetComponent<SkinnedMeshRenderer>().enabled = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // a caches the applied index so the swap runs once per change, not every frame.
        if (a != PlayerPrefs.GetInt("coupe"))
        {
            Coupe.GetComponent<SkinnedMeshRenderer>().enabled = false;
            Coupe = quelcoupe[PlayerPrefs.GetInt("coupe")];
            Coupe.GetComponent<SkinnedMeshRenderer>().enabled = true;
            a = PlayerPrefs.GetInt("coupe");
        }
		
	}
}
