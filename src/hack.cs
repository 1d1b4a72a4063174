using UnityEngine;

public class hack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void douze()
    {
        GameObject.Find("stat").GetComponent<experience>().exp += 10000;
    }
}
