/*
 * Lets the player drag a sprite with the mouse while the point where it was grabbed stays under
 * the cursor, and raises down, move and up events after its own handling. Objects named knife or
 * towel draw on top while held and return on release to the position recorded at press. The knife
 * also turns on the camera's SpriteSlicer2DDemoManager and shows Ar1's first child, only while it
 * is held.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(PolygonCollider2D))]
public class Drag : MonoBehaviour {

    Vector3 screenPoint;
    Vector3 offset;
    public GameObject Cam;
    public Vector3 pos;
    int counter;
    public GameObject Plate;
    public List<Sprite> TableTop = new List<Sprite>();
    public event Action ActionDownEvent;
     public event Action ActionMoveEvent;
     public event Action ActionUpEvent;
    void Start()
    {
        pos = gameObject.transform.position;
       

    }
    void OnMouseDown()
    {
        pos = gameObject.transform.position;
        // The offset keeps the grab point fixed: an object at (2,1) pressed with the cursor at
        // world (1,1) gets offset (1,0), so moving the cursor to (3,1) places it at (4,1).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
       
         if (name == "knife")
        {
            Cam.GetComponent<SpriteSlicer2DDemoManager>().enabled = true;
           
           
            GameObject.Find("Ar1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;


        }
        if (name == "towel")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
        }
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

     void OnMouseDrag()
    {
        // Objects tagged table never move and raise no move event, though they still get press and
        // release handling.
        if (gameObject.tag != "table")
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            // Z is forced to 0, so the dragged sprite stays on the 2D plane.
            gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);

            if (name == "knife")
            {
                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
            }
            if (name == "towel" )
            {
                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
            }
            if (ActionMoveEvent != null)
            {
                ActionMoveEvent();
            }

        }
    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (name == "towel")
        {
            print("chekcing");
            gameObject.transform.position = pos;
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 22;
        }
        if (name == "knife")
        {
          
            gameObject.transform.position = pos;

            Cam.GetComponent<SpriteSlicer2DDemoManager>().enabled = false;
            GameObject.Find("Ar1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

            // Once the plate holds more than six children, each child without a Drag3 gets one;
            // with six or fewer, nothing is added.
            for (int i = 0; i < Plate.transform.childCount; i++)
            {
                if (Plate.transform.childCount > 6 && !Plate.transform.GetChild(i).gameObject.GetComponent<Drag3>())
                {
                    Plate.transform.GetChild(i).gameObject.AddComponent<Drag3>();
                }
            }
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
   
   
    
}
