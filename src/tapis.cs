using UnityEngine;

public class tapis : MonoBehaviour
{
    

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
