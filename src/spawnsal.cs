/*
 * On Awake, creates the first prefab, names it "model" so Fixeplayer can find it, and scales it
 * uniformly by taille.
 */
using UnityEngine;

public class spawnsal : MonoBehaviour {
    public GameObject[] mob;
    public float taille;
	// Use this for initialization
	void Awake () {
        GameObject salle = Instantiate(mob[0], transform.position, transform.rotation);
        salle.gameObject.name = "model";
        salle.transform.localScale = Vector3.Scale(salle.transform.localScale, new Vector3(taille, taille, taille));
	}
    void Start () {
    }
}
