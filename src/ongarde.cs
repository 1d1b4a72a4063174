using UnityEngine;

public class ongarde : MonoBehaviour {
    public static ongarde instance;
    void Awake()
    {
        // Survives scene loads, so this object stays for the whole session.
        DontDestroyOnLoad(gameObject);
    }
    
}
