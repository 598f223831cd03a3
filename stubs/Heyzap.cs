// Stand-in for the Heyzap ad SDK's rewarded video (HZIncentivizedAd): no network. Fetch makes one ad
// available; Show uses it up and reports "incentivized_result_complete" to the display listener.
namespace Heyzap
{
	public class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static bool available;
		static AdDisplayListener listener;

		public static void Fetch() { available = true; }
		public static bool IsAvailable() { return available; }
		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

		public static void Show()
		{
			if (!available) { return; }
			available = false;
			UnityEngine.Debug.Log("HZIncentivizedAd.Show()");
			if (listener != null) { listener("incentivized_result_complete", "default"); }
		}
	}
}
