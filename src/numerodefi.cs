using UnityEngine;
using UnityEngine.UI;

public class numerodefi : MonoBehaviour {

	public Text defi;
	// Use this for initialization
	void Start () {

		defi.text= string.Empty+PlayerPrefs.GetInt ("Defi");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
