/*
 * Drag-and-drop handler for the kitchen items, which also drives the game steps tied to where an
 * item is dropped. On press it records the gap between the object and the pointer in world space
 * and hides the cursor. While dragging, the object follows the pointer, and its name picks a
 * rectangle and an action. The six ingredients remove their own Drag once inside and are tweened
 * into a pouring pose, while SceneOne is told to add them. Mixer and CreamBag stay draggable, and
 * they start or pause mixing or filling as they enter or leave their area, while Bowl snaps into
 * place and hands ONBtn over to SceneTwo. On release, objects spring back to fixed rest points and
 * the cursor comes back.
 */
using UnityEngine;

/// <summary>
/// The OnMouse callbacks need a collider, so adding this component, as SceneTwo does with
/// AddComponent, also adds a BoxCollider if the object has none.
/// </summary>
[RequireComponent(typeof (BoxCollider))]
public class Drag : MonoBehaviour
 {
    #region Public Events

    /// <summary>
    /// Raised from OnMouseDown after the drag offset is stored, so subscribers see a drag already
    /// under way.
    /// </summary>
    public event System.Action ActionDownEvent;

    /// <summary>
    /// Raised at the end of every OnMouseDrag call, after the name-specific checks have run.
    /// </summary>
    public event System.Action ActionMoveEvent;

    /// <summary>
    /// Raised first in OnMouseUp, before the object is tweened back to its rest point.
    /// </summary>
    public event System.Action ActionUpEvent;

    #endregion

    #region Members

    /// <summary>
    /// Screen point.
    /// </summary>
   
	    private Vector3 screenPoint;
		/// <summary>
		/// World-space vector from the pointer to the object at press time. Example: object at (1,
		/// 0) and press at (0.5, 0) give an offset of (0.5, 0), and moving the pointer to (2, 1)
		/// puts the object at (2.5, 1), so the object does not jump to the pointer.
		/// </summary>
		private Vector3 offset;

		
		
    #endregion
   
    #region Methods

    private void OnMouseDown ()
        {
		
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
				new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// The cursor stays hidden for the whole drag and is shown again in OnMouseUp or OnDestroy.
		Screen.showCursor=false;
        // Handle the click event.
        if (ActionDownEvent != null)
            {
                ActionDownEvent();
            }
			
			if(gameObject.name=="Bowl"){
			// Stops the ping-pong hint that SceneTwo.ONBtn_Func starts, then parks it at x -5.38,
			// the same x the scenes use to put their hints away.
			iTween.Stop(GameObject.Find("Indication2"),"MoveTo");
			GameObject.Find("Indication2").transform.position=new Vector2(-5.38f,1.15f);
			
															}
        }
		
    private void OnMouseDrag ()
        {
			
			// Runs every frame the button is held, and the position is set before the checks, so
			// they test where the object is this frame.
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = curPosition;
			
			/*
			 * Dough Start
			 */
			if(gameObject.name=="CornFlour"){
				// The drop zone for the ingredients is x between -2.08 and 1.62 and y between
				// -3.47 and -0.74, with strict bounds. Example: (0, -2) is inside, while (0, -0.5)
				// and (1.62, -2) are outside.
				if(gameObject.transform.position.x>-2.08f){
					if(gameObject.transform.position.x<1.62f){
						if(gameObject.transform.position.y>-3.47f){
							if(gameObject.transform.position.y<-0.74f){
							    // Destroy takes effect at the end of the frame, so the rest of
							    // this call still runs, including ActionMoveEvent. After that, no
							    // more drag frames arrive and the ingredient cannot be added
							    // twice, and OnDestroy shows the cursor again.
							    Destroy(gameObject.GetComponent<Drag>());
								
								// Tilts the item to 81.44 degrees and moves it over the bowl in
								// 0.2 s to make the pouring pose.
								iTween.RotateTo(gameObject ,iTween.Hash("z", 81.44f, "time", 0.2f, "easetype",iTween.EaseType.linear));
								iTween.MoveTo(gameObject ,iTween.Hash("x",1.267182f,"y", 0.7251933f, "time", 0.2f, "easetype",iTween.EaseType.linear));	
								// SceneOne on the Scene_1 object handles the effect of adding the
								// ingredient.
								GameObject.Find("Scene_1").GetComponent<SceneOne>().CornAdding();
							    GameObject.Find("FlourSound").audio.Play();	
							}
						}
					}
				}
			}
			// Sugar uses the same zone, pose and FlourSound as CornFlour.
			if(gameObject.name=="Sugar"){
				if(gameObject.transform.position.x>-2.08f){
					if(gameObject.transform.position.x<1.62f){
						if(gameObject.transform.position.y>-3.47f){
							if(gameObject.transform.position.y<-0.74f){
							    Destroy(gameObject.GetComponent<Drag>());
								
								iTween.RotateTo(gameObject ,iTween.Hash("z", 81.44f, "time", 0.2f, "easetype",iTween.EaseType.linear));
								iTween.MoveTo(gameObject ,iTween.Hash("x",1.267182f,"y", 0.7251933f, "time", 0.2f, "easetype",iTween.EaseType.linear));
								GameObject.Find("Scene_1").GetComponent<SceneOne>().SugarAdding();
							    GameObject.Find("FlourSound").audio.Play();	
							}
						}
					}
				}
				}
			// BakingPowder uses the same zone, pose and FlourSound as CornFlour.
			if(gameObject.name=="BakingPowder"){
				if(gameObject.transform.position.x>-2.08f){
					if(gameObject.transform.position.x<1.62f){
						if(gameObject.transform.position.y>-3.47f){
							if(gameObject.transform.position.y<-0.74f){
							    Destroy(gameObject.GetComponent<Drag>());
								
								iTween.RotateTo(gameObject ,iTween.Hash("z", 81.44f, "time", 0.2f, "easetype",iTween.EaseType.linear));
								iTween.MoveTo(gameObject ,iTween.Hash("x",1.267182f,"y", 0.7251933f, "time", 0.2f, "easetype",iTween.EaseType.linear));	
								GameObject.Find("Scene_1").GetComponent<SceneOne>().BakingPowderAdding();
							    GameObject.Find("FlourSound").audio.Play();	
							}
						}
					}
				}
			}
										
			if(gameObject.name=="Flour"){
				if(gameObject.transform.position.x>-2.08f){
					if(gameObject.transform.position.x<1.62f){
						if(gameObject.transform.position.y>-3.47f){
							if(gameObject.transform.position.y<-0.74f){
							    Destroy(gameObject.GetComponent<Drag>());
								
								// Flour tilts the other way, to 297.45 degrees, and pours from the
								// left at x -0.98, not the right.
								iTween.RotateTo(gameObject ,iTween.Hash("z", 297.45f, "time", 0.2f, "easetype",iTween.EaseType.linear));
								iTween.MoveTo(gameObject ,iTween.Hash("x",-0.9757365f,"y", 0.978426f, "time", 0.2f, "easetype",iTween.EaseType.linear));	
								GameObject.Find("Scene_1").GetComponent<SceneOne>().FlourAdding();
							    GameObject.Find("FlourSound").audio.Play();	
							}
						}
					}
				}
			}
			
			if(gameObject.name=="MilkJug"){
				if(gameObject.transform.position.x>-2.08f){
					if(gameObject.transform.position.x<1.62f){
						if(gameObject.transform.position.y>-3.47f){
							if(gameObject.transform.position.y<-0.74f){
							    Destroy(gameObject.GetComponent<Drag>());
								
								iTween.RotateTo(gameObject ,iTween.Hash("z", 81.44f, "time", 0.2f, "easetype",iTween.EaseType.linear));
								iTween.MoveTo(gameObject ,iTween.Hash("x",1.267182f,"y", 0.7251933f, "time", 0.2f, "easetype",iTween.EaseType.linear));
								GameObject.Find("Scene_1").GetComponent<SceneOne>().MilkAdding();
							    // Milk is the one ingredient that plays MilkSound rather than
							    // FlourSound.
							    GameObject.Find("MilkSound").audio.Play();	
							}
						}
					}
				}
			}
			if(gameObject.name=="Egg"){
				if(gameObject.transform.position.x>-2.08f){
					if(gameObject.transform.position.x<1.62f){
						if(gameObject.transform.position.y>-3.47f){
							if(gameObject.transform.position.y<-0.74f){
							    Destroy(gameObject.GetComponent<Drag>());
							    
								// The egg is only moved, not rotated, and it lands at x 0.46,
								// between the two pouring spots.
								iTween.MoveTo(gameObject ,iTween.Hash("x",0.4635901f,"y", 0.7251933f, "time", 0.2f, "easetype",iTween.EaseType.linear));	
								GameObject.Find("Scene_1").GetComponent<SceneOne>().EggAdding();
							    GameObject.Find("EggSound").audio.Play();	
							}
						}
					}
				}
			}
			// Mixer keeps its Drag, so MixingFunc is called on every frame it spends inside the
			// zone. Each of the four else branches, one for each bound that fails, puts the idle
			// sprite back, stops the sound and pauses the mixing animation.
			if(gameObject.name=="Mixer"){
				if(gameObject.transform.position.x>-2.08f){
					if(gameObject.transform.position.x<1.62f){
						if(gameObject.transform.position.y>-3.47f){
							if(gameObject.transform.position.y<-0.74f){
								GameObject.Find("Scene_1").GetComponent<SceneOne>().MixingFunc();
								// The isPlaying check keeps the per-frame calls from restarting
								// the sound every frame.
								if(GameObject.Find("MixerSound").audio.isPlaying==false){
							     GameObject.Find("MixerSound").audio.Play();	
								}
							}else {
								GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer");
								GameObject.Find("MixerSound").audio.Stop();
								// The pause runs only if the animation is playing, which lets a
								// later MixingFunc call carry on from where it stopped.
								if(GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Playing==true){
									GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Pause();
								}
							}
						}else {
							GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer");
							GameObject.Find("MixerSound").audio.Stop();
							if(GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Playing==true){
								GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Pause();
							}
						}
					}else {
						GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer");
						GameObject.Find("MixerSound").audio.Stop();
						if(GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Playing==true){
							GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Pause();
						}
					}
				}else {
					GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer");
					GameObject.Find("MixerSound").audio.Stop();
					if(GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Playing==true){
						GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Pause();
					}
				}
			}
			
			/*
			 *  Dough End
			*/
			
			
			/*
			 *  Cake Start
			*/
			
			if(gameObject.name=="Bowl"){
				// Bowl has its own zone: x between -2.47 and 2.82 and y between 0.29 and 2.69.
				if(gameObject.transform.position.x>-2.47f){
					if(gameObject.transform.position.x<2.82f){
						if(gameObject.transform.position.y>0.29f){
							if(gameObject.transform.position.y<2.69f){
							    Destroy(gameObject.GetComponent<Drag>());
								
								// Squashes the bowl to 0.5 by 0.3 and snaps it to (0.015, 0.43).
								iTween.ScaleTo(gameObject ,iTween.Hash("x", 0.5f, "y", 0.3f, "time", 0.2f, "easetype",iTween.EaseType.spring));
								iTween.MoveTo(gameObject ,iTween.Hash("x",0.01477483f,"y", 0.4276491f, "time", 0.2f, "easetype",iTween.EaseType.linear));	
								// (-1.38, 1.15) is where SceneTwo also shows the Indication hint.
								GameObject.Find("Indication").transform.position=new Vector2(-1.38f,1.15f);
								GameObject.Find("ONBtn").GetComponent<tk2dButton>().enabled=true;
								// Points the button's ActionUp at OFFBtn_Func, so the next press
								// of ONBtn runs SceneTwo.OFFBtn_Func instead of ONBtn_Func.
								GameObject.Find("ONBtn").GetComponent<tk2dButton>().ActionUp="OFFBtn_Func";
							}
						}
					}
				}
			}
					
			if(gameObject.name=="CreamBag"){
				// The 0.8 scale tween is started again on every drag frame, and OnMouseUp sets the
				// scale back to 1.
				iTween.ScaleTo(GameObject.Find("CreamBag"),iTween.Hash("x",0.8f, "y", 0.8f, "time", 0.2f, "easetype",iTween.EaseType.spring));
				// The cream zone is x between -2.32 and 1.82 and y between -3.3 and 2.
				if(gameObject.transform.position.x>-2.32f){
					if(gameObject.transform.position.x<1.82f){
						if(gameObject.transform.position.y>-3.3f){
							if(gameObject.transform.position.y<2f){
								
								// CreamFilling runs on every frame inside the zone. It resumes a
								// paused CakeCream animation, and its repeated handler assignment
								// replaces the old one instead of adding another.
								GameObject.Find("Scene_3").GetComponent<SceneThree>().CreamFilling();
								if(GameObject.Find("FillingSound").audio.isPlaying==false){
									GameObject.Find("FillingSound").audio.Play();
								}
							}else {
								// Leaving the zone pauses the cream animation and stops the
								// particles, only when the animation is playing. Each of the four
								// else branches does the same.
								if(GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Playing==true){
									GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Pause();
									GameObject.Find("CreamParticls").particleSystem.Stop();
								}
								// The filling sound is stopped only if it is playing.
								if(GameObject.Find("FillingSound").audio.isPlaying==true){
									GameObject.Find("FillingSound").audio.Stop();
								}
							}
						}else {
							if(GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Playing==true){
								GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Pause();
								GameObject.Find("CreamParticls").particleSystem.Stop();
							}
							if(GameObject.Find("FillingSound").audio.isPlaying==true){
								GameObject.Find("FillingSound").audio.Stop();
							}
						}
					}else {
						if(GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Playing==true){
							GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Pause();
							GameObject.Find("CreamParticls").particleSystem.Stop();
						}
						if(GameObject.Find("FillingSound").audio.isPlaying==true){
							GameObject.Find("FillingSound").audio.Stop();
						}
					}
				}else {
					if(GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Playing==true){
						GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Pause();
						GameObject.Find("CreamParticls").particleSystem.Stop();
					}
					if(GameObject.Find("FillingSound").audio.isPlaying==true){
						GameObject.Find("FillingSound").audio.Stop();
					}
				}
			}
			/*
			 *  Cake End
			*/
		// Handle the move event.
        if (ActionMoveEvent != null)
            {
                ActionMoveEvent();
            }
        }

    /// <summary>
    /// When an ingredient or the bowl has already destroyed its Drag, this method is never called.
    /// In that case the return tweens below only run for drops outside the zone.
    /// </summary>
    private void OnMouseUp()
         {
				Screen.showCursor=true;
			
		// Handle the 'touch up' event.
        if (ActionUpEvent != null)
            {
                ActionUpEvent();
            }
			
			/*
			 * Dough Start
			 */
			if(gameObject.name=="CornFlour"){
				// (2.145856, 0.38) is the shared rest point for CornFlour, Sugar, BakingPowder,
				// MilkJug and Egg.
				iTween.MoveTo(gameObject,iTween.Hash("x", 2.145856f ,"y", 0.38f, "time",0.2f , "easetype",iTween.EaseType.spring));
				
			}
			if(gameObject.name=="Sugar"){
				iTween.MoveTo(gameObject,iTween.Hash("x", 2.145856f ,"y", 0.38f, "time",0.2f , "easetype",iTween.EaseType.spring));
				
			}
			if(gameObject.name=="BakingPowder"){
				iTween.MoveTo(gameObject,iTween.Hash("x", 2.145856f ,"y", 0.38f, "time",0.2f , "easetype",iTween.EaseType.spring));
				
			}
			if(gameObject.name=="Flour"){
				// Flour springs back to its own rest point on the left.
				iTween.MoveTo(gameObject,iTween.Hash("x", -1.93f ,"y", 0.66f, "time",0.2f , "easetype",iTween.EaseType.spring));
				
			}
			if(gameObject.name=="MilkJug"){
				iTween.MoveTo(gameObject,iTween.Hash("x", 2.145856f ,"y", 0.38f, "time",0.2f , "easetype",iTween.EaseType.spring));
				
			}
			if(gameObject.name=="Egg"){
				iTween.MoveTo(gameObject,iTween.Hash("x", 2.145856f ,"y", 0.38f, "time",0.2f , "easetype",iTween.EaseType.spring));
				
			}
			if(gameObject.name=="Mixer"){
				// Mixer returns with a linear tween, and the sound and animation are stopped
				// unconditionally, whether or not they were running.
				iTween.MoveTo(gameObject,iTween.Hash("x", 1.29f ,"y", 0.3142167f ,"time",0.2f , "easetype",iTween.EaseType.linear));
				GameObject.Find("MixerSound").audio.Stop();
				GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Pause();
			}
			/*
			 * Dough End
			*/
			
			/*
			 *  Cake Start
			*/
			
			if(gameObject.name=="Bowl"){
				
				// The bowl springs back to its spot near the bottom of the screen.
				iTween.MoveTo(gameObject,iTween.Hash("x", 0.04413262f  ,"y", -2.331984f  ,"time", 0.2f  ,"easetype",iTween.EaseType.spring));
			}
			if(gameObject.name=="CreamBag"){
				iTween.ScaleTo(GameObject.Find("CreamBag"),iTween.Hash("x",1f, "y", 1f, "time", 0.2f, "easetype",iTween.EaseType.spring));
				// The return point matches the one SceneThree.Start slides the bag to, so the bag
				// goes back where it first appeared.
				iTween.MoveTo(gameObject,iTween.Hash("x", -2.384616f ,"y", 1.206013f ,"time", 0.2f , "easetype",iTween.EaseType.linear));
				GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Pause();
				GameObject.Find("CreamParticls").particleSystem.Stop();
				GameObject.Find("FillingSound").audio.Stop();
			}
			/*
			 *  Cake End
			*/
		
		}	

	/// <summary>
	/// Destroying Drag while it is held skips OnMouseUp, so the cursor is shown again here.
	/// </summary>
	private void OnDestroy()
		{
			Screen.showCursor=true;
		}
	#endregion
}
