/*
 * Runs the finishing scene: the Start coroutine brings in the MainObject carried over from the
 * previous scene, plays particles, slides the text in and back out, shows a Unity ad if one is
 * ready, and adds EatScript2 to Scene_5. Update then waits for GameManager.Instance.eatCount to
 * reach 10 and slides four buttons in. Home and Replay destroy MainObject and load a fixed build
 * index after a 1 s wait.
 */
using UnityEngine;
using System.Collections;

public class SceneFive : MonoBehaviour {
	
	
	IEnumerator Start () {
        
        iTween.ScaleTo(GameObject.Find("MainObject"), iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1), "time", 0.5f, "easeType", iTween.EaseType.easeOutBack));
        // The count lives on GameManager.Instance rather than on this object, so it is zeroed on
        // every entry before eating starts.
        GameManager.Instance.eatCount = 0;
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("BgParticls1").particleSystem.Play();
        GameObject.Find("BgParticls2").particleSystem.Play();
        GameObject.Find("CakeParticls").particleSystem.Play();
        GameObject.Find("CakeParticls1").particleSystem.Play();

        iTween.MoveTo(GameObject.Find("Text"), iTween.Hash("x", 0.3392251f, "y",-1.606947f, "time", 0.5f, "easetype",iTween.EaseType.spring));

        GameObject.Find("MainObject").transform.position = new Vector2(0.85f,2.7f);
        yield return new WaitForSeconds(1.2f);

        iTween.MoveTo(GameObject.Find("Text"), iTween.Hash("x", 7.578279f, "y",-1.870346f , "time", 0.2f,"easetype",iTween.EaseType.spring));

        ///////////////////  Run Unity Ad....
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            Debug.Log("Unity Ad Show");
            UnityEngine.Advertisements.Advertisement.Show();                  
        }

        // EatScript2 is attached only here, about 1.6 s into the scene, after the intro text has
        // moved away.
        GameObject.Find("Scene_5").AddComponent<EatScript2>();

        if(!GameObject.Find("WelldoneSound").audio.isPlaying){
            GameObject.Find("WelldoneSound").audio.Play();
        }
        
	}

    IEnumerator Eat_Again_Btn()
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(Application.loadedLevel);        
        GameObject.Find("BtnSound").audio.Play();
    }
    void HomeBtn()
    {
       StartCoroutine("WaitHome");
       GameObject.Find("BtnSound").audio.Play();
    }
    IEnumerator WaitHome()
    {
        yield return new WaitForSeconds(1f);
        // MainObject was kept across loads by SceneFour's NextButton, so it has to be destroyed
        // here or it would stay in the loaded scene.
        Destroy(GameObject.Find("MainObject"));
            Application.LoadLevel(0);
    }
    void ReplayBtn()
    {
        GameObject.Find("BtnSound").audio.Play();
        StartCoroutine("WaitReplay");
    }
    IEnumerator WaitReplay()
    {
        yield return new WaitForSeconds(1f);
        Destroy(GameObject.Find("MainObject"));
            // Replay loads build index 1 rather than this scene, starting the flow over from
            // there.
            Application.LoadLevel(1);
    }
    void RateBtn()
    {
        GameObject.Find("BtnSound").audio.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorrivex.princess.sweet.cake");
    }
	void Update () {
        if (GameManager.Instance.eatCount == 10)
        {
            iTween.MoveTo(GameObject.Find("HomeBtn"), iTween.Hash("x", -0.95f, "y", 4.29f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.spring));
            iTween.MoveTo(GameObject.Find("RateBtn"), iTween.Hash("x",  1.97f, "y", 4.24f, "time", 0.5f, "delay", 0.7f, "easetype", iTween.EaseType.spring));
            iTween.MoveTo(GameObject.Find("ReplayBtn"), iTween.Hash("x", 0.47f, "y", 4.27f, "time", 0.5f, "delay", 0.9f, "easetype", iTween.EaseType.spring));
            iTween.MoveTo(GameObject.Find("EatAgain"), iTween.Hash("x", -2.38f, "y", 3.8f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.spring));
            // Moving the count to 12 stops the equality test from matching again, so the buttons
            // are sent in once rather than on every frame.
            GameManager.Instance.eatCount = 12;
        }



	}
}
