/// <summary>
/// Same single-bit values as SwipeDirection: None 0, then 1, 2, 4, 8.
/// </summary>
public enum SwipeDirectione
{
    None = 0,
    left = 1,
    right = 2,
    up = 4,
    down = 8
}
