/*
 * Holds five static flags shared by every instance. Each private method sets one flag to true, and
 * Start clears only impulse and flip. Nothing in this class sets a flag back to false after Start.
 */
using UnityEngine;

public class impulsion : MonoBehaviour
{

    public static bool flip;
    public static bool pouspousflip;
    public static bool impulse;
    public static bool impulsea;
    public static bool impflip;
    // Use this for initialization
    void Start()
    {
        impulse = false;
        flip = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void impultion()
    {
        impulse = true;
    }

    void Flip()
    {
        flip = true;
    }

    void impultiona()
    {
        impulsea = true;
    }

    void impultionflip()
    {
   
        impflip = true;
    }
    void pousseflip()
    {
       
        pouspousflip = true;
    }
}
