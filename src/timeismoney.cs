using UnityEngine;

public class timeismoney : MonoBehaviour {
    [Range (0f, 5f)]
    public float timescale = 1;
	
	// Update is called once per frame
	void Update () {
        // Pushed to Time.timeScale each frame; setting 0 freezes scaled time.
        Time.timeScale = timescale;
	}
}
