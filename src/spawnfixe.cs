/*
 * Creates the mob prefab chosen by the saved "mob" index at this position.
 */
using UnityEngine;

public class spawnfixe : MonoBehaviour {
	
	public GameObject[] mob;

	void Start () {
		Instantiate (mob [PlayerPrefs.GetInt ("mob")], transform.position, transform.rotation);
		
	}
}
