/*
 * Lets a press on this UI entry spawn a copy of a prefab after a long enough swipe in an enabled
 * direction. The copy follows the pointer, and on release it is either set into the "DollsCollect"
 * holder or dropped away. OnPointerDown arms the gesture; each held frame runs SwipeDetection then
 * Drags, and release runs Drop_Func. The gesture state lives in firstPressPos, inst, objDrag and
 * move, and the ScrollRect is switched off while a copy is carried.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class DollDrag : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Pointer position at the press, in screen pixels; the swipe is measured from here.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    /// <summary>
    /// Pixel offset from the press point; overwritten with its unit vector once a direction's
    /// distance threshold is met.
    /// </summary>
    private Vector2 currentSwipe;

    public ScrollRect srct;
    public GameObject preFabInst;

    /// <summary>
    /// Carried copy, or null when none is being carried.
    /// </summary>
    public GameObject move;

    private bool objDrag = true;
    /// <summary>
    /// Set when this gesture has spawned a copy; it stops further spawns and lets Drop_Func know a
    /// copy needs placing.
    /// </summary>
    private bool inst;
    /// <summary>
    /// Each flag enables one swipe direction for spawning; several may be enabled together.
    /// </summary>
    public bool up;
    public bool down;
    public bool left;
    public bool right;
    void Start()
    {
        move = null;
    }

    void Update()
    {
        // Runs for any held press, but SwipeDetection only measures after a press began on this
        // entry.
        if (Input.GetMouseButton(0))
        {
            SwipeDetection();
            // Called right after a possible spawn, so a new copy leaves its raw screen-coordinate
            // position within the same frame.
            Drags();
        }
        if (Input.GetMouseButtonUp(0))
        {

            // Each instance runs this on release; Drop_Func does nothing unless this entry holds a
            // spawned copy.
            srct.enabled = true;
            Drop_Func();
            // Clearing move here stops Drags from touching the copy again, whether it was placed
            // or left to fall.
            move = null;
            objDrag = true;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        objDrag = false;
        inst = false;
        OnDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {

        if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
        {
        }
    }



    /// <summary>
    /// Checks down, up, left and right in that order, and spawns at most one copy per press. A
    /// direction fires after a quarter screen of travel along its axis, provided the normalized
    /// swipe keeps the other component inside ±0.5, within 30 degrees of the axis.
    /// </summary>
    public void SwipeDetection()
    {

        // objDrag is set at the start, by the left branch and on every release, and it freezes detection until
        // the next press on this entry.
        if (!objDrag)
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            if (!inst)
            {
                if (down)
                {
                    // Integer division on Screen.height: a height of 1080 gives 270, so y must
                    // drop below -270. An offset of (100, -300) normalizes to about (0.32, -0.95)
                    // and counts as down.
                    if (currentSwipe.y < Screen.height / 4 * -1)
                    {
                        currentSwipe.Normalize();
                        if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                        {
                            Debug.Log("down swipe");
                            if (!inst)
                            {
                                inst = true;
                                move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity) as GameObject;
                                // 0.6 marks a carried copy; a placed one gets 1 and a falling one
                                // 0.5.
                                move.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
                            }
                        }
                    }
                }
                if (up)
                {
                    if (currentSwipe.y > Screen.height / 4 * 1)
                    {
                        currentSwipe.Normalize();
                        if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                        {
                            Debug.Log("up swipe");
                            if (!inst)
                            {
                                inst = true;
                                move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity) as GameObject;
                                move.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
                            }
                        }
                    }
                }
                if (left)
                {
                    // Screen.width is divided the same way, so a 1920-pixel width needs more than
                    // 480 pixels of horizontal travel.
                    if (currentSwipe.x < Screen.width / 4 * -1)
                    {
                        currentSwipe.Normalize();
                        if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                        {
                            Debug.Log("left swipe");
                            if (!inst)
                            {
                                inst = true;
                                objDrag = true;
                                move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity) as GameObject;
                                move.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
                            }
                        }
                    }
                }
                if (right)
                {
                    if (currentSwipe.x > Screen.width / 4 * 1)
                    {
                        currentSwipe.Normalize();
                        if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                        {
                            Debug.Log("right swipe");
                            if (!inst)
                            {
                                inst = true;
                                move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity) as GameObject;
                                move.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
                            }
                        }
                    }
                }
            }
        }

    }
    private void Drags()
    {

        if (move != null)
        {
            var mos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Keeps the copy on z = 0 regardless of the depth from the screen-to-world conversion.
            Vector3 position = new Vector3(mos.x, mos.y, 0f);
            move.transform.position = position;
            // Stops the scroll view from scrolling while a copy is carried; it is re-enabled on
            // release.
            srct.enabled = false;
        }

    }
    /// <summary>
    /// Accepts the copy only when its world position is strictly inside x -2.98 to 1.54 and y -3.97
    /// to 4.33; otherwise LetFall takes it. Does nothing unless inst is set and move is non-null.
    /// </summary>
    public void Drop_Func()
    {
        Debug.Log("inst:" + inst);
        if (inst)
        {
            if (move != null)
            {
                if (move.transform.position.x > -2.98f)
                {
                    if (move.transform.position.x < 1.54f)
                    {
                        if (move.transform.position.y > -3.97f)
                        {
                            if (move.transform.position.y < 4.33f)
                            {

                                Debug.Log("move object rect" + inst);
                                // Cleared so a later release cannot place again without a fresh
                                // press.
                                inst = false;
                                // Requires a scene object named "DollsCollect"; GameObject.Find
                                // returns null otherwise and the .transform access throws.
                                if (GameObject.Find("DollsCollect").transform.childCount > 0)
                                {
                                    // Destroy takes effect at the end of the frame, so childCount
                                    // does not shrink during the loop and all earlier children go,
                                    // leaving only the new copy.
                                    for (int i = 0; i < GameObject.Find("DollsCollect").transform.childCount; i++)
                                    {
                                        Destroy(GameObject.Find("DollsCollect").transform.GetChild(i).gameObject);
                                    }
                                    move.transform.SetParent(GameObject.Find("DollsCollect").transform);
                                }
                                else
                                {
                                    move.transform.SetParent(GameObject.Find("DollsCollect").transform);
                                }

                                if (move != null)
                                {
                                    // Puts the copy at a fixed world position at full scale, then
                                    // plays the sound and particles and sets the manager's
                                    // dollCheck flag.
                                    move.transform.position = new Vector2(-0.254534f, 1.939426f);
                                    move.transform.localScale = new Vector2(1, 1);
                                    GameObject.Find("D_ChangeSound").audio.Play();
                                    GameManager.Instance.dollCheck= true;
                                    GameObject.Find("BgParticls1").particleSystem.Play();
                                }

                                move = null;

                            }
                            else
                                LetFall();
                        }
                        else
                            LetFall();
                    }
                    else
                        LetFall();
                }
                else
                    LetFall();
            }
        }

    }
    /// <summary>
    /// Adds a gravity-driven Rigidbody with a small push along the negative forward axis of this
    /// entry's transform, shrinks the copy to 0.5 and destroys it after one second. Expects move to
    /// be non-null, which Drop_Func checks first.
    /// </summary>
    private void LetFall()
    {
        move.AddComponent<Rigidbody>();
        move.GetComponent<Rigidbody>().AddForce(-transform.forward * 10f);
        move.GetComponent<Rigidbody>().useGravity = true;
        move.transform.localScale = new Vector2(.5f, .5f);
        Destroy(move, 1);
    }

}
