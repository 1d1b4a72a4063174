/*
 * Enables the SkinnedMeshRenderer of one randomly chosen object from quelcoupe at start.
 */
using UnityEngine;

public class coupejuge : MonoBehaviour {

	public GameObject[] quelcoupe;
	public GameObject Coupe;
	private int a;
	// Use this for initialization
	void Start () 
	{

		Coupe = quelcoupe[Random.Range(0,quelcoupe.Length)];
	
		Coupe.GetComponent<SkinnedMeshRenderer>().enabled = true;
	

	}

	
}
