/*
 * Lets the object be dragged with the mouse and adds rules chosen by name or tag. The Bear slides
 * along a fixed line and opens its mouth only while held. A Gifts object that reaches a central
 * area hands control to GiftPackingMiniGame. Subscribers to the three events are notified after
 * each built-in handler.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider2D))]
public class Drag2 : MonoBehaviour
{

    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 pos;
    public GameObject mouth;
    public List<Sprite> changeMouth;
    int counter;
    void Start()
    {
        pos = gameObject.transform.position;

    }

    void OnMouseDown()
    {
        pos = gameObject.transform.position;
        // The offset keeps the grab point under the cursor instead of snapping the object's origin
        // to it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
            new Vector3(Input.mousePosition.x,
                       Input.mousePosition.y,
                       screenPoint.z)
            );
        if (gameObject.name == "Bear")
        {
            // The mouth collider is enabled only while the bear is held. OnMouseUp disables it
            // again and swaps to changeMouth[1], so the list needs two sprites.
            mouth.GetComponent<BoxCollider2D>().enabled = true;
            mouth.GetComponent<SpriteRenderer>().sprite = changeMouth[0];
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        if (gameObject.tag == "Gifts")
        {
            // Pauses the gift's idle tween while it is dragged.
            gameObject.transform.DOPause();
        }
        if (gameObject.tag == "CakeEat")
        {
        }
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    public event System.Action ActionDownEvent;

    void OnMouseDrag()
    {
        Vector3 mousePos1 = new Vector3(Input.mousePosition.x,
                               Input.mousePosition.y,
                               screenPoint.z);
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(mousePos1) + offset;
        gameObject.transform.position = new Vector3(mousePos.x, mousePos.y, 0);

        if (gameObject.name == "Bear")
        {
           


               // Clamping y to between -1.5 and -1.49 keeps the bear on one horizontal line, while
               // x stays between -3.78 and 3.83.
               gameObject.transform.position = new Vector3(Mathf.Clamp(mousePos.x,  -3.78f,  3.83f), Mathf.Clamp(mousePos.y, -1.5f, -1.49f), 0);
            print("drag");
        }
        if (gameObject.tag == "Gifts")
        {
            // The gift counts as placed once its position lies strictly inside x -1.68 to 1.44 and
            // y -1.53 to 1.65.
            if(gameObject.transform.position.x > -1.68f)
            {
                if ( gameObject.transform.position.y > -1.53f )
                {
                    if ( gameObject.transform.position.x < 1.44f )
                    {
                        if (gameObject.transform.position.y < 1.65f)
                        {
                            // With this component removed, its OnMouseUp no longer runs, so the
                            // gift stays where it was dropped instead of returning to pos.
                            Destroy(gameObject.GetComponent<Drag2>());


                            GameObject.Find("bg").GetComponent<GiftPackingMiniGame>().step2();
                            Debug.Log("bow;_drag");
                        }
                    }
                }
            }
        }
        if (gameObject.tag == "CakeEat")
        {
        }
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    public event System.Action ActionMoveEvent;

    void OnMouseUp()
    {
        Cursor.visible = true;
        if (gameObject.name == "Bear")
        {
            mouth.GetComponent<BoxCollider2D>().enabled = false;
            mouth.GetComponent<SpriteRenderer>().sprite = changeMouth[1];
        }
        if (gameObject.tag == "Gifts")
        {
            gameObject.transform.position = pos;
            gameObject.transform.DORestart(true);
        }

        if (gameObject.tag == "CakeEat")
        {

        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

    public event System.Action ActionUpEvent;
}
