using UnityEngine;
using UnityEngine.SceneManagement;

public class fixemanager : MonoBehaviour {

	public static bool relod;

	// Use this for initialization
	void Start () {
		relod = false;
		SceneManager.LoadScene ("fixe", LoadSceneMode.Additive);
	}
	
	// Update is called once per frame
	void Update () {
		if (relod && timerfixe.goaction) {
			SceneManager.UnloadSceneAsync ("fixe");
			SceneManager.LoadScene ("fixe", LoadSceneMode.Additive);
			relod = false;
		}
	}
}
