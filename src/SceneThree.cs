/*
 * Runs the cream-filling scene. Start slides Cake and CreamBag into place. While CreamBag is
 * dragged over the cake, Drag calls CreamFilling, which plays or resumes the CakeCream animation.
 * When that animation completes, Filling_Func locks the bag, sends it off-screen and shows
 * NextBtn. NextButton leaves after 0.5 s and shows an interstitial, and Escape goes back one
 * level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SceneThree : MonoBehaviour {

	void Start () {
		iTween.MoveTo(GameObject.Find("Cake"),iTween.Hash("x",0f, "y",-1.425288f, "time",0.4f, "delay",0.8f, "easetype",iTween.EaseType.spring));
		// The bag starts 0.4 s after the cake, so it arrives after the cake has landed.
		iTween.MoveTo(GameObject.Find("CreamBag"),iTween.Hash("x",-2.384616f, "y",1.206013f, "time",0.4f, "delay",1.2f, "easetype",iTween.EaseType.spring));
	}
	
	/// <summary>
	/// The handler for the end of the CakeCream animation, set by CreamFilling.
	/// </summary>
	void Filling_Func(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		// Removing Drag ends the drag at once, and Drag.OnDestroy shows the cursor again.
		Destroy(GameObject.Find("CreamBag").GetComponent<Drag>());
		
		GameObject.Find("CreamParticls").particleSystem.Stop();
		GameObject.Find("NextBtn").transform.position=new Vector2(2.654051f, -3f);
		iTween.MoveTo(GameObject.Find("CreamBag"),iTween.Hash("x",5.043327f, "y",1.671972f, "time",0.4f, "delay",0.2f, "easetype",iTween.EaseType.spring));
		
		
		GameObject.Find("FillingSound").audio.Stop();
		GameObject.Find("EndSound").audio.Play();	
		GameObject.Find("EndParticls").particleSystem.Play();
	}
	
	
	public void CreamFilling(){
		iTween.ScaleTo(GameObject.Find("CakeCream"),iTween.Hash("x",1f, "y", 1f, "time", 0.1f, "delay", 0.4f, "easetype",iTween.EaseType.spring));
		GameObject.Find("CreamParticls").particleSystem.Play();
		GameObject.Find("CreamParticls1").particleSystem.Play();
		// Assigned with = rather than +=, so the per-frame calls keep a single handler.
		GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().AnimationCompleted=Filling_Func;
		
		// After a pause caused by leaving the zone, Resume carries on the animation from where it
		// stopped instead of starting it over.
		if(GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Paused==true)
		{
			GameObject.Find("FillingSound").audio.Play();
			GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Resume();
		}
		else 
		{
			GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>().Play();
			GameObject.Find("FillingSound").audio.Play();
		}
	}	
	
	void NextButton(){

		StartCoroutine("WaitNext");
		GameObject.Find("NxtSound").audio.Play();
	}
	IEnumerator WaitNext(){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(Application.loadedLevel+1);
		AdsHandler.Instance.ShowAdmobInterstitial();
	}	
	
	void Update () {
		
		if(Input.GetKeyDown (KeyCode.Escape)){
			// GetKeyDown fires once a press, so a held key does not go back again in the next scene.
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
}
