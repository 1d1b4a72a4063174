/*
 * Creates the first prefab here on Start and, if it has a jugetete child, passes it the head
 * rotation arf.
 */
using UnityEngine;

public class spawnjuge : MonoBehaviour {
    public GameObject[] mob;
    public Vector3 arf;
    // Use this for initialization
    void Awake () {
        
    }
    
    void Start () {
        GameObject juge = Instantiate(mob[0], transform.position, transform.rotation);
        if (juge.GetComponentInChildren<jugetete>())
        {
            juge.GetComponentInChildren<jugetete>().rotationtete = arf;
        }
    }
}
