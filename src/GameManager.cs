/*
 * A lazily created singleton that holds flags, the bite counter, the oven timer and the ad
 * countdown shared across scenes.
 */
using UnityEngine;

public class  GameManager{
	
	private static GameManager instance;
	public bool check;
	public bool cakeCheck;
	public bool dollCheck;
	public bool finishCheck;
	public int eatCount;
	
	public bool timerStopped;
	public float showTime;
	
	public bool isAdReady;
	public float adTimer=60.0f; 
	
	private GameManager()
	{
		
	}
	
	public static GameManager Instance
	{
		get{ 
		
		if(instance==null)
		{
			instance = new GameManager();		
		}
		
		return instance;
		}
	}

	
}
