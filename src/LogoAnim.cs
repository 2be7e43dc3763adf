/*
 * Shows a ConsoliAds banner and interstitial and hides the parent object. OnAnimEnd does this and
 * sets the static flag. Awake does it later, once the flag is set and the saved Menu key isn't 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LogoAnim : MonoBehaviour
{
    public static bool OnAnimDone = false;
    void Awake()
    {
        if (OnAnimDone == true)
        {
            // When Menu is 1, nothing happens and the parent stays visible; a missing key reads as
            // 0 and takes the ad path.
            if (PlayerPrefs.GetInt("Menu", 0) == 1)
            {
            }
            else
            {
                ConsoliAds.Instance.ShowBanner(9);
                ConsoliAds.Instance.ShowInterstitial(0);
                print("2ndtMenuCall");
                this.gameObject.transform.parent.gameObject.SetActive(false);

            }
        }
    }
    public void CallAds()
    {
        print("SplashCalls");
    }
    void OnAnimEnd()
    {
        ConsoliAds.Instance.ShowBanner(9);
        ConsoliAds.Instance.ShowInterstitial(0);
        print("1stMenuCall");
        OnAnimDone = true;
		this.gameObject.transform.parent.gameObject.SetActive(false);
    }
}
