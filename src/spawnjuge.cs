using UnityEngine;

public class spawnjuge : MonoBehaviour {
    public GameObject[] mob;
    public Vector3 arf;
    // Use this for initialization
    void Awake () {
        
    }
    
    void Start () {
        GameObject pipiplayer = Instantiate(mob[0], transform.position, transform.rotation);
        // Only prefabs with a jugetete child get the head rotation arf; others spawn unchanged.
        if (pipiplayer.GetComponentInChildren<jugetete>())
        {
            pipiplayer.GetComponentInChildren<jugetete>().rotationtete = arf;
        }
    }
}
