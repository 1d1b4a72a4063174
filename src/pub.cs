/*
 * Shows an ad only when one is ready and "noads" is not "off". RandAd picks from 1 to 11, so the
 * chance is one in eleven.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class pub : MonoBehaviour {

	public void ShowAd(){
		if (Advertisement.IsReady () && PlayerPrefs.GetString ("noads") != "off") {
			Advertisement.Show ();
		}
	}
	public void RandAd(){
		int i = Random.Range (1, 12);
		if (i == 4 && PlayerPrefs.GetString ("noads") != "off") {
			ShowAd ();
		}
	}
}
