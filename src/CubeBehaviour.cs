/*
 * Lets the player drag a 2D cube with the mouse, snapping it to whole world units. Update tracks
 * the mouse's world position and clears collided when the pointer is not over a "cube"-tagged
 * object. Dragging moves the body only while collided is false. On release the body turns
 * kinematic and returns to oldpos, the position saved before the last drag step or at the last
 * trigger contact.
 */
using GUIAnimator;
using UnityEngine;


public class CubeBehaviour : MonoBehaviour
{

    Vector2 oldpos;

    Vector2 camPos2MousePos;


    public bool rotation;
    public bool collided;

    public Rigidbody2D rb2D;

    float grabX;
    float grabY;

    bool mousedrag;

    bool collided2;

    RaycastHit2D hit;




    // Use this for initialization
    void Start()
    {

        rb2D = GetComponent<Rigidbody2D>();
        oldpos = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {

        hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

        if (hit.transform == null || hit.transform.tag != "cube")
        {
            collided = false;
        }



        if (rotation)
        {
            transform.Rotate(new Vector3(0, 0, -2));
        }



        camPos2MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }



    void OnMouseDown()
    {

        oldpos = transform.localPosition;
        // Grab offset keeps the cube's point under the cursor fixed during the drag.
        grabX = oldpos.x - camPos2MousePos.x;
        grabY = oldpos.y - camPos2MousePos.y;
        mousedrag = true;
        rb2D.isKinematic = false;
    }

    void OnMouseDrag()
    {

        if (!collided)
        {
            oldpos = transform.localPosition;
            // Example: mouse x 2.3 with grabX -0.6 gives 1.7, which rounds to 2.
            rb2D.MovePosition(new Vector2(Mathf.Round(camPos2MousePos.x + grabX), Mathf.Round(camPos2MousePos.y + grabY)));
        }
    }

    void OnMouseUp()
    {
        mousedrag = false;
        rb2D.isKinematic = true;
        rb2D.MovePosition(oldpos);

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        collided = true;
        Debug.Log("Col");
        // Saves the contact position as the place the cube returns to on release.
        oldpos = rb2D.position;
    }

    void OnTriggerExit2D(Collider2D collision)
    {
    }

}
