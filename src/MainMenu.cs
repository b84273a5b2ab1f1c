/*
 * Runs the title screen: Awake asks AdsHandler for an ad, then Start animates the title text and
 * both buttons in, starts the particles and background music, and initializes Unity Ads. When the
 * text's move ends, iTween calls TextEffect on this object to set the text pulsing, and PlayButton
 * waits through WaitPlay before loading the next scene.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {


	// Use this for initialization
	void Awake() {
        
        AdsHandler.Instance.ShowChartboost();
        	
	}

	void Start () {
        
        iTween.MoveTo(GameObject.Find("Text"), iTween.Hash("x",-1.097926f,"y",3.490843f,"delay", 0.8f, "time", 0.3f,"easetype",iTween.EaseType.spring,"OnComplete","TextEffect","OnCompleteTarget",gameObject));
        // Buttons grow in once the text has landed, Play at 1 s and More at 1.3 s.
        iTween.ScaleTo(GameObject.Find("PlayBtn"), iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.spring));
        iTween.ScaleTo(GameObject.Find("MoreBtn"), iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "delay", 1.3f, "easetype",iTween.EaseType.spring));

        GameObject.Find("BgParticls1").particleSystem.Play();
        GameObject.Find("BgParticls2").particleSystem.Play();
        GameObject.Find("CakeParticls").particleSystem.Play();
        GameObject.Find("CakeParticls1").particleSystem.Play();

        if (!GameObject.Find("BgSound").audio.isPlaying)
        {
            GameObject.Find("BgSound").audio.Play();
        }


        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}
    void TextEffect()
    {
        iTween.ScaleTo(GameObject.Find("Text"), iTween.Hash("x", 1.05f, "y", 1.05f, "time", 0.3f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
    }

    void PlayButton()
    {
        // The coroutine is started by name, so it must keep the name WaitPlay.
        StartCoroutine("WaitPlay");
        
    }
    IEnumerator WaitPlay()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("BtnSound").audio.Play();
        // Loads the scene after this one in build order.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    void MoreButton()
    {
        Application.OpenURL("https://play.google.com/store/search?q=dorrivex&c=apps");
    }

	// Update is called once per frame
	void Update () {
	
	}
}
