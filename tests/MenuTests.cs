/*
 * Drives the menu, shop and logo scenes through the Game helper and checks the UI against seeded
 * saved values. Each test starts a scene with key and value pairs, sends "object method" messages
 * with Game.Do, and then reads texts, sprites, active flags and PlayerPrefs. Together the shop
 * tests pin the price, level sprite and load text for several upgrade levels, and the gold left
 * after each purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	/// <summary>
	/// Packs one shop row's description, price and level sprite name into a tuple, so a single
	/// Assert.Equal compares all three.
	/// </summary>
	static (string, string, string) Row(Text description, Text price, Image level)
	{
		return (description.text, price.text, level.sprite.name);
	}

	[Fact]
	public void MenuShowsTheSavedTotalsAndItsButtonsWork()
	{
		Game.Start("Main", ("BestRun", 7), ("Gold", 50), ("Uranium", 3));
		// The saved Gold value shows under the Coins label, so the key and the label name differ.
		Assert.Equal(("7", "50", "3"), (Game.Text("BestRun"), Game.Text("Coins"), Game.Text("Uranium")));
		Assert.Null(GameObject.Find("Shop"));

		Game.Do("Menu Shop");
		Assert.NotNull(GameObject.Find("Shop"));
		Game.Do("Menu Exit");
		Assert.True(Engine.quitRequested);
		Game.Do("Menu StartGame");
		Assert.Equal("NorrisEndless", Engine.loadedScene);
	}

	[Fact]
	public void ShopOpensOnTheSavedLevels()
	{
		Game.Start("Main", ("Shotgunlvl", 1), ("Bomblvl", 3), ("Lifelvl", 5), ("Gold", 500), ("Uranium", 2));
		Game.Do("Menu Shop");
		Shop shop = Game.Get<Shop>("Shop");

		// Each description names the load the next level would give: Shotgunlvl 1 offers 20, which
		// is the ammo PlayTests sees at level 2.
		Assert.Equal(("Upgrade the ammo load for 20", "100", "barrap1"), Row(shop.DescItem1Ab1, shop.PrecoItem1Ab1, shop.LevelItem1Ab1));
		Assert.Equal(("Upgrade grenade load for  13", "220", "barrap3"), Row(shop.DescItem2Ab1, shop.PrecoItem2Ab1, shop.LevelItem2Ab1));
		// Level 5 of life is the top, so the price text is empty and the buy button hidden.
		Assert.Equal(("Maximum  Update ", "", "barrap5"), Row(shop.DescItem3Ab1, shop.PrecoItem3Ab1, shop.LevelItem3Ab1));
		Assert.True(shop.btnItem1Ab1.activeSelf && shop.btnItem2Ab1.activeSelf);
		Assert.False(shop.btnItem3Ab1.activeSelf);
		Assert.Equal(("500", "2"), (shop.txtTotalGold.text, shop.txtTotalUranium.text));
	}

	[Fact]
	public void EachTabShowsItsPanelAloneAndCloseHidesTheShop()
	{
		Game.Start("Main");
		Game.Do("Menu Shop");
		Shop shop = Game.Get<Shop>("Shop");
		var tabs = new[] {
			("ClickAbaPowerUps", shop.btnPowerUps, shop.AbaPowerUps),
			("ClickAbaUtilities", shop.btnUtilities, shop.AbaUtilities),
			("ClickAbaUranium", shop.btnUranium, shop.AbaUranium),
			("ClickAbaUpgrades", shop.btnUpgrades, shop.AbaUpgrades),
		};
		foreach (var (click, button, panel) in tabs) {
			Game.Do("Shop " + click);
			foreach (var (_, otherButton, otherPanel) in tabs) {
				// The clicked tab's own button becomes non-interactable while the other three stay
				// clickable, and only its panel is active.
				Assert.Equal(otherButton != button, otherButton.interactable);
				Assert.Equal(otherPanel == panel, otherPanel.activeSelf);
			}
		}

		Game.Do("Shop ClickFechar");
		Assert.False(shop.gameObject.activeSelf);
	}

	[Fact]
	public void BuyingSpendsTheGoldAndShowsTheNextLevel()
	{
		Game.Start("Main", ("Gold", 61), ("Lifelvl", 4));
		Game.Do("Menu Shop", "Shop UpgradeShotgun");
		Shop shop = Game.Get<Shop>("Shop");
		// With 61 gold the level 0 shotgun upgrade costs 60, leaving 1 and raising the level to 1.
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("Shotgunlvl"), PlayerPrefs.GetInt("Gold")));
		Assert.Equal(("Upgrade the ammo load for 20", "100", "barrap1"), Row(shop.DescItem1Ab1, shop.PrecoItem1Ab1, shop.LevelItem1Ab1));
		Assert.Equal("1", shop.txtTotalGold.text);

		// Too little gold: nothing changes.
		Game.Do("Shop UpgradeBomb");
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("Bomblvl"), PlayerPrefs.GetInt("Gold")));
		Assert.Equal(("Upgrade grenade load for  5", "60", "barrap0"), Row(shop.DescItem2Ab1, shop.PrecoItem2Ab1, shop.LevelItem2Ab1));

		// From 400 gold, bomb level 0 to 1 costs 60 and life level 4 to 5 costs 320, leaving 20;
		// life then sits at its maximum.
		PlayerPrefs.SetInt("Gold", 400);
		Game.Do("Shop UpgradeBomb", "Shop UpgradeLife");
		Assert.Equal((1, 5, 20), (PlayerPrefs.GetInt("Bomblvl"), PlayerPrefs.GetInt("Lifelvl"), PlayerPrefs.GetInt("Gold")));
		Assert.Equal(("Upgrade grenade load for  7", "100", "barrap1"), Row(shop.DescItem2Ab1, shop.PrecoItem2Ab1, shop.LevelItem2Ab1));
		Assert.Equal("Maximum  Update ", shop.DescItem3Ab1.text);
		Assert.False(shop.btnItem3Ab1.activeSelf);
	}

	[Fact]
	public void LogoLoadsTheGameWhenItHasFadedIn()
	{
		Game.Start("Logo");
		// Once the fade-in ends, the game scene is loaded and Norris exists in it.
		Game.Do("Logo FinishedFadingIn");
		Assert.Equal("NorrisEndless", Engine.loadedScene);
		Assert.NotNull(GameObject.Find("Norris"));
	}
}
