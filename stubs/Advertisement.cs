// Stand-in for the Unity Ads service (UnityEngine.Advertisements.Advertisement): nothing is shown; each call
// prints an "ads:" line.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialised;

		public static void Initialize(string gameId)
		{
			initialised = true;
			Console.WriteLine("ads: unity ads initialised for " + gameId);
		}

		public static bool IsReady()
		{
			Console.WriteLine("ads: unity ad " + (initialised ? "ready" : "not ready"));
			return initialised;
		}

		public static void Show() { Console.WriteLine("ads: unity ad shown"); }
	}
}
