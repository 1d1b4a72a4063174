/*
 * Keeps an AudioSource's enabled state, a UI image sprite and the musique PlayerPrefs key in step:
 * imge[1] with key 1 means sound on, imge[0] with key 0 means off.
 */
using UnityEngine;

public class allumerleson : MonoBehaviour {
	public AudioSource sono;
    public Sprite[] imge;
    public GameObject ima;
	// Use this for initialization
	void Start () {
		// An unset key reads as 0, so sound starts off until couperson stores 1.
		if (PlayerPrefs.GetInt ("musique") == 1) {
			sono.enabled = true;
            ima.GetComponent<UnityEngine.UI.Image>().sprite = imge[1];
        } else {
            ima.GetComponent<UnityEngine.UI.Image>().sprite = imge[0];
            sono.enabled = false;
		}

	}
	public void couperson(){
		sono.enabled = !sono.enabled;

		if (sono.enabled) {
			PlayerPrefs.SetInt ("musique", 1);
            ima.GetComponent<UnityEngine.UI.Image>().sprite = imge[1];
        } else {
			PlayerPrefs.SetInt ("musique", 0);
            ima.GetComponent<UnityEngine.UI.Image>().sprite = imge[0];
        }
	}
}
