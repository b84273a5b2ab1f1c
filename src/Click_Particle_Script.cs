using UnityEngine;

/// <summary>
/// Persists across scenes and plays a particle burst where the screen is tapped.
/// </summary>
public class Click_Particle_Script : MonoBehaviour {
	float mousex,mousey;
	Vector2 mouseposition;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			mouseposition=Input.mousePosition;
			mousex = (Input.mousePosition.x);
			mousey = (Input.mousePosition.y);
			
			// Converts the tap to world space so the particles appear under the finger.
			mouseposition=Camera.main.ScreenToWorldPoint( new Vector2(mousex,mousey));
			GameObject.Find("EatParticls").transform.localPosition=new Vector2(mouseposition.x,mouseposition.y);
			GameObject.Find("EatParticls").particleSystem.Play();
		}
	
	}
}
