/*
 * Lets a press on this UI entry spawn a copy of a prefab once the pointer is swiped far enough in
 * an enabled direction. The copy is carried under the pointer, and on release it is either settled
 * into the "CakesCollect" holder or dropped away. OnPointerDown arms the gesture; Update then
 * calls SwipeDetection and Drags each frame the button is held, and Drop_Func on release.
 * firstPressPos, inst, objDrag and move carry the gesture state between these calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class CakesDrag : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Screen-space pointer position taken on press; every swipe offset is measured from it.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    /// <summary>
    /// Raw pixel offset from the press point, replaced by its unit vector once a distance threshold
    /// is passed.
    /// </summary>
    private Vector2 currentSwipe;

    public ScrollRect srct;
    public GameObject preFabInst;

    /// <summary>
    /// The spawned copy while it is being carried; null when nothing is carried.
    /// </summary>
    public GameObject move;

    /// <summary>
    /// OnPointerDown clears it; while it is false, each held frame recomputes currentSwipe.
    /// </summary>
    private bool objDrag = true;
    /// <summary>
    /// True once a copy has been spawned in the current gesture; it blocks further spawns and tells
    /// Drop_Func there is something to place.
    /// </summary>
    private bool inst;
    /// <summary>
    /// These four flags pick which swipe directions may spawn a copy; more than one can be on at
    /// once.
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

        // Polled globally, so it runs while any press is held; objDrag keeps it from acting unless
        // the press began on this entry.
        if (Input.GetMouseButton(0))
        {
            SwipeDetection();
            // Drags runs in the same frame as a spawn, so the copy is moved from raw screen
            // coordinates to the pointer's world position before rendering.
            Drags();
        }
        if (Input.GetMouseButtonUp(0))
        {

            // Every instance runs this release branch; Drop_Func acts only if this entry spawned a
            // copy.
            srct.enabled = true;
            Drop_Func();
            // Clearing move after Drop_Func stops Drags from moving the copy again, whether it was
            // placed or is falling.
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
    /// Directions are tried in the order down, up, left, right, and at most one copy is spawned per
    /// press. Each direction needs a quarter screen of travel along its axis. Its normalized
    /// direction must also keep the other component within ±0.5, which means within 30 degrees of
    /// that axis.
    /// </summary>
    public void SwipeDetection()
    {

        // objDrag, set at the start, by the left branch and on every release, stops swipe measuring until the
        // next press on this entry.
        if (!objDrag)
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            if (!inst)
            {
                if (down)
                {
                    // Screen.height is an int, so the threshold uses integer division: a
                    // 1080-pixel screen gives 1080 / 4 = 270, and y must fall below -270. A swipe
                    // of (100, -300) passes; normalized it is about (0.32, -0.95), and 0.32 is
                    // inside ±0.5, so it counts as down.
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
                                // The 0.6 scale marks a carried copy; placing sets it to 1 and a
                                // fall to 0.5.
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
                    // The horizontal threshold uses Screen.width the same way, for example 1920 /
                    // 4 = 480 pixels.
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
            // z is forced to 0 so the copy stays on the scene plane whatever depth the conversion
            // returns.
            Vector3 position = new Vector3(mos.x, mos.y, 0f);
            move.transform.position = position;
            // Keeps the scroll view from scrolling along with the carried copy; Update re-enables
            // it on release.
            srct.enabled = false;
        }

    }
    /// <summary>
    /// Places the carried copy only when its world position lies strictly inside x -2.98 to 1.15
    /// and y -3.97 to 1.15; any miss sends it to LetFall. Without inst and a non-null move, a
    /// release does nothing.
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
                    if (move.transform.position.x < 1.15f)
                    {
                        if (move.transform.position.y > -3.97f)
                        {
                            if (move.transform.position.y < 1.15f)
                            {

                                Debug.Log("move object rect" + inst);
                                // Cleared here so a later release without a new press cannot reach
                                // this block again.
                                inst = false;
                                // The scene must hold an object named "CakesCollect";
                                // GameObject.Find returns null otherwise and the .transform access
                                // throws.
                                if (GameObject.Find("CakesCollect").transform.childCount > 0)
                                {
                                    // Destroy is deferred to the end of the frame, so childCount
                                    // stays fixed through this loop and every earlier child is
                                    // removed, leaving only the new copy.
                                    for (int i = 0; i < GameObject.Find("CakesCollect").transform.childCount; i++)
                                    {
                                        Destroy(GameObject.Find("CakesCollect").transform.GetChild(i).gameObject);
                                    }
                                    move.transform.SetParent(GameObject.Find("CakesCollect").transform);
                                }
                                else
                                {
                                    move.transform.SetParent(GameObject.Find("CakesCollect").transform);
                                }

                                if (move != null)
                                {
                                    // Snaps the copy to a fixed world position at full scale and
                                    // sets the manager's cakeCheck flag. It then zeroes the scale
                                    // of the object named "Cake" and plays the change sound and
                                    // particle effect.
                                    move.transform.position = new Vector2(-0.2310032f, -1.503985f);
                                    GameManager.Instance.cakeCheck = true;
                                    GameObject.Find("Cake").transform.localScale = new Vector2(0, 0);
                                    move.transform.localScale = new Vector2(1, 1);
                                    GameObject.Find("ChangeSound").audio.Play();
                                    GameObject.Find("EndParticls").particleSystem.Play();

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
    /// Gives the copy a gravity-driven Rigidbody and a small push along the negative forward axis
    /// of this entry's own transform. It then shrinks the copy to 0.5 and destroys it after one
    /// second. Callers must ensure move is non-null, as Drop_Func does.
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
