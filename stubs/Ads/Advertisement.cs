// Ad-service stand-in for Unity Ads (UnityEngine.Advertisements): no ad is shown; it records that it
// was initialised.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId)
		{
			isInitialized = true;
			Debug.Log("Advertisement: initialised with " + gameId);
		}
	}
}
