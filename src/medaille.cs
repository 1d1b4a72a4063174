using UnityEngine;
using UnityEngine.UI;

public class medaille : MonoBehaviour {
    public int medail;
    Text combien;
	// Use this for initialization
	void Start () {
        combien = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // Read every frame, so the label follows any change to the saved count.
        combien.text = string.Empty +  PlayerPrefs.GetInt("slip");
        medail = PlayerPrefs.GetInt("slip");
	}
}
