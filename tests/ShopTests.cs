/*
 * Exercises the shop component by sending it trigger messages for character and gun objects and
 * calling its button methods, then checking its popups, texts, button sprites and the values
 * stored in PlayerPrefs. Each test gets a fresh shop from the constructor, and the base
 * constructor has already emptied PlayerPrefs, so coins, unlocks and choices start unset. In each
 * list, the first character and the first gun start with the owned tag and the rest with the plain
 * one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 2 to 8 of the jobs list: the shop, as its scene joins DetectPlayerShop and RewardScript.</summary>
public class ShopTests : SceneTest
{
	readonly DetectPlayerShop shop;

	/// <summary>
	/// The shop's sprite arrays, buttons, texts and panels are plain objects built here, so tests
	/// can compare them with Assert.Same.
	/// </summary>
	public ShopTests()
	{
		shop = Make("Shop").AddComponent<DetectPlayerShop>();
		shop.imgCharacter = new[] { new Sprite(), new Sprite() };
		shop.imgGuns = new[] { new Sprite(), new Sprite() };
		shop.Prices = new[] { new Sprite(), new Sprite(), new Sprite() };
		shop.CharacterBtn = Button("CharacterBtn");
		shop.GunsBtn = Button("GunsBtn");
		shop.UnlockCharBtn = Button("UnlockCharBtn");
		shop.UnlockGunBtn = Button("UnlockGunBtn");
		// Shows reads these four texts in the order header, age, height, hit points.
		Text[] texts = Enumerable.Range(0, 4).Select(i => Make("Text" + i).AddComponent<Text>()).ToArray();
		shop.HeaderTxt = texts[0];
		shop.Age = texts[1];
		shop.Height = texts[2];
		shop.HitPoints = texts[3];
		shop.popup = Make("popup");
		shop.popup2 = Make("popup2");
		shop.NotEnough = Hidden("NotEnough");
		// The tag marks the first character as the chosen one and the other two as locked; the
		// guns below follow the same pattern.
		shop.TotalPlayers = new[] { Make("1", "Selected"), Make("2", "Player"), Make("3", "Player") };
		shop.TotalGuns = new[] { Make("1", "Equipped"), Make("2", "gun"), Make("3", "gun") };
		// One frame runs before any test sends a trigger or presses a button.
		Frames(1);
	}

	static GameObject Button(string name)
	{
		GameObject button = Make(name);
		button.AddComponent<Image>();
		return button;
	}

	static Sprite SpriteOf(GameObject button)
	{
		return button.GetComponent<Image>().sprite;
	}

	void Shows(params string[] texts)
	{
		// Take limits the check to as many texts as were given, so the gun tests compare only the
		// header and one stat.
		Assert.Equal(texts, new[] { shop.HeaderTxt, shop.Age, shop.Height, shop.HitPoints }.Take(texts.Length).Select(t => t.text));
	}

	[Fact]
	public void ACharacterShowsItsStatsAndAnUnlockButtonUnlessOwned()
	{
		// The first character carries the Selected tag, so the button shows imgCharacter[1] and no
		// unlock button appears.
		Enter(shop.gameObject, shop.TotalPlayers[0]);
		Assert.True(shop.popup.activeSelf);
		Assert.False(shop.popup2.activeSelf);
		Shows("Albert", "26", "5.11'", "100");
		Assert.Same(shop.imgCharacter[1], SpriteOf(shop.CharacterBtn));
		Assert.False(shop.UnlockCharBtn.activeSelf);

		Enter(shop.gameObject, shop.TotalPlayers[1]);
		Shows("Flinstone", "22", "5.0'", "120");
		Assert.Same(shop.imgCharacter[0], SpriteOf(shop.CharacterBtn));
		Assert.True(shop.UnlockCharBtn.activeSelf);
		// Character prices sit one index below the character number: character 2 shows Prices[1]
		// and character 3 shows Prices[2].
		Assert.Same(shop.Prices[1], SpriteOf(shop.UnlockCharBtn));

		Enter(shop.gameObject, shop.TotalPlayers[2]);
		Shows("Goku", "21", "5.11'", "180");
		Assert.Same(shop.Prices[2], SpriteOf(shop.UnlockCharBtn));

		// Leaving the trigger closes the character popup.
		shop.gameObject.SendMessage("OnTriggerExit", shop.TotalPlayers[2].GetComponent<Collider>());
		Assert.False(shop.popup.activeSelf);
	}

	[Fact]
	public void AGunShowsItsStatsAndAnUnlockButtonUnlessOwned()
	{
		Enter(shop.gameObject, shop.TotalGuns[0]);
		Assert.True(shop.popup2.activeSelf);
		Assert.False(shop.popup.activeSelf);
		Shows("Flinstone", "5");
		Assert.Same(shop.imgGuns[1], SpriteOf(shop.GunsBtn));
		Assert.False(shop.UnlockGunBtn.activeSelf);

		Enter(shop.gameObject, shop.TotalGuns[1]);
		Shows("Dave", "25");
		Assert.Same(shop.imgGuns[0], SpriteOf(shop.GunsBtn));
		Assert.True(shop.UnlockGunBtn.activeSelf);
		// Gun prices sit two below the gun number: gun 2 shows Prices[0] and gun 3 shows
		// Prices[1].
		Assert.Same(shop.Prices[0], SpriteOf(shop.UnlockGunBtn));

		Enter(shop.gameObject, shop.TotalGuns[2]);
		Shows("Steve", "35");
		Assert.Same(shop.Prices[1], SpriteOf(shop.UnlockGunBtn));

		shop.gameObject.SendMessage("OnTriggerExit", shop.TotalGuns[2].GetComponent<Collider>());
		Assert.False(shop.popup2.activeSelf);
	}

	[Fact]
	public void BuyingAGunTakesItsPriceOrShowsNotEnough()
	{
		// 700 coins do not cover gun 3, but they cover gun 2, which leaves 100, so gun 2 costs
		// 600.
		PlayerPrefs.SetInt("Coins", 700);
		Enter(shop.gameObject, shop.TotalGuns[2]);
		shop.UnlockedBtnGun1();
		Assert.True(shop.NotEnough.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedGun3"));
		shop.ClosePanelWatchVideo();
		Assert.False(shop.NotEnough.activeSelf);

		Enter(shop.gameObject, shop.TotalGuns[1]);
		shop.UnlockedBtnGun1();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedGun2"));
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Assert.False(shop.UnlockGunBtn.activeSelf);
		Enter(shop.gameObject, shop.TotalGuns[1]);
		Assert.False(shop.UnlockGunBtn.activeSelf);
	}

	[Fact]
	public void BuyingACharacterTakesItsPriceOrShowsNotEnough()
	{
		// Character 3 takes all 1000 coins, leaving none, so the later attempt on character 2
		// shows NotEnough.
		PlayerPrefs.SetInt("Coins", 1000);
		Enter(shop.gameObject, shop.TotalPlayers[2]);
		shop.UnlockedBtnCharacter();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedPlay3"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.False(shop.UnlockCharBtn.activeSelf);
		Enter(shop.gameObject, shop.TotalPlayers[2]);
		Assert.False(shop.UnlockCharBtn.activeSelf);

		Enter(shop.gameObject, shop.TotalPlayers[1]);
		shop.UnlockedBtnCharacter();
		Assert.True(shop.NotEnough.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedPlay2"));
	}

	[Fact]
	public void EquippingAGunTagsItAloneAndSavesItUnlessTheShopIsInactive()
	{
		Enter(shop.gameObject, shop.TotalGuns[2]);
		shop.EquipedWeapon();
		// Only the equipped gun keeps the Equipped tag, and the saved WeaponSelect value is its
		// one-based position.
		Assert.Equal(new[] { "gun", "gun", "Equipped" }, shop.TotalGuns.Select(g => g.tag));
		Assert.Same(shop.imgGuns[1], SpriteOf(shop.GunsBtn));
		Assert.Equal(3, PlayerPrefs.GetInt("WeaponSelect"));

		Enter(shop.gameObject, shop.TotalGuns[1]);
		// With the shop inactive, equipping changes neither the tag nor the saved choice.
		shop.gameObject.SetActive(false);
		shop.EquipedWeapon();
		Assert.Equal("gun", shop.TotalGuns[1].tag);
		Assert.Equal(3, PlayerPrefs.GetInt("WeaponSelect"));
	}

	[Fact]
	public void EquippingACharacterTagsItAloneAndSavesIt()
	{
		Enter(shop.gameObject, shop.TotalPlayers[1]);
		shop.EquipedMan();
		Assert.Equal(new[] { "Player", "Selected", "Player" }, shop.TotalPlayers.Select(p => p.tag));
		Assert.Same(shop.imgCharacter[1], SpriteOf(shop.CharacterBtn));
		Assert.Equal(2, PlayerPrefs.GetInt("Character"));
	}

	[Fact]
	public void AWatchedRewardedVideoAddsCoins()
	{
		PlayerPrefs.SetInt("Coins", 100);
		shop.WatchVideoss();
		// The coins stay at 100 until RewardScript reports the video complete, which adds 150.
		Assert.Equal(6, ConsoliAds.Instance.rewardedVideo);
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Make("RewardScript").AddComponent<RewardScript>().OnRewardedComplete();
		Assert.Equal(250, PlayerPrefs.GetInt("Coins"));
	}
}
