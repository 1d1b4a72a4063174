using UnityEngine;

public class musique : MonoBehaviour {
    public AudioClip[] music;
    public int muse;
    public AudioSource poste;
	// Use this for initialization
	void Start () {
        poste = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
        int a = music.Length;
       // When the source is idle and music is on, a random clip starts. The int Random.Range
       // excludes its upper bound, so the index runs from 0 to Length - 1.
       if(poste.isPlaying==false && PlayerPrefs.GetInt("musique")==1)
        {
            
            muse = UnityEngine.Random.Range(0, a);
            poste.PlayOneShot(music[muse]);
        }
	}
}
