using UnityEngine;

/// <summary>
/// Lazily created shared state, not a MonoBehaviour, so it survives scene loads.
/// </summary>
public class  GameManager{
	
	private static GameManager instance;
	public bool check;
	public bool cakeCheck;
	public bool dollCheck;
	public bool bolCheck;
	public int eatCount;
	
	public bool timerchek;
	public float showtim;
	
	public bool isAdReady;
	/// <summary>
	/// Seconds before the first ad becomes ready.
	/// </summary>
	public float TimerObject=60.0f; 
	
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
