using UnityEngine;

/// <summary>
/// Sets the renderer sorting order so particles draw above sprites.
/// </summary>
public class ParicleRendering : MonoBehaviour {
	public int sortingorder;
	
	// Use this for initialization
	void Start () {
		
		gameObject.renderer.sortingOrder=sortingorder;	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
