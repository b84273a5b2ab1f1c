/*
 * Lets the player take bites out of a picture. A press inside the rectangle x between -2.49 and
 * 1.97 and y between -3.42 and 3.89 clones the DepthMask object at the tapped point. It also
 * counts the bite in GameManager.eatCount and plays EatSound. The cursor is hidden and
 * ActionDownEvent is raised on every press, whether or not it hit the rectangle.
 */
using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
public class EatScript2 : MonoBehaviour
 {
    #region Public Events

    public event System.Action ActionDownEvent;

    public event System.Action ActionMoveEvent;

    public event System.Action ActionUpEvent;

    #endregion

    #region Members

    /// <summary>
    /// Screen point.
    /// </summary>
   
	    private Vector3 screenPoint;
		private Vector3 tapPoint;

		

    #endregion
    #region Methods
	int i;
	
    private void OnMouseDown ()
        {
		 tapPoint = Camera.main.ScreenToWorldPoint(
				new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
			
			// Mask
			if(tapPoint.x<1.97f){
				if(tapPoint.x>-2.49f){
					if(tapPoint.y<3.89f){
						if(tapPoint.y>-3.42f){
				
						
						
						// Each hit adds one more mask clone at z 0 and one more to eatCount. A
						// press outside the rectangle adds neither.
						Instantiate(GameObject.Find("DepthMask"),new Vector3(tapPoint.x,tapPoint.y,0.0f),Quaternion.identity);
						GameManager.Instance.eatCount+=1;
						
						GameObject.Find("EatSound").audio.Play();
						Debug.Log("eat Mask");
						}
					}
				}
			}
		 
		Screen.showCursor=false;
        // Handle the click event.
        if (ActionDownEvent != null)
            {
                ActionDownEvent();
            }
        }
		

    #endregion
}
