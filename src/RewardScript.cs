/*
 * Adds 150 coins to the saved "Coins" total when a rewarded completion callback runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardScript : MonoBehaviour {

    public void OnRewardedComplete()
    {
		print("150 Coins");
		// An unset "Coins" key reads as 0, so the first reward stores 150.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 150);
    }
}
