/*
 * On Awake, creates the prefab picked by the saved "mob" index at this object's position and
 * rotation.
 */
using UnityEngine;

public class spawn : MonoBehaviour {
    public GameObject[] mob;
	// Use this for initialization
	void Awake () {
        Instantiate(mob[PlayerPrefs.GetInt("mob")], transform.position, transform.rotation);
	}
    void Start () {
    }
}
