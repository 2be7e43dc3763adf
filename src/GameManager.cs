/*
 * Picks which player object is active from a stored selection at load, then on start hides the
 * banner and clears the target-reached flag.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public GameObject[] Player;
    public int Temp_player_no;
    public GameObject cam, Rain;
    // Use this for initialization
    void Awake()
    {
        Temp_player_no = PlayerPrefs.GetInt("WeaponSelect");
        if (Temp_player_no != 0)
        {
            for (int i = 0; i < 3; i++)
            {
                Player[i].SetActive(false);
            }
            // A stored value of 2 leaves only Player[1] active, so the stored values are treated
            // as one-based.
            Player[Temp_player_no - 1].SetActive(true);
        }
        else
        {
            Player[0].SetActive(true);
        }

        cam.SetActive(false);

        print("Level No " + Application.loadedLevel);
    }
    void Start () {
        ConsoliAds.Instance.HideBanner();
        PlayerPrefs.SetInt("TargetReached", 0);
    }
}
