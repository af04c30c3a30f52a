using UnityEngine;

public enum SwipeDirection
{
    Up,
    Down,
    Left,
    Right
}

/// <summary>
/// Remembers where the pointer was pressed; a held pointer that has moved past a small distance
/// counts as swiping in the direction it moved most.
/// </summary>
public class Swipe : MonoBehaviour
{
    public static Swipe Instance;
    public float minDistance = 0.3f;
    private Vector3 pressPosition;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressPosition = Input.mousePosition;
        }
    }

    public bool IsSwiping(SwipeDirection direction)
    {
        if (!Input.GetMouseButton(0))
        {
            return false;
        }
        Vector3 moved = Input.mousePosition - pressPosition;
        if (moved.magnitude < minDistance)
        {
            return false;
        }
        if (Mathf.Abs(moved.x) > Mathf.Abs(moved.y))
        {
            return direction == (moved.x > 0 ? SwipeDirection.Right : SwipeDirection.Left);
        }
        return direction == (moved.y > 0 ? SwipeDirection.Up : SwipeDirection.Down);
    }
}
