/*
 * Runs a scripted ingredient sequence using iTween motions, particle systems and tk2d sprites.
 * Start slides the bowl and corn flour into place. Each public ...Adding method plays that
 * ingredient's particles and starts a named coroutine. After a fixed wait, the coroutine stops the
 * effects, turns the item upright, moves it away and brings in the next item, so the steps run
 * corn flour, sugar, baking powder, flour, milk, egg, then mixing. Every object is looked up by
 * name with GameObject.Find on each call, so a renamed scene object makes Find return null and the
 * member access after it throws.
 */
using System.Collections;
using UnityEngine;


using UnityEngine.UI;

public class SceneOne : MonoBehaviour
{

	/// <summary>
	/// Egg yolk object: hidden in Start, then shown only between the egg sprite swap and the bowl
	/// update in WaitEgg.
	/// </summary>
	public GameObject egg_ylk;
	/// <summary>
	/// Group that is active while ingredients are added and is hidden once MixingFunc starts
	/// mixing.
	/// </summary>
	public GameObject itemsObj;
	

		
		
		void Start()
		{			
		
			// The bowl lands first; corn flour starts 0.3s later and arrives at 1.4s, at the
			// shared pour spot (2.145856, 0.38).
			iTween.MoveTo(GameObject.Find("Bowl"),iTween.Hash("x",-0.09914008f,"y",-2.445455f,"delay",0.8f,"time",0.4f,"easetype", iTween.EaseType.spring));
			iTween.MoveTo(GameObject.Find("CornFlour"),iTween.Hash("x",2.145856f,"y",0.38f,"delay",1.1f,"time",0.3f,"easetype", iTween.EaseType.spring));
			
			
			egg_ylk.SetActive(false);
			itemsObj.SetActive(true);
		
		}
		
		
		
		public void CornAdding()
		{
			
			GameObject.Find("CornParticls").particleSystem.Play();
			StartCoroutine("WaitCorn");
		}
		
		
		
		/// <summary>
		/// Timeline from the wait's end: the item rotates back to z 0 over 0.2s, then leaves over
		/// 0.2s after a 0.2s delay. The next item arrives 1.1s + 0.3s = 1.4s later, about 1s after
		/// the previous one has left.
		/// </summary>
		IEnumerator WaitCorn()
		{
			yield return new WaitForSeconds (1.2f);
			
			GameObject.Find("FlourSound").audio.Stop();	
			
			GameObject.Find("CornParticls").particleSystem.Stop();
			
			GameObject.Find("ItmEndParticls").particleSystem.Play();
			
			
			
			
			// Scales the bowl's corn flour layer to 1 on x and y. WaitSugar scales no such layer.
			iTween.ScaleTo(GameObject.Find("BowlCornFlour"),iTween.Hash("x",1f,"y",1f,"time",0.2f,"easetype",iTween.EaseType.spring));
			iTween.RotateTo(GameObject.Find("CornFlour"),iTween.Hash("z",0f,"time",0.2f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("CornFlour"),iTween.Hash("x",5.28f,"y",0.73f,"time",0.2f,"delay",0.2f,"easetype", iTween.EaseType.linear));
			// Sugar takes the pour spot that corn flour has just left.
			iTween.MoveTo(GameObject.Find("Sugar"),iTween.Hash("x",2.145856f,"y",0.38f,"delay",1.1f,"time",0.3f,"easetype", iTween.EaseType.spring));
		}
		
		
		public void SugarAdding()
		{
			
			GameObject.Find("SugarParticls").particleSystem.Play();
			StartCoroutine("WaitSugar");
		}
		
		
		
		IEnumerator WaitSugar()
		{
			yield return new WaitForSeconds (1.2f);
			
			GameObject.Find("FlourSound").audio.Stop();	
			
			GameObject.Find("SugarParticls").particleSystem.Stop();
			
			GameObject.Find("ItmEndParticls").particleSystem.Play();
			
			iTween.RotateTo(GameObject.Find("Sugar"),iTween.Hash("z",0f,"time",0.2f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Sugar"),iTween.Hash("x",5.28f,"y",0.73f,"time",0.2f,"delay",0.2f,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("BakingPowder"),iTween.Hash("x",2.145856f,"y",0.38f,"delay",1.1f,"time",0.3f,"easetype", iTween.EaseType.spring));
		}
		
		
		public void BakingPowderAdding()
		{
			
			GameObject.Find("BakingParticls").particleSystem.Play();
			StartCoroutine("WaitPowder");
		}
		
		
		
		IEnumerator WaitPowder()
		{
			yield return new WaitForSeconds (1.2f);
			
			GameObject.Find("FlourSound").audio.Stop();		
			
			GameObject.Find("BakingParticls").particleSystem.Stop();
			
			GameObject.Find("ItmEndParticls").particleSystem.Play();
			
			iTween.ScaleTo(GameObject.Find("BowlBackigPwdr"),iTween.Hash("x",1f,"y",1f,"time",0.2f,"easetype",iTween.EaseType.spring));
			iTween.RotateTo(GameObject.Find("BakingPowder"),iTween.Hash("z",0f,"time",0.2f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("BakingPowder"),iTween.Hash("x",5.28f,"y",0.73f,"time",0.2f,"delay",0.2f,"easetype", iTween.EaseType.linear));
			// Flour comes in on the left at x -1.93, not the shared spot, and in WaitFlour it
			// leaves further left, at x -6.23.
			iTween.MoveTo(GameObject.Find("Flour"),iTween.Hash("x",-1.93f,"y",0.66f,"delay",1.1f,"time",0.3f,"easetype", iTween.EaseType.spring));
		}
		
		
		
		
		public void FlourAdding()
		{
			
			GameObject.Find("FlourParticls").particleSystem.Play();
			StartCoroutine("WaitFlour");
		}
		
		
		
		IEnumerator WaitFlour()
		{
			yield return new WaitForSeconds (1.2f);
			
			GameObject.Find("FlourSound").audio.Stop();		
			
			
			GameObject.Find("FlourParticls").particleSystem.Stop();
			
			GameObject.Find("ItmEndParticls").particleSystem.Play();
			
			iTween.ScaleTo(GameObject.Find("BowlFlour"),iTween.Hash("x",1f,"y",1f,"time",0.2f,"easetype",iTween.EaseType.spring));
			iTween.RotateTo(GameObject.Find("Flour"),iTween.Hash("z",0f,"time",0.2f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Flour"),iTween.Hash("x",-6.23f,"y",0.66f,"time",0.2f,"delay",0.2f,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("MilkJug"),iTween.Hash("x",2.145856f,"y",0.38f,"delay",1.1f,"time",0.3f,"easetype", iTween.EaseType.spring));
		}
		
		
		
		public void MilkAdding()
		{
			
			GameObject.Find("MilkParticls").particleSystem.Play();
			
			// Plays the jug's tk2d clip alongside the pour particles.
			GameObject.Find("MilkJug").GetComponent<tk2dSpriteAnimator>().Play();
			
			StartCoroutine("WaitMilk");
			
			
		}
		
		
		
		IEnumerator WaitMilk()
		{
			// Milk pours for 1.5s, not the 1.2s the other ingredients use.
			yield return new WaitForSeconds (1.5f);
			
			GameObject.Find("MilkParticls").particleSystem.Stop();
						
			GameObject.Find("MilkSound").audio.Stop();
			
			GameObject.Find("ItmEndParticls").particleSystem.Play();
			
			iTween.RotateTo(GameObject.Find("MilkJug"),iTween.Hash("z",0f,"time",0.2f,"easetype",iTween.EaseType.linear));
			
			iTween.MoveTo(GameObject.Find("MilkJug"),iTween.Hash("x",5.28f,"y",0.73f,"time",0.2f,"delay",0.2f,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Egg"),iTween.Hash("x",2.145856f,"y",0.38f,"delay",1.1f,"time",0.3f,"easetype", iTween.EaseType.spring));
		}
		
		
		public void EggAdding()
		{
			StartCoroutine("WaitEgg");
			
		}
		
		
		
		/// <summary>
		/// Three waits in a row: at 0.2s the cracked-egg sprite shows and the yolk drops over 0.2s.
		/// At 0.5s the bowl's egg layer appears and the yolk hides. At 0.7s the egg leaves, and the
		/// mixer enters 0.2s after that.
		/// </summary>
		IEnumerator WaitEgg()
		{
			yield return new WaitForSeconds (0.2f);
			GameObject.Find("Egg").GetComponent<tk2dSprite>().SetSprite("egg-3");
			egg_ylk.SetActive(true);
			iTween.MoveTo(GameObject.Find("Egg_Yolk"),iTween.Hash("x",0.03f,"y",-1.72f,"time",0.2f,"easetype", iTween.EaseType.linear));

			// Waiting 0.3s lets the 0.2s yolk move finish before the yolk is hidden below.
			yield return new WaitForSeconds (0.3f);
			
			
			GameObject.Find("EggSound").transform.GetComponent<AudioSource>().Stop();	
			
			
			iTween.ScaleTo(GameObject.Find("BowlEgg"),iTween.Hash("x",1f,"y",1f,"time",0.1f,"easetype",iTween.EaseType.spring));
			
			GameObject.Find("ItmEndParticls").particleSystem.Play();
			egg_ylk.SetActive(false);



			yield return new WaitForSeconds (0.2f);
			iTween.MoveTo(GameObject.Find("Egg"),iTween.Hash("x",4.8f,"y",0.38f,"time",0.4f,"easetype", iTween.EaseType.spring));

			
			
			
			iTween.MoveTo(GameObject.Find("Mixer"),iTween.Hash("x",1.29f,"y",0.3142167f,"time",0.2f,"delay",0.2f,"easetype", iTween.EaseType.linear));
		}
		
		
		
		/// <summary>
		/// Completion handler for the MixingLayer animator, attached in MixingFunc. It removes the
		/// Mixer's Drag component, sends the mixer off, puts NextBtn at a fixed screen position and
		/// swaps the mixer sound for the end sound and particles.
		/// </summary>
		void  MixingCmplt_Func  (tk2dSpriteAnimator sprite,tk2dSpriteAnimationClip clip){
			
			Destroy(GameObject.Find("Mixer").GetComponent<Drag>());
			
			iTween.MoveTo(GameObject.Find("Mixer"),iTween.Hash("x",4.8f,"y",0.38f,"time",0.4f,"easetype", iTween.EaseType.spring));
			
			GameObject.Find("NextBtn").transform.position = new Vector2 (2.48f,-2.95f);




			GameObject.Find("MixerSound").transform.GetComponent<AudioSource>().Stop();	
			
			GameObject.Find("ItmEndParticls").particleSystem.Play();
			
			GameObject.Find("EndSound").transform.GetComponent<AudioSource>().Play();	
			
			GameObject.Find("EndParticls").particleSystem.Play();

		}
		
		public void MixingFunc()
		{
			
			itemsObj.SetActive(false);
			
			
			
			
			iTween.ScaleTo(GameObject.Find("MixingLayer"),iTween.Hash("x",1f,"y",1f,"time",0.1f,"easetype",iTween.EaseType.spring));
			
			
			// Plain assignment replaces any earlier handler, so calling MixingFunc again does not
			// stack callbacks.
			GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = MixingCmplt_Func;
			
			// If the animator is paused, it resumes from its current frame instead of restarting
			// the clip. Either branch starts the mixer sound.
			if(GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Paused)
			{
				GameObject.Find("MixerSound").transform.GetComponent<AudioSource>().Play();	
			GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Resume();
			}
			else
			{
				
			GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>().Play();
			
			GameObject.Find("MixerSound").transform.GetComponent<AudioSource>().Play();	

			}
			
			GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer1");
			
			
			
		}

		void NextButton()
		{
			StartCoroutine("WaitNext");
		}

		IEnumerator WaitNext()
		{
			yield return new WaitForSeconds (0.5f);
			
			// LoadLevel takes effect at the end of the frame, so the sound and interstitial below
			// still run in this scene.
			Application.LoadLevel(Application.loadedLevel + 1);
			GameObject.Find("BtnSound").transform.GetComponent<AudioSource>().Play();	
			AdsHandler.Instance.ShowAdmobInterstitial();
		}

				void Update () {
				// GetKeyDown is true only on the frame the key goes down, so a held key goes back one
				// level and not again in the next scene.
				if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Loads the scene whose build index is one below the current one.
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
}
