/*
 * Drives the decorating scene: DollButton and CakeButton switch between two panels, and Update
 * shows the Next button once GameManager.Instance reports both dollCheck and cakeCheck. NextButton
 * keeps MainObject alive across the load so the next scene can reuse it. A pause menu swaps which
 * tk2dButton is enabled and moves Panel aside, and Home, Back and Restart ask AdsHandler for an
 * ad, then load a scene after 1 s.
 */
using UnityEngine;
using System.Collections;

public class SceneFour : MonoBehaviour {

	
    public GameObject dollPanel;
    public GameObject cakepanel;
	// Use this for initialization
	void Start () {
        // A replay comes back here with the last visit's checks still set, so they start afresh.
        GameManager.Instance.cakeCheck = false;
        GameManager.Instance.dollCheck = false;
        GameManager.Instance.finishCheck = false;
	}

    void DollButton()
    {
     
      // Exactly one of the two panels is active after either button.
      cakepanel.SetActive(false);
      dollPanel.SetActive(true);

      GameObject.Find("BtnSound").audio.Play();
    }

    void CakeButton()
    {
     cakepanel.SetActive(true);
      dollPanel.SetActive(false);

      GameObject.Find("BtnSound").audio.Play();
    }

    void NextButton()
    {
        // Without this, MainObject would be destroyed by the load; SceneFive scales it, places it
        // and later destroys it itself.
        DontDestroyOnLoad(GameObject.Find("MainObject"));
        GameObject.Find("NxtSound").audio.Play();
        StartCoroutine("WaitNext");
    }
    IEnumerator WaitNext()
    {
        yield return new WaitForSeconds(0.4f);
        Application.LoadLevel(Application.loadedLevel + 1);
    }

	void Paused_Fun()
	{
		Debug.Log ("Paused Fun Activate");
		iTween.ScaleTo(GameObject.Find("P_Bg"),iTween.Hash("scale",new Vector3(1f,1f,1f), "time", 0.5f, "easeType", iTween.EaseType.easeOutBack,"delay",0.5f));
		// Only one of the pause and resume buttons is enabled at a time, and Resume_Fun swaps them
		// back.
		GameObject.Find ("Paused_Menu").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("P_Resume_X").GetComponent<tk2dButton>().enabled=true;

		/////////////////// Ads Code.......
		if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			Debug.Log("Unity Ad Show");
			UnityEngine.Advertisements.Advertisement.Show();
		}

		// Panel sits at local x 200 while paused and returns to x 9 on resume.
		GameObject.Find("Panel").transform.localPosition=new Vector2(200,-100);
	}

	IEnumerator Resume_Fun()
	{
		Debug.Log ("Resume Fun Activate");
		iTween.ScaleTo(GameObject.Find("P_Bg"),iTween.Hash("scale",new Vector3(0f,0f,0f), "time", 0.5f, "easeType", iTween.EaseType.easeInBack,"delay",0.5f));
		GameObject.Find ("Paused_Menu").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find ("P_Resume_X").GetComponent<tk2dButton>().enabled=false;

		// The wait matches the shrink tween's 0.5 s delay, so Panel comes back as the background
		// starts to close.
		yield return new WaitForSeconds (0.5f);
		GameObject.Find("Panel").transform.localPosition=new Vector2(9f,-100f);

	}

	IEnumerator Home_Fun()
	{
		Debug.Log ("Go to the Home Screen (MainMenu)");
		///////////// Run Chartboost Ads......
		AdsHandler.Instance.ShowChartboost ();

		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("MainMenu");
	}

	IEnumerator Back_Fun()
	{
		Debug.Log ("Go to the Previous Page ");
		///////////// Run Chartboost Ads......
		AdsHandler.Instance.ShowChartboost ();

		yield return new WaitForSeconds (1f);
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	IEnumerator Restart_Fun()
	{
		///////////// Run Chartboost Ads......
		AdsHandler.Instance.ShowChartboost ();

		Debug.Log ("Reload the Current Scene ");

		yield return new WaitForSeconds (1f);
		Application.LoadLevel (Application.loadedLevel);
	}
    
    
	// Update is called once per frame
	void Update () {
        // Escape, which Unity also raises for the Android back key, loads the previous build index
        // at once, with no ad or delay.
        if (Input.GetKeyDown(KeyCode.Escape))
        {   
        
		Application.LoadLevel(Application.loadedLevel-1);
        
        }


        // finishCheck latches, so the Next button, sound and particles fire once and not
        // on every frame.
        if (GameManager.Instance.dollCheck == true && GameManager.Instance.cakeCheck == true && GameManager.Instance.finishCheck == false)
        {
            // This position brings the Next button into view.
            GameObject.Find("NextBtn").transform.position = new Vector2(2.6f, -3.372892f);
            GameObject.Find("EndSound").audio.Play();
            GameObject.Find("EndParticls").particleSystem.Play();
            GameManager.Instance.finishCheck = true;
        }
              
       
    }
}
