// Stand-in for the sprite-slicer plug-in's manager: while enabled, a drag of the pointer across an object
// that has a Rigidbody2D and a collider cuts it in two across the drag: two pieces with the same parent,
// tag and components, each half of it, and the whole one destroyed.
using System;
using UnityEngine;

public class SpriteSlicer2DDemoManager : MonoBehaviour
{
    Vector3 from;

    void Update()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        point.z = 0;
        if (Input.GetMouseButtonDown(0))
        {
            from = point;
            return;
        }
        if (!Input.GetMouseButton(0))
        {
            return;
        }
        // A point inside an object waits for the pointer to come out on the other side.
        Rigidbody2D[] bodies = FindObjectsOfType<Rigidbody2D>();
        foreach (Rigidbody2D body in bodies)
        {
            Collider2D shape = body.GetComponent<Collider2D>();
            if (shape != null && shape.bounds.Contains(point))
            {
                return;
            }
        }
        foreach (Rigidbody2D body in bodies)
        {
            Collider2D shape = body.GetComponent<Collider2D>();
            if (shape != null && Crosses(shape.bounds, from, point))
            {
                Cut(body.gameObject, Math.Abs(point.x - from.x) < Math.Abs(point.y - from.y));
            }
        }
        from = point;
    }

    /// <summary>The drag passes through the box.</summary>
    static bool Crosses(Bounds box, Vector3 a, Vector3 b)
    {
        for (int i = 1; i < 100; i++)
        {
            if (box.Contains(Vector3.Lerp(a, b, i / 100f)))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>An up-down drag leaves a left and a right half, a sideways one a top and a bottom half.</summary>
    static void Cut(GameObject whole, bool upDown)
    {
        Bounds box = whole.GetComponent<Collider2D>().bounds;
        foreach (int side in new[] { -1, 1 })
        {
            GameObject piece = Instantiate(whole);
            piece.name = whole.name;
            piece.transform.parent = whole.transform.parent;
            Vector3 scale = piece.transform.localScale;
            piece.transform.localScale = upDown ? new Vector3(scale.x / 2, scale.y, scale.z) : new Vector3(scale.x, scale.y / 2, scale.z);
            piece.transform.position = whole.transform.position + (upDown ? new Vector3(side * box.size.x / 4, 0) : new Vector3(0, side * box.size.y / 4));
        }
        Destroy(whole);
    }
}
