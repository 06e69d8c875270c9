/*
 * Tests the menu shop. The constructor builds a menu prefab with menu_ngui and BuyCheck, puts the
 * Yes button under the ep panel, hides the panel and copies the prefab, so every test starts with
 * the purchase panel closed. Select clicks a fresh BuySelect object named by the item number, and
 * Yes clicks the panel's button. The assertions read the labels and the PlayerPrefs keys LevelUpN,
 * TotalGold, abilityN and CharacterNo.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 and 2: the menu scene's shop (menu_ngui, BuyCheck) with its Yes button.</summary>
public class ShopTests : Scene {
	readonly BuyCheck shop;

	public ShopTests() {
		GameObject m = Prefab("menu");
		Add<menu_ngui>(m).scroll = Obj("scroll");
		BuyCheck b = Add<BuyCheck>(m);
		b.ep = Obj("ep");
		b.YesButton = Obj("Yes", "Untagged", b.ep);
		Add<BuyYes>(b.YesButton);
		// Fill runs after ep and YesButton are set, so it only creates the labels and other fields
		// that are still null.
		Fill(b).ep.SetActiveRecursively(false);
		shop = Load(m).GetComponent<BuyCheck>();
	}

	void Select(string item) { Add<BuySelect>(Obj(item)).SendMessage("OnClick"); }

	void Yes() { shop.YesButton.SendMessage("OnClick"); }

	[Fact]
	public void LookingAtAnItemShowsItsAbilityAndPrice() {
		// Item 0 at level 2 shows Power 0.2 → 0.3, and level 8 shows 0.8 → 0.9, so the shown power
		// is level / 10. Its price at level 2 is 900.
		PlayerPrefs.SetInt("LevelUp0", 2);
		PlayerPrefs.SetInt("TotalGold", 900);
		Select("0");
		Assert.Equal("It enhances attacking power", shop.DescriptionLabel.text);
		Assert.Equal("Power : 0.2 → 0.3", shop.AbilityLabel.text);
		Assert.Equal("900", shop.GoldLabel.text);
		Assert.True(shop.ep.activeSelf && !shop.BuyItem.activeSelf);
		PlayerPrefs.SetInt("LevelUp0", 8);
		Select("0");
		Assert.Equal("Power : 0.8 → 0.9", shop.AbilityLabel.text);
	}

	[Fact]
	public void YesBuysTheUpgradeAndNoChangesNothing() {
		PlayerPrefs.SetInt("LevelUp0", 2);
		PlayerPrefs.SetInt("TotalGold", 1000);
		Select("0");
		// BuyNoKan closes the panel without spending. Yes after reselecting raises LevelUp0 to 3,
		// stores ability0 as 0.3 and takes 900 from 1000, leaving 100. That 100 is also written to
		// PlayerPrefs.txt next to the test binaries.
		menu_ngui.Stobj.SendMessage("BuyNoKan");
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalGold"));
		Assert.True(shop.BuyItem.activeSelf && !shop.ep.activeSelf);
		Select("0");
		Yes();
		Assert.Equal(3, PlayerPrefs.GetInt("LevelUp0"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("ability0"), 4);
		Assert.Equal(100, PlayerPrefs.GetInt("TotalGold"));
		Assert.Contains("TotalGold\tint\t100", File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt")));
		Assert.True(shop.BuyItem.activeSelf && !shop.ep.activeSelf);
	}

	/// <summary>
	/// Item 1 at level 1 costs 750 and item 3 at level 3 costs 2250, so both rows fit 750 × level.
	/// Item 4 costs 0 and shows Basic type.
	/// </summary>
	[Theory]
	[InlineData("1", 1, "750", "5sec. → 6sec.")]
	[InlineData("3", 3, "2250", "12sec. → 13sec.")]
	[InlineData("4", 4, "0", "Basic type")]
	public void PricesFollowTheLevel(string item, int level, string price, string ability) {
		PlayerPrefs.SetInt("LevelUp" + item, level);
		Select(item);
		Assert.Equal(price, shop.GoldLabel.text);
		Assert.Equal(ability, shop.AbilityLabel.text);
	}

	[Fact]
	public void YesIsRefusedWhenGoldIsShortOrTheCharacterLocked() {
		// 749 gold is one short of item 1's price of 750, and PlayCount 199 keeps item 7 locked.
		// Neither Yes changes anything, and the panel stays open. At PlayCount 200, item 7 sets
		// CharacterNo to 3 without spending gold.
		PlayerPrefs.SetInt("LevelUp1", 1);
		PlayerPrefs.SetInt("TotalGold", 749);
		PlayerPrefs.SetInt("PlayCount", 199);
		Select("1");
		Yes();
		Select("7");
		Yes();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelUp1"));
		Assert.Equal(749, PlayerPrefs.GetInt("TotalGold"));
		Assert.Equal(0, PlayerPrefs.GetInt("CharacterNo"));
		Assert.True(shop.ep.activeSelf);
		PlayerPrefs.SetInt("PlayCount", 200);
		Select("7");
		Yes();
		Assert.Equal(3, PlayerPrefs.GetInt("CharacterNo"));
		Assert.Equal(749, PlayerPrefs.GetInt("TotalGold"));
	}

	[Theory]
	[InlineData(SystemLanguage.Japanese, "エナジーショット接続時間が長くなります", "秒")]
	[InlineData(SystemLanguage.Korean, "에너지 샷 접속시간이 길어집니다", "초")]
	[InlineData(SystemLanguage.Chinese, "延长能量发射持续时间", "秒")]
	public void TheShopSpeaksTheSystemLanguage(SystemLanguage language, string description, string seconds) {
		// Item 1 at the default level 0 shows 4 → 5 seconds, matching 4 + level from the level-1
		// row above, with the unit word from the language.
		Application.systemLanguage = language;
		Select("1");
		Assert.Equal(description, shop.DescriptionLabel.text);
		Assert.Equal("4" + seconds + " → 5" + seconds, shop.AbilityLabel.text);
	}
}
