using UnityEngine;

/// <summary>
/// Each tap inside the cake area stamps a depth mask copy to look like a bite.
/// </summary>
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
		private Vector3 offset;

		

    #endregion
    #region Methods
	int i;
	
    private void OnMouseDown ()
        {
		 // Here offset holds the tap's world position, not a grab offset.
		 offset = Camera.main.ScreenToWorldPoint(
				new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
			
			// Mask
			if(offset.x<1.97f){
				if(offset.x>-2.49f){
					if(offset.y<3.89f){
						if(offset.y>-3.42f){
				
						
						
						// Copies the existing DepthMask object at the tap point; the tap count is
						// kept in GameManager.
						Instantiate(GameObject.Find("DepthMask"),new Vector3(offset.x,offset.y,0.0f),Quaternion.identity);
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
