/*
 * Runs the oven scene through GameManager.timerStopped and showTime. Start brings the bowl in and
 * sets the timer to 10, with the countdown stopped. ONBtn_Func opens the oven and makes the bowl
 * draggable, and once Drag snaps the bowl in, it points ONBtn at OFFBtn_Func. OFFBtn_Func closes
 * the oven, hides the bowl and starts the countdown, and 5 s later WaitForOpen points the button
 * at OpenTheOven. OpenTheOven brings the baked bowl back, stops the timer and shows NextBtn.
 */
using UnityEngine;
using System.Collections;

public class SceneTwo : MonoBehaviour {
	const float ClockTime = 3.0f;	
	public tk2dTextMesh myText;
	float clckTm;
	
	IEnumerator Start () {
		yield return new WaitForSeconds(0.01f);
		GameObject.Find("ONBtn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("Bowl"),iTween.Hash("x",0f, "y",-2f, "delay",0.8f ,"time",0.4f, "easetype",iTween.EaseType.spring));
		iTween.ScaleTo(GameObject.Find("Bowl"),iTween.Hash("x",0.8f, "y", 0.8f, "time", 0.2f, "easetype",iTween.EaseType.spring));
		// 1.2 s covers the 0.8 s delay plus the 0.4 s move, so ONBtn is enabled only after the
		// bowl has landed.
		yield return new WaitForSeconds(1.2f);
		GameObject.Find("ONBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("Indication").transform.position=new Vector2(-1.38f,1.15f);
		// Update counts down only while timerStopped is false.
		GameManager.Instance.timerStopped=true;
		GameManager.Instance.showTime=10.0f;
		myText.text=""+GameManager.Instance.showTime;
	}
	
	void ONBtn_Func(){
		
		GameObject.Find("ONBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("Oven").GetComponent<tk2dSprite>().SetSprite("oven-open");	
		GameObject.Find("Indication").transform.position=new Vector2(-5.38f,1.15f);
		GameObject.Find("Indication2").transform.position=new Vector2(0.1711418f, -0.8243753f);
		
		// The hint ping-pongs between y -0.82 and 1.18 until Drag.OnMouseDown on the bowl stops
		// it.
		iTween.MoveTo(GameObject.Find("Indication2") ,iTween.Hash("x",0.17f,"y", 1.18f, "time", 0.2f, "easetype",iTween.EaseType.linear,"loopType", iTween.LoopType.pingPong));

		// The bowl becomes draggable only now, and RequireComponent gives it a BoxCollider if it
		// has none.
		GameObject.Find("Bowl").AddComponent<Drag>();
		GameObject.Find("BtnSound").audio.Play();
    }
	void OFFBtn_Func(){
		
		// Starts the countdown in Update. After the first frame, the text shows 9, since the value
		// is truncated.
		GameManager.Instance.timerStopped=false;
		GameObject.Find("Oven_S").audio.Play();
		
		GameObject.Find("TextMesh").renderer.sortingOrder=20;
		GameObject.Find("BtnSound").audio.Play();
		GameObject.Find("ONBtn").GetComponent<tk2dButton>().enabled=false;
		// A scale of 0 in 0.01 s hides the bowl while the oven is closed.
		iTween.ScaleTo(GameObject.Find("Bowl"),iTween.Hash("x",0f, "y", 0f, "time", 0.01f, "easetype",iTween.EaseType.spring));
		GameObject.Find("Oven").GetComponent<tk2dSprite>().SetSprite("oven-close");
		GameObject.Find("Indication").transform.position=new Vector2(-5.38f,1.15f);
		StartCoroutine("WaitForOpen");
	}
	
	/// <summary>
	/// After 5 s, showTime has counted down from 10 to about 5, so the oven can be opened before
	/// the timer reaches 1.
	/// </summary>
	IEnumerator WaitForOpen(){
		yield return new WaitForSeconds(5f);

		GameObject.Find("ONBtn").GetComponent<tk2dButton>().enabled=true;
		// The button's next press runs OpenTheOven.
		GameObject.Find("ONBtn").GetComponent<tk2dButton>().ActionUp="OpenTheOven";
		
		// The bowl is still at scale 0 here, so the new sprite only shows when OpenTheOven scales
		// it back up.
		GameObject.Find("Bowl").GetComponent<tk2dSprite>().SetSprite("after-oven");
		GameObject.Find("Indication").transform.position=new Vector2(-1.38f,1.15f);
		
	}
	void OpenTheOven(){
		GameObject.Find("BtnSound").audio.Play();
		GameObject.Find("ONBtn").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("Bowl"),iTween.Hash("x",0.8f, "y", 0.8f, "time", 0.2f, "easetype",iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("Bowl") ,iTween.Hash("x",0f,"y", -2f, "time", 0.2f, "easetype",iTween.EaseType.spring));
		GameObject.Find("Indication").transform.position=new Vector2(-5.38f,1.15f);
		
		GameObject.Find("Oven").GetComponent<tk2dSprite>().SetSprite("oven-open");
		
		iTween.MoveTo(GameObject.Find("NextBtn") ,iTween.Hash("x",2.58f,"y", -3f, "time", 0.1f, "delay", 0.3f, "easetype",iTween.EaseType.spring));
		GameObject.Find("EndSound").audio.Play();
		GameObject.Find("EndParticls").particleSystem.Play();
		
		// Stops the countdown wherever it is, about 5 if the button is pressed as soon as it is
		// enabled.
		GameManager.Instance.timerStopped=true;
		GameObject.Find("Oven_S").audio.Stop();
	}
	
	void NextButton(){
		GameObject.Find("BtnSound").audio.Play();
		StartCoroutine("WaitNext");
	}
	IEnumerator WaitNext(){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(Application.loadedLevel+1);
		// This scene shows a Chartboost ad on leaving, while SceneThree shows an AdMob
		// interstitial.
		AdsHandler.Instance.ShowChartboost();
	}		
	void Update () {
		
		if(Input.GetKeyDown (KeyCode.Escape)){
			Application.LoadLevel(Application.loadedLevel-1);
		}
		
		// Counts down while baking; the displayed value is truncated, so 9.7 shows as 9, and held at 1 on the
		// frame that crosses it.
		if(GameManager.Instance.timerStopped==false){
			GameManager.Instance.showTime-=Time.deltaTime;
			myText.text=((int)System.Math.Max(GameManager.Instance.showTime,1f))+"";
		}
		// This check runs even while the timer is stopped. Once showTime reaches 1 or below, it
		// stops the countdown and silences Oven_S, and it keeps doing so on every later frame.
		if(GameManager.Instance.showTime<=1){
			GameObject.Find("Oven_S").audio.Stop();
			GameManager.Instance.timerStopped=true;
		}
	}
}
