using UnityEngine;

/// <summary>
/// Drag handler for the cut cake pieces: the piece follows the pointer while held and goes back to
/// where the drag began when released.
/// </summary>
public class Drag3 : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 pos;

    void OnMouseDown()
    {
        pos = gameObject.transform.position;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)) + offset;
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
    }

    void OnMouseUp()
    {
        gameObject.transform.position = pos;
    }
}
