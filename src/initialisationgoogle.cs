/*
 * Awake makes Play Games the Social platform, and Start then signs in.
 */
using UnityEngine;
using GooglePlayGames;

public class initialisationgoogle : MonoBehaviour {

	void Awake () {
		PlayGamesPlatform.Activate ();
	}
	
	// Use this for initialization
	void Start () {
		Social.localUser.Authenticate((bool succes) => {});
	}
}
