using UnityEngine;
using UnityEngine.SceneManagement;

public class start : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown () {
        // Clicking this object's collider loads the scene named UI.
        SceneManager.LoadScene("UI");
    }
}
