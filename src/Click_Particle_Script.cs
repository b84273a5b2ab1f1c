using UnityEngine;

/// <summary>
/// Persists across scenes and plays a particle burst where the screen is tapped.
/// </summary>
public class Click_Particle_Script : MonoBehaviour {
	Vector2 mouseposition;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			// Converts the tap to world space so the particles appear under the finger.
			mouseposition=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			GameObject.Find("EatParticls").transform.localPosition=mouseposition;
			GameObject.Find("EatParticls").particleSystem.Play();
		}
	
	}
}
