/// <summary>
/// Swipe directions as single-bit values 1, 2, 4, 8; None is 0.
/// </summary>
public enum SwipeDirection
{
    None = 0,
    left = 1,
    right = 2,
    up = 4,
    down = 8
}
