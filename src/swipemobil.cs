/*
 * Turns touch movement into swipe directions once per physics step and exposes them through a
 * static instance set in Start.
 */
using UnityEngine;

// to decect swipes for the mobile device
public class swipemobil : MonoBehaviour
{
    private static swipemobil instance;
    private float swiperesistancex = 25f;
    private float swiperesistancey = 25f;

    public static swipemobil Instance { get { return instance; } }

    public SwipeDirection Direction { get; set; }

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    void FixedUpdate()
    {

        // Cleared each step; every moving touch can then add bits, so two fingers can report
        // several directions at once.
        Direction = SwipeDirection.None;

        for (int i = 0; i < Input.touchCount; i++)
        {

            if (Input.GetTouch(i).phase == TouchPhase.Moved)
            {
                // Decide if swiped in x
                if (Mathf.Abs(Input.GetTouch(i).deltaPosition.x) > swiperesistancex)
                {
                    // Movement since the last frame must exceed 25 pixels; for example, a delta of
                    // (30, -10) sets right only.
                    Direction |= (Input.GetTouch(i).deltaPosition.x > 0) ? SwipeDirection.right : SwipeDirection.left;
                }

                // Decide if swiped in y
                if (Mathf.Abs(Input.GetTouch(i).deltaPosition.y) > swiperesistancey)
                {
                    Direction |= (Input.GetTouch(i).deltaPosition.y > 0) ? SwipeDirection.up : SwipeDirection.down;
                }
            }
        }
    }

    /// <summary>
    /// True only when every bit of dir is set in Direction.
    /// </summary>
    public bool IsSwiping(SwipeDirection dir)
    {
        return (Direction & dir) == dir;
    }
}
