/*
 * Replaces the object tagged "gym" with the prefab picked by the saved "mob" index at a fixed
 * position, or just removes that object.
 */
using UnityEngine;

public class spawnmenu : MonoBehaviour {
    public GameObject[] mob;
    // Use this for initialization
    void Awake () {
       
    }
    public void insta () {
        Destroy(GameObject.FindWithTag("gym"));
        Instantiate(mob[PlayerPrefs.GetInt("mob")], new Vector3(-8.85f, 18.6f, -43.4f), transform.rotation);
    }
    public void destroyinst () {
        Destroy(GameObject.FindWithTag("gym"));
    }
	
}
