using UnityEngine;

public class Rotation : MonoBehaviour {
	
	public float rotationvalue=-15;
	public float time =0.5f;
	// Use this for initialization
	void Start () {
		
		// Starts tilted to the opposite angle so the ping-pong swings evenly, e.g. from 15 to -15
		// degrees.
		float previousvalue=rotationvalue*(-1);
		gameObject.transform.Rotate(new Vector3(0,0,previousvalue));
		
		iTween.RotateTo(gameObject,iTween.Hash("z", rotationvalue, "time", time, "looptype", "pingpong", "easetype", iTween.EaseType.linear));
											 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
