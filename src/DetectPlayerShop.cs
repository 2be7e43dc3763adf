/*
 * Runs a shop trigger for characters and guns. When a display object enters, it shows that
 * category's popup and stat text, sets the equip button sprite from the object's tag, and picks
 * the unlock price and whether the unlock button shows from PlayerPrefs. The button handlers then
 * buy, deducting "Coins" and storing an unlock flag, or equip, retagging the objects and storing
 * the choice. Object names "1" to "3" serve as ids, array offsets and PlayerPrefs key suffixes.
 * The static Player and Gun hold the last entered items, so a trigger entry must come before any
 * button handler that reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.TerrainToMesh;


public class DetectPlayerShop : MonoBehaviour
{
	/// <summary>
	/// Index 0 is the button sprite for a character that is not chosen; index 1 is for the chosen
	/// one, tagged "Selected".
	/// </summary>
	public Sprite [] imgCharacter;
    public GameObject CharacterBtn, GunsBtn;
    public Sprite [] imgGuns;
    public int SelectedPlayer;
    /// <summary>
    /// One-based gun id parsed from the gun's name. EquipedWeapon subtracts 1 to index TotalGuns,
    /// so only 1 to 3 are valid there.
    /// </summary>
    public static int SelectedGun;
    public Text HeaderTxt;
    public Text Age;
    public Text Height;
    public Text HitPoints;
    public GameObject popup, popup2;
    public static GameObject Player, Gun;
    /// <summary>
    /// Index 0 is shown for the 600-coin gun, 1 for any 800-coin item and 2 for the 1000-coin
    /// character.
    /// </summary>
    public Sprite[] Prices;
    public GameObject UnlockGunBtn, UnlockCharBtn;
    public GameObject[] TotalPlayers;
    public GameObject[] TotalGuns;
    /// <summary>
    /// Name "1" assigns no cost, so the field keeps the last value set.
    /// </summary>
    public int CoinCost;
    public GameObject NotEnough;
    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
    void OnTriggerEnter(Collider obj)
    {
        print(obj.name+"  this was hit ");
         // Both statics are first set by tag lookup. The branch below then replaces only the one
         // for the category that entered.
         Player = GameObject.FindGameObjectWithTag("Player");
         Gun = GameObject.FindGameObjectWithTag("gun");
        // "Selected" and "Equipped" mark the current choice but are handled like their plain tags.
        if (obj.tag == "Player" || obj.tag == "Selected")
        {
            if (obj.tag == "Selected")
            {
                CharacterBtn.GetComponent<Image>().sprite = imgCharacter[1];
            }
            else
            {
                CharacterBtn.GetComponent<Image>().sprite = imgCharacter[0];
            }
            Player = obj.gameObject;
            // The name must parse as an integer, or int.Parse throws before the popup opens.
            SelectedPlayer = int.Parse(obj.name);
            popup.SetActive(true);
            popup2.SetActive(false);
            // Only names "1" to "3" fill the text. Any other name leaves the earlier text in
            // place.
            if(obj.name == "1")
            {
                HeaderTxt.text = "Albert";
                Age.text = "26";
                Height.text = "5.11'";
                HitPoints.text = "100";
            }
            else if(obj.name == "2")
            {
                HeaderTxt.text = "Flinstone";
                Age.text = "22";
                Height.text = "5.0'";
                HitPoints.text = "120";
            }
            else if(obj.name == "3")
            {
                HeaderTxt.text = "Goku";
                Age.text = "21";
                Height.text = "5.11'";
                HitPoints.text = "180";
            }
        }
        else if (obj.tag == "gun" || obj.tag == "Equipped")
        {
            if (obj.tag == "Equipped")
            {
                GunsBtn.GetComponent<Image>().sprite = imgGuns[1];
            }
            else
            {
                GunsBtn.GetComponent<Image>().sprite = imgGuns[0];
            }
            Gun = obj.gameObject;
            SelectedGun = int.Parse(obj.name);
            popup2.SetActive(true);
            popup.SetActive(false);
            // Guns write only HeaderTxt and Age. Height and HitPoints keep whatever was last
            // shown.
            if(obj.name == "1")
            {
                HeaderTxt.text = "Flinstone";
                Age.text = "5";
               
            }
            else if(obj.name == "2")
            {
                HeaderTxt.text = "Dave";
                Age.text = "25";
            }
            else if (obj.name == "3")
            {
                HeaderTxt.text = "Steve";
                Age.text = "35";
            }
        }

        // Marks the first character and the first gun as owned. This happens on every entry, so the
        // free items never show an unlock button.
        PlayerPrefs.SetInt("UnlockedPlay1", 1);
        PlayerPrefs.SetInt("UnlockedGun1", 1);

        if (obj.tag == "gun" || obj.tag == "Equipped")
        {
            // Gun "2" costs 600 and shows Prices[0]. Gun "3" costs 800 and shows Prices[1].
            if(Gun.name == "2")
            {
                CoinCost = 600;
                UnlockGunBtn.GetComponent<Image>().sprite = Prices[0];
            }
            else if (Gun.name == "3")
            {
                CoinCost = 800;
                UnlockGunBtn.GetComponent<Image>().sprite = Prices[1];
            }

            // Reads a key such as "UnlockedGun3". A missing key reads as 0, so the button shows
            // until the gun is bought.
            if (PlayerPrefs.GetInt("UnlockedGun" + Gun.name) ==1)
            {
                UnlockGunBtn.SetActive(false);
            }
            else
            {
                UnlockGunBtn.SetActive(true);
            }
            
        }
        else
        {
            // Character "2" costs 800 and "3" costs 1000.
            if (Player.name == "2")
            {
                CoinCost = 800;
                UnlockCharBtn.GetComponent<Image>().sprite = Prices[1];
            }
            else if (Player.name == "3")
            {
                CoinCost = 1000;
                UnlockCharBtn.GetComponent<Image>().sprite = Prices[2];
            }

            if (PlayerPrefs.GetInt("UnlockedPlay" + Player.name) == 1)
            {
                UnlockCharBtn.SetActive(false);
            }
            else
            {
                UnlockCharBtn.SetActive(true);
            }
            
        }

    }
    /// <summary>
    /// Hides only the popup of the category whose object leaves.
    /// </summary>
    void OnTriggerExit(Collider obj)
    {
        if (obj.tag == "Player" || obj.tag == "Selected")
        {
            popup.SetActive(false);
        }
        else if (obj.tag == "gun" || obj.tag == "Equipped")
        {
            popup2.SetActive(false);
        }
    }
    /// <summary>
    /// Recomputes the cost from Gun's name, since a later trigger entry may have changed CoinCost.
    /// With 1000 coins and gun "3", the flag is stored and 200 coins remain. If coins are short,
    /// nothing is saved and the panel opens.
    /// </summary>
    public void UnlockedBtnGun1()
    {
        if (Gun.name == "2")
        {
            CoinCost = 600;
        }
        else if (Gun.name == "3")
        {
            CoinCost = 800;
        }
        print(PlayerPrefs.GetInt("Coins"));
        if (CoinCost <= PlayerPrefs.GetInt("Coins"))
        {
            PlayerPrefs.SetInt("UnlockedGun" + Gun.name, 1);
            PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")-CoinCost);
            UnlockGunBtn.SetActive(false);
        }
        else
        {
            NotEnough.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow for characters. Character "3" at 1000 coins leaves exactly 0.
    /// </summary>
    public void UnlockedBtnCharacter()
    {
        if (Player.name == "2")
        {
            CoinCost = 800;
        }
        else if (Player.name == "3")
        {
            CoinCost = 1000;
        }
        if (CoinCost <= PlayerPrefs.GetInt("Coins"))
        {
            PlayerPrefs.SetInt("UnlockedPlay" + Player.name, 1);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - CoinCost);
            UnlockCharBtn.SetActive(false);
        }
        else
        {

            NotEnough.SetActive(true);
        }
    }
    public void ClosePanelWatchVideo()
    {
         NotEnough.SetActive(false);
    }
    /// <summary>
    /// Does nothing while this shop object is inactive in the hierarchy.
    /// </summary>
    public void EquipedWeapon()
    {
      if(gameObject.activeInHierarchy)
      { 
        // Clears the first three guns to "gun" before tagging one, so just one gun carries
        // "Equipped".
        for (int i = 0; i < 3; i++)
        {
            TotalGuns[i].tag = "gun";
        }
        TotalGuns[SelectedGun - 1].tag = "Equipped";
          print("SelectedGun = " + SelectedGun);
        GunsBtn.GetComponent<Image>().sprite = imgGuns[1];
        // Only ids 1 to 3 are stored, so any other id leaves "WeaponSelect" unchanged.
        if (SelectedGun == 1)
        {
            PlayerPrefs.SetInt("WeaponSelect", 1);
        }
        else if (SelectedGun == 2)
        {
            PlayerPrefs.SetInt("WeaponSelect", 2);
        }
        else if (SelectedGun == 3)
        {
            PlayerPrefs.SetInt("WeaponSelect", 3);
        }
          print("SelectedGun = " + PlayerPrefs.GetInt("WeaponSelect")); 
      }
    }
    public void WatchVideoss()
    {
        print("watchingVideo");
        // Requests a rewarded video from the ad singleton, passing 6.
        ConsoliAds.Instance.ShowRewardedVideo(6);
    }
    /// <summary>
    /// Retags all three characters to "Player", tags the last entered one as "Selected", and stores
    /// SelectedPlayer under "Character".
    /// </summary>
    public void EquipedMan()
    {
       
        CharacterBtn.GetComponent<Image>().sprite = imgCharacter[1];
        for (int i = 0; i < 3; i++)
        {
            TotalPlayers[i].tag = "Player";
        }
        Player.tag = "Selected";
        PlayerPrefs.SetInt("Character", SelectedPlayer);
    }

 }
