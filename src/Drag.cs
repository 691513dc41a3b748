/*
 * Makes the object it sits on draggable with the mouse, and while it is dragged, tests its
 * position against named zone objects to drive several minigame scenes. OnMouseDown records the
 * grab offset and the start position, and plays a click for listed names. OnMouseDrag moves the
 * object each frame and runs the drop checks for whichever object name matches. OnMouseUp puts the
 * object back at the recorded start position. The checks share state in GameManager.Instance (lamb
 * counters, piece_number, box flags) and call scene controllers found at runtime. Each handler
 * also raises its matching event, and a release that finds all six lamb counters set closes the
 * door and then sends the truck off through movetruck.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;
using UnityEngine.UI;


/// <summary>
/// Unity only sends OnMouseDown, OnMouseDrag and OnMouseUp to objects with a collider, so this
/// attribute makes sure a BoxCollider is present when the component is added.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Raised at the end of OnMouseDown, after the start position is stored, so listeners can read
    /// pos.
    /// </summary>
    public event Action ActionDownEvent;
    /// <summary>
    /// Raised once per drag frame, after the position update and all drop checks for that frame.
    /// </summary>
    public event Action ActionMoveEvent;
    /// <summary>
    /// Raised on release right after the object is put back at pos, and before the lamb completion
    /// check runs.
    /// </summary>
    public event Action ActionUpEvent;

    /// <summary>
    /// Only its z is used, as the depth passed to ScreenToWorldPoint in both OnMouseDown and
    /// OnMouseDrag, so the grab and drag points are converted at the same distance from the camera.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at the moment of the press, kept so the
    /// object does not jump to centre on the cursor while dragged.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Position at the moment of the press; OnMouseUp moves the object back here. OnMouseDrag uses
    /// its own local pos and leaves this field untouched.
    /// </summary>
    public Vector3 pos;

    /// <summary>
    /// Runs once when the press starts on this object's collider.
    /// </summary>
    void OnMouseDown()
    {
        // For example, if the object is at (1, 2, 0) and the cursor maps to (0.5, 1.5, 0), offset
        // is (0.5, 0.5, 0), and each drag frame adds it back to the cursor point.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        // Each listed name plays the AudioSource on the object named "click"; any other name, such
        // as knife, presses silently. The scene must contain an active "click" object, or
        // GameObject.Find returns null and the call throws.
        if (gameObject.transform.name == "box1_7")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "box2_7")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "box3_7")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "box4_7")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "box5_7")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "box6_7")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "lamb1")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "lamb2")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "lamb3")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "lamb4")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "lamb5")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "lamb6")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "piece1")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "piece2")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }
        if (gameObject.transform.name == "piece3")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }
        if (gameObject.transform.name == "piece4")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "piece11")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "piece22")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "piece33")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        if (gameObject.transform.name == "piece44")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        // Must be stored before the drag starts, because OnMouseUp restores exactly this value.
        pos = gameObject.transform.position;
        Cursor.visible = true;

        // The null check lets the press work when nothing has subscribed.
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    /// <summary>
    /// Called every frame while the button is held after a press on this object, so every zone
    /// check below can fire many times during one drag.
    /// </summary>
    private void OnMouseDrag()
    {
        Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        // This local pos hides the pos field, so the field keeps the press position for OnMouseUp.
        Vector3 pos = Camera.main.ScreenToWorldPoint(mousePoint) + offset;

        transform.position = pos;

        // Each lamb checks the "rect" renderer's bounds on x and y only; z is ignored, and the
        // strict comparisons mean a point exactly on the edge counts as outside.
        if (gameObject.transform.name == "lamb1")
        {
            if (pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y &&
                pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y)
            {
                // Slides the lamb over one second to its fixed slot; the six lambs share the same
                // y and step along x to the right from lamb1 to lamb6.
                GameObject.Find("lamb1").transform.DOMove(new Vector2(-2.97858f, -0.8021741f), 1f);
                // Lambs get sorting orders 2, 4, 6, 8, 10 and 12, so each later lamb draws over
                // the one before it.
                GameObject.Find("lamb1").GetComponent<tk2dSprite>().SortingOrder = 2;
                // A zero-duration scale to zero hides finger1 at once.
                GameObject.Find("finger1").transform.DOScale(new Vector2(0f, 0f),0f);

                // Incremented on every drag frame spent inside the zone, so the value can go well
                // past 1; OnMouseUp therefore tests each counter with >= 1.
                GameManager.Instance.i1++;

            }

        }

        // Same drop as lamb1, with its own slot, sorting order 4 and counter i2.
        if (gameObject.transform.name == "lamb2")
        {
            if (pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y &&
                pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y)
            {
                GameObject.Find("lamb2").transform.DOMove(new Vector2(-2.45858f, -0.8021741f), 1f);
                GameObject.Find("lamb2").GetComponent<tk2dSprite>().SortingOrder = 4;
                GameObject.Find("finger1").transform.DOScale(new Vector2(0f, 0f), 0f);

                GameManager.Instance.i2++;

            }
        }

        // Same drop, slot further right, order 6, counter i3.
        if (gameObject.transform.name == "lamb3")
        {
            if (pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y &&
                pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y)
            {
                GameObject.Find("lamb3").transform.DOMove(new Vector2(-1.89858f, -0.8021741f), 1f);
                GameObject.Find("lamb3").GetComponent<tk2dSprite>().SortingOrder = 6;
                GameObject.Find("finger1").transform.DOScale(new Vector2(0f, 0f), 0f);

                GameManager.Instance.i3++;
            }
        }

        // Same drop, order 8, counter i4.
        if (gameObject.transform.name == "lamb4")
        {
            if (pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y &&
                pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y)
            {
                GameObject.Find("lamb4").transform.DOMove(new Vector2(-1.3485f, -0.8021741f), 1f);
                GameObject.Find("lamb4").GetComponent<tk2dSprite>().SortingOrder = 8;
                GameObject.Find("finger1").transform.DOScale(new Vector2(0f, 0f), 0f);

                GameManager.Instance.i4 = GameManager.Instance.i4+1;
            }
        }

        // Same drop, order 10, counter i5.
        if (gameObject.transform.name == "lamb5")
        {
            if (pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y &&
                pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y)
            {
                GameObject.Find("lamb5").transform.DOMove(new Vector2(-0.8478f, -0.8021741f), 1f);
                GameObject.Find("lamb5").GetComponent<tk2dSprite>().SortingOrder = 10;
                GameObject.Find("finger1").transform.DOScale(new Vector2(0f, 0f), 0f);

                GameManager.Instance.i5 = GameManager.Instance.i5 +1;
                
            }
        }

        // Same drop for the last lamb, rightmost slot, order 12, counter i6; once all six counters
        // reach 1, the next release starts the truck sequence.
        if (gameObject.transform.name == "lamb6")
        {
            if (pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y &&
                pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y)
            {
                GameObject.Find("lamb6").transform.DOMove(new Vector2(-0.2978f, -0.8021741f), 1f);
                GameObject.Find("lamb6").GetComponent<tk2dSprite>().SortingOrder = 12;
                GameObject.Find("finger1").transform.DOScale(new Vector2(0f, 0f), 0f);

                GameManager.Instance.i6 = GameManager.Instance.i6 + 1;

            }
        }

        // GameManager.Instance.piece_number picks which of the five cut calls the knife triggers;
        // the five blocks differ only in the number checked, the piece raised and the SceneSix
        // method called.
        if (GameManager.Instance.piece_number == 1 && gameObject.transform.name == "knife")
        {
            // Runs on every drag frame of the knife, inside the zone or not, pausing every tween
            // with id "5".
            DOTween.Pause("5");
            

            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                // Order 13 puts the knife over the lambs' highest order of 12.
                GameObject.Find("knife").GetComponent<tk2dSprite>().SortingOrder = 13;
               

                // Called on each frame the knife stays in the zone, not once; a SceneSix component
                // must exist in the scene.
                FindObjectOfType<SceneSix>().cut_piece1();

            }

        }

        if (GameManager.Instance.piece_number == 2 && gameObject.transform.name == "knife")
        {
            DOTween.Pause("5");
            

            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                GameObject.Find("knife").GetComponent<tk2dSprite>().SortingOrder = 13;

                 // Order 14 keeps the piece being cut drawn above the knife at 13; the
                 // piece_number 1 branch does not change piece1's order.
                 GameObject.Find("piece2").GetComponent<tk2dSprite>().SortingOrder = 14;

                FindObjectOfType<SceneSix>().cut_piece2();

            }

        }

        if (GameManager.Instance.piece_number == 3 && gameObject.transform.name == "knife")
        {
            DOTween.Pause("5");
            

            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                GameObject.Find("knife").GetComponent<tk2dSprite>().SortingOrder = 13;

                GameObject.Find("piece3").GetComponent<tk2dSprite>().SortingOrder = 14;

                FindObjectOfType<SceneSix>().cut_piece3();

            }

        }

        if (GameManager.Instance.piece_number == 4 && gameObject.transform.name == "knife")
        {
            DOTween.Pause("5");
           

            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                GameObject.Find("knife").GetComponent<tk2dSprite>().SortingOrder = 13;

                GameObject.Find("piece4").GetComponent<tk2dSprite>().SortingOrder = 14;

                FindObjectOfType<SceneSix>().cut_piece4();

            }

        }

        if (GameManager.Instance.piece_number == 5 && gameObject.transform.name == "knife")
        {
            DOTween.Pause("5");
            

            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                GameObject.Find("knife").GetComponent<tk2dSprite>().SortingOrder = 13;

                GameObject.Find("piece5").GetComponent<tk2dSprite>().SortingOrder = 14;

                FindObjectOfType<SceneSix>().cut_piece5();

            }

        }

        // piece1 to piece4 each have their own zone, rect to rect4, and call the matching
        // SceneSeven move method on each frame they are inside it.
        if (gameObject.transform.name == "piece1")
        {
            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
            pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
            pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
            pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect found");

                FindObjectOfType<SceneSeven>().piece1move();

            }
        }

        // Uses rect2, not rect, so piece2 only counts in its own zone.
        if (gameObject.transform.name == "piece2")
        {
            if (pos.x > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.x &&
            pos.y > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.y &&
            pos.x < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.x &&
            pos.y < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect2 found");

                FindObjectOfType<SceneSeven>().piece2move();

            }
        }

        // Uses rect3 and piece3move.
        if (gameObject.transform.name == "piece3")
        {
            if (pos.x > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.x &&
            pos.y > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.y &&
            pos.x < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.x &&
            pos.y < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect3 found");

                FindObjectOfType<SceneSeven>().piece3move();

            }
        }

        // Uses rect4 and piece4move.
        if (gameObject.transform.name == "piece4")
        {
            if (pos.x > GameObject.Find("rect4").GetComponent<Renderer>().bounds.min.x &&
            pos.y > GameObject.Find("rect4").GetComponent<Renderer>().bounds.min.y &&
            pos.x < GameObject.Find("rect4").GetComponent<Renderer>().bounds.max.x &&
            pos.y < GameObject.Find("rect4").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect4 found");

                FindObjectOfType<SceneSeven>().piece4move();


            }
        }

        //-----------pieces seven-------------

        if (gameObject.transform.name == "piece11")
        {
            // piece11 to piece44 reuse the same four zones as piece1 to piece4 but call the
            // double-digit SceneSeven methods.
            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
            pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
            pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
            pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect found");

                FindObjectOfType<SceneSeven>().piece11move();

            }
        }

        // piece22 pairs with rect2.
        if (gameObject.transform.name == "piece22")
        {
            if (pos.x > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.x &&
            pos.y > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.y &&
            pos.x < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.x &&
            pos.y < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect2 found");

                FindObjectOfType<SceneSeven>().piece22move();

            }
        }

        // piece33 pairs with rect3.
        if (gameObject.transform.name == "piece33")
        {
            if (pos.x > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.x &&
            pos.y > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.y &&
            pos.x < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.x &&
            pos.y < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect3 found");

                FindObjectOfType<SceneSeven>().piece33move();

            }
        }

        // piece44 pairs with rect4.
        if (gameObject.transform.name == "piece44")
        {
            if (pos.x > GameObject.Find("rect4").GetComponent<Renderer>().bounds.min.x &&
            pos.y > GameObject.Find("rect4").GetComponent<Renderer>().bounds.min.y &&
            pos.x < GameObject.Find("rect4").GetComponent<Renderer>().bounds.max.x &&
            pos.y < GameObject.Find("rect4").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect4 found");

                FindObjectOfType<SceneSeven>().piece44move();


            }
        }

        //------------Last scene-------------

        if (gameObject.transform.name == "box1_7")
        {
            // All six boxes share the single "rect" zone, so they can be dropped in any order;
            // only the flag each one sets differs.
            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect4 found");

                // Each box sets its own flag (a to f) to 1. Repeat drops leave it at 1.
                // It is set before checkcompleted, so the check made in this frame sees this box.
                GameManager.Instance.a = 1;


                FindObjectOfType<LastScene>().checkcompleted();
            }
        }

        // Sets b for box2_7, then asks LastScene to check again.
        if (gameObject.transform.name == "box2_7")
        {
            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect4 found");


                GameManager.Instance.b = 1;


                FindObjectOfType<LastScene>().checkcompleted();
            }
        }

        // Sets c for box3_7.
        if (gameObject.transform.name == "box3_7")
        {
            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect4 found");

                GameManager.Instance.c = 1;


                FindObjectOfType<LastScene>().checkcompleted();
            }
        }

        // Sets d for box4_7.
        if (gameObject.transform.name == "box4_7")
        {
            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect4 found");

                GameManager.Instance.d = 1;


                FindObjectOfType<LastScene>().checkcompleted();
            }
        }

        // Sets e for box5_7.
        if (gameObject.transform.name == "box5_7")
        {
            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect4 found");


                GameManager.Instance.e = 1;


                FindObjectOfType<LastScene>().checkcompleted();
            }
        }

        // Sets f for box6_7; checkcompleted is called on each frame inside the zone, with
        // whichever flags are set by then.
        if (gameObject.transform.name == "box6_7")
        {
            if (pos.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x &&
                pos.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y &&
                pos.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x &&
                pos.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                Debug.Log("rect4 found");


                GameManager.Instance.f = 1;


                FindObjectOfType<LastScene>().checkcompleted();
            }
        }

        // Raised after the position update and every check above have run for this frame.
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    /// <summary>
    /// Runs when the button is released after a press on this object.
    /// </summary>
    private void OnMouseUp()
    {
        Cursor.visible = true;

        // Restores the press position from OnMouseDown. The drop checks have already acted during
        // the drag, so the release itself decides nothing except the lamb completion below.
        gameObject.transform.position = pos;

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        // This is checked on every release of any draggable. The release that finds all six lambs
        // in the zone starts the door and truck sequence, and clears the counters so that no later
        // release starts it again.
        if (GameManager.Instance.i1 >= 1 && GameManager.Instance.i2 >= 1 && GameManager.Instance.i3 >= 1 && GameManager.Instance.i4 >= 1 && GameManager.Instance.i5 >= 1 && GameManager.Instance.i6 >= 1)
        {
            GameManager.Instance.i1 = GameManager.Instance.i2 = GameManager.Instance.i3 = GameManager.Instance.i4 = GameManager.Instance.i5 = GameManager.Instance.i6 = 0;

            // WorldAxisAdd rotates relative to the current angle, adding 112.21 degrees to close
            // the door. The truck only leaves after the door tween completes.
            GameObject.Find("door").transform.DORotate(new Vector3(112.21f, 0, 0), 2, RotateMode.WorldAxisAdd).OnComplete(movetruck);

            // Parenting the lambs to the truck makes them ride along when movetruck moves it. This
            // runs straight after the two-second door tween starts, so it is in place well before
            // movetruck is called.
            GameObject.Find("lamb1").transform.parent = GameObject.Find("truck").transform;
            GameObject.Find("lamb2").transform.parent = GameObject.Find("truck").transform;
            GameObject.Find("lamb3").transform.parent = GameObject.Find("truck").transform;
            GameObject.Find("lamb4").transform.parent = GameObject.Find("truck").transform;
            GameObject.Find("lamb5").transform.parent = GameObject.Find("truck").transform;
            GameObject.Find("lamb6").transform.parent = GameObject.Find("truck").transform;
        }

    }

    /// <summary>
    /// Called only from the door tween's OnComplete, so it runs once per completed door close.
    /// </summary>
    void movetruck()
    {
        
        // Starts or resumes every tween with id "2".
        DOTween.Play("2");

        // Moves the truck to x = -10 over four seconds after a 0.2 second delay; y and z stay as
        // they are.
        GameObject.Find("truck").transform.DOMoveX(-10f, 4f).SetDelay(0.2f);

        // Slides the "next" object to x = 4 in half a second, starting two seconds in, while the
        // truck is still moving.
        GameObject.Find("next").transform.DOMoveX(4f, 0.5f).SetDelay(2);

        // A SceneOne component must be in the scene; both SceneOne calls here depend on it.
        FindObjectOfType<SceneOne>().fingerdestroy();

        // Plays the AudioSource on the object named "truck_sound", which must exist in the scene.
        GameObject.Find("truck_sound").GetComponent<AudioSource>().Play();

        FindObjectOfType<SceneOne>().sheepsoundstop();
    }


}
