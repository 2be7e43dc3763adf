// Stand-in for the ConsoliAds ad SDK: it shows no ad. It keeps what it was last asked and prints a line for each
// call; it never completes a rewarded video itself (the ad network's report is RewardScript.OnRewardedComplete).
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance = new ConsoliAds();
	/// <summary>The banner placement showing (-1 when hidden), the last interstitial and rewarded-video placements asked for (-1 before any).</summary>
	public int banner = -1, interstitial = -1, rewardedVideo = -1;

	public void ShowBanner(int placement)
	{
		banner = placement;
		MonoBehaviour.print("ConsoliAds: banner " + placement);
	}

	public void HideBanner()
	{
		banner = -1;
		MonoBehaviour.print("ConsoliAds: banner hidden");
	}

	public void ShowInterstitial(int placement)
	{
		interstitial = placement;
		MonoBehaviour.print("ConsoliAds: interstitial " + placement);
	}

	public void ShowRewardedVideo(int placement)
	{
		rewardedVideo = placement;
		MonoBehaviour.print("ConsoliAds: rewarded video " + placement);
	}
}
