/*
 * Scales the object between its current scale and scaleValue on x and y, with z at 0, bouncing and
 * ping-ponging forever after delay seconds.
 */
using UnityEngine;

public class ScaleTo : MonoBehaviour {
	public float scaleValue= 1.1f;
	public float time=1.0f;
	public float delay;
	
	// Use this for initialization
	void Start () {
	
		iTween.ScaleTo (gameObject,iTween.Hash("scale", new Vector3(scaleValue,scaleValue,0.0f), "Time", time, "Delay", delay, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
	}
	 
}
