using UnityEngine;

/// <summary>
/// Persists across scenes and counts down the shared ad timer.
/// </summary>
public class BgSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// Once adTimer (60 seconds at start) reaches zero, ads are marked ready and the
		// interstitial is initialised exactly once.
		if(!GameManager.Instance.isAdReady)
		{					
			GameManager.Instance.adTimer-=Time.deltaTime;
			if(GameManager.Instance.adTimer<=0&&!GameManager.Instance.isAdReady)
			{
				GameManager.Instance.isAdReady=true;
				AdsHandler.Instance.InitializeAdmobInterstitial();
			}
		}


	}
}
