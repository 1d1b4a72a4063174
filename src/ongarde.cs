using UnityEngine;

public class ongarde : MonoBehaviour {
    public static ongarde instance;
    void Awake()
    {
        // Survives scene loads, so this object stays for the whole session; a copy from a later
        // load of its scene removes itself.
        if (instance != null) { Destroy(gameObject); return; }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    
}
