/*
 * Plays one of four clips on the shared perso AudioSource through parameterless private methods.
 * Marche always plays its clip, even over another one; Land, Tremp and table play theirs only
 * while perso is silent.
 */
using UnityEngine;

public class marche : MonoBehaviour {

    public AudioClip pas;
    public AudioClip atteri;
    public AudioClip tremp;
    public AudioClip Table;
    public AudioSource perso;
	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
    void Marche ()
    {
        perso.PlayOneShot (pas);
	}
    void Land ()
    {
        if (perso.isPlaying == false)
        {perso.PlayOneShot(atteri);
        }
           }
    void Tremp ()
    {
        if (perso.isPlaying == false)
        { perso.PlayOneShot(tremp);
        }
    
  }
    void table()
    {
        if (perso.isPlaying == false)
        {
            perso.PlayOneShot(Table);
        }
    }
    } 
