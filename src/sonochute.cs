using UnityEngine;

public class sonochute : MonoBehaviour {
    public AudioClip[] os;
    public AudioSource tet;
    /// <summary>
    /// A static latch. The first collision of any instance sets it, and it is cleared only in
    /// Start.
    /// </summary>
    public static bool cafaitmal;
	// Use this for initialization
	void Start () {
        cafaitmal = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void  OnCollisionEnter(Collision other)
    {
        if (cafaitmal == false ){
            cafaitmal = true;
            Debug.Log("lol");

        }
    }
}
