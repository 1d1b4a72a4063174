/*
 * Gives this renderer one material picked at random from mater when the object starts.
 */
using UnityEngine;

public class couleurcoupejuge : MonoBehaviour
{
	private Renderer rend;
	public Material[] mater;
	// Use this for initialization
	void Start () 
	{
		
			rend = GetComponent<Renderer>();
			rend.material=mater[Random.Range(0,mater.Length)];
	
	
	}

}
