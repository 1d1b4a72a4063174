using UnityEngine;

public class vendu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString (gameObject.name) == "achete") {
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetString (gameObject.name) == "achete") {
			gameObject.SetActive (false);
		}
	}
}
