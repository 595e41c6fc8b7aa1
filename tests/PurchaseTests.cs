/*
 * Drives the lobby with typed tap commands after loading a prepared save, then checks the
 * currencies, the saved GameData arrays, the active game objects and the text that the show
 * command prints. Each test begins with Play.SavedGame, so the save folder, random seed and player
 * level are fixed before the first tap. The prices the tests expect follow from the currency
 * differences in their asserts. Several tests end with Play.Restart to prove the changes reached
 * the save and came back. Engine.Errors is checked near the end of each test, so a logged error
 * fails it even when every value matched.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

/// <summary>Turrets, items, fleet and main ships, skills, research and the magnet, bought and upgraded
/// by tapping the lobby cards' buttons.</summary>
public class PurchaseTests
{
	/// <summary>
	/// True when GameObject.Find returns an object of this name, which is how the tests tell
	/// whether a button is on screen.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Counts instantiated copies of a prefab by Unity's "(Clone)" name suffix, so each spawned
	/// effect or message adds one.
	/// </summary>
	static int Clones(string prefab) { return Engine.SceneObjects().Count(g => g.name == prefab + "(Clone)"); }
	/// <summary>
	/// Reads the play count of the first success sound as a total, not a difference, so each
	/// expected value covers every play the counter has recorded, not only the last taps.
	/// </summary>
	static int SuccessSounds { get { return EffectManager.instance.SFX_Success[0].playCount; } }

	[Fact]
	public void TurretIsBoughtWithRedGemsUpgradedWithSilverAndSaved()
	{
		// With 10 red gems the buy leaves 7, so turret 2 costs 3 red gems. The upgrade takes 1000
		// silver down to 950, a cost of 50, and the next upgrade shows 100.
		Play.SavedGame(5, d => { d.gem_red = 10; d.sliver = 1000; });
		string shown = Play.Run("tap selectbot.0\ntap Btn_Turret2.BTN_BUY\ntap Btn_Turret2.BTN_UPGRADE\nshow");
		Assert.Equal(7, Play.Main.redgem);
		Assert.Equal(950, Play.Main.sliver);
		Assert.True(Play.Data.turrethave[2] && Play.Data.turret_onoff[2] && Play.Main.TurretOb[2].activeSelf);
		Assert.Contains("Btn_Turret2.Label_Lv: LV.1", shown);
		Assert.Contains("Btn_Turret2.BTN_UPGRADE.Label: 100", shown);
		Assert.DoesNotContain("Btn_Turret2.BTN_BUY", shown);
		Assert.Contains("Label_Tp: 4 / 10", shown);
		// The buy and the upgrade succeed, and the test expects two EF_BUY clones and two success
		// sounds after them.
		Assert.Equal(2, Clones("EF_BUY"));
		Assert.Equal(2, SuccessSounds);

		// Turret 4 costs 8 red gems: nothing changes.
		Assert.Contains("Btn_Turret4.BTN_BUY.Label: 8", Play.Run("tap Btn_Turret4.BTN_BUY\nshow"));
		// 7 red gems are below the 8 shown, so the failed tap leaves the gems, the ownership and
		// the sound count unchanged.
		Assert.Equal(7, Play.Main.redgem);
		Assert.False(Play.Data.turrethave[4]);
		Assert.Equal(2, SuccessSounds);
		Assert.Empty(Engine.Errors);

		// After the restart, the turret level and both currencies come back from the save.
		Play.Restart();
		Assert.Equal(1, Play.Data.turretlv[2]);
		Assert.Equal(7, Play.Main.redgem);
		Assert.Equal(950, Play.Main.sliver);
	}

	[Fact]
	public void ItemIsBoughtWithPlanetsAndUpgradedWithSilver()
	{
		// 100 planets and 100 silver: items 1 and 2 cost 60 planets together and the upgrade costs
		// 50 silver. The 40 planets left are below item 3's price of 60, so item 3 stays unbought.
		Play.SavedGame(12, d => { d.planet = 100; d.sliver = 100; });
		string shown = Play.Run("tap selectbot.0\ntap SelectTurretInven.3\ntap Btn_Item1.BTN_BUY\n" +
			"tap Btn_Item1.BTN_UPGRADE\ntap Btn_Item2.BTN_BUY\ntap Btn_Item3.BTN_BUY\nshow");
		Assert.Equal(40, Play.Main.planet);
		Assert.Equal(50, Play.Main.sliver);
		Assert.Equal(1, Play.Data.Item_Lv[1]);
		Assert.True(Play.Data.Item_Have[2] && Play.Data.Item_onoff[2] && Play.Main.OB_ITEM_ETC[2].activeSelf);
		Assert.False(Play.Data.Item_Have[3]);
		Assert.Contains("Btn_Item1.Label_Lv: LV.1", shown);
		Assert.Contains("Btn_Item1.BTN_UPGRADE.Label: 100", shown);
		Assert.Contains("Btn_Item3.BTN_BUY.Label: 60", shown);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FleetShipIsBoughtWithRedGemsAndUpgradedWithSilver()
	{
		// 30 red gems buy fleet ships 1 and 2 for 25 together, leaving 5, below ship 3's price of
		// 25. The upgrade takes 50 of the 60 silver.
		Play.SavedGame(10, d => { d.gem_red = 30; d.sliver = 60; });
		string shown = Play.Run("tap selectbot.6\ntap Btn_Fship1.BTN_BUY\ntap Btn_Fship1.BTN_UPGRADE\n" +
			"tap Btn_Fship2.BTN_BUY\ntap Btn_Fship3.BTN_BUY\nshow");
		Assert.Equal(5, Play.Main.redgem);
		Assert.Equal(10, Play.Main.sliver);
		Assert.Equal(1, Play.Data.fshiplv[1]);
		Assert.True(Play.Data.fship_onoff[2] && Play.Main.ShipOb[2].activeSelf);
		Assert.False(Play.Data.fshiphave[3]);
		Assert.Contains("Btn_Fship1.Label_Lv: LV.1", shown);
		Assert.Contains("Label_Lp: 6 / 10", shown);
		Assert.Contains("Btn_Fship3.BTN_BUY.Label: 25", shown);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EquippingStaysWithinTpAndLpAndUnequippingAlwaysWorks()
	{
		// Turrets 3, 4 and 5 are bought. Turret 5 is owned but left off, shows the off sprite and
		// spawns one SMG_TP_NEED message.
		Play.SavedGame(25, d => { d.gem_red = 120; });
		Play.Run("tap selectbot.0\ntap Btn_Turret3.BTN_BUY\ntap Btn_Turret4.BTN_BUY\ntap SelectTurretInven.1\ntap Btn_Turret5.BTN_BUY");
		Assert.True(Play.Data.turrethave[5]);
		Assert.False(Play.Data.turret_onoff[5] || Play.Main.TurretOb[5].activeSelf);
		Assert.Equal(1, Clones("SMG_TP_NEED"));
		Assert.Equal("Btn_Off", Btn(5).ONOFF_SPRITE.spriteName);

		// Switching turret 1 off frees enough TP for turret 5 to go on, filling 10 of 10.
		string shown = Play.Run("tap SelectTurretInven.0\ntap Btn_Turret1.BTN_ONOFF\ntap SelectTurretInven.1\ntap Btn_Turret5.BTN_ONOFF\nshow");
		Assert.False(Play.Data.turret_onoff[1] || Play.Main.TurretOb[1].activeSelf);
		Assert.True(Play.Data.turret_onoff[5] && Play.Main.TurretOb[5].activeSelf);
		Assert.Contains("Label_Tp: 10 / 10", shown);
		Assert.Equal("Btn_On", Btn(5).ONOFF_SPRITE.spriteName);
		// The equipped turret fires with its damage from the data table.
		var damage = typeof(Turret_Shot).GetField("Damage", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Equal(70f, (float)damage.GetValue(Play.Main.TurretOb[5].GetComponent<Turret_Shot>()));

		// Fleet ship 4 is bought but stays off with one SMG_LP_NEED message while LP is at 10 of
		// 10. Switching fleet ship 1 off then drops LP to 7, so ship 1 used 3.
		shown = Play.Run("tap selectbot.6\ntap Btn_Fship1.BTN_BUY\ntap Btn_Fship2.BTN_BUY\ntap Btn_Fship3.BTN_BUY\ntap Btn_Fship4.BTN_BUY\nshow");
		Assert.True(Play.Data.fshiphave[4]);
		Assert.False(Play.Data.fship_onoff[4]);
		Assert.Equal(1, Clones("SMG_LP_NEED"));
		Assert.Contains("Label_Lp: 10 / 10", shown);
		Assert.Contains("Label_Lp: 7 / 10", Play.Run("tap Btn_Fship1.BTN_ONOFF\nshow"));
		Assert.Equal(40f, (float)damage.GetValue(Play.Main.ShipOb[2].GetComponent<Turret_Shot>()));
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// First throws when no Btn_Turret has this NUMTHIS, so a missing card fails the test at this
	/// call.
	/// </summary>
	static Btn_Turret Btn(int n) { return Engine.FindAll<Btn_Turret>().First(b => b.NUMTHIS == n); }

	[Fact]
	public void MainShipsAreCraftedFromTheirMaterialSelectedUpgradedAndShownInTheBook()
	{
		// Materials 4, 15 and 5 for ships 1, 2 and 3. Crafting ship 2 uses 10 of its 15 and
		// selects it at once.
		Play.SavedGame(25, d => { d.material_etc[1] = 4; d.material_etc[2] = 15; d.material_etc[3] = 5; });
		Play.Run("tap selectbot.2\ntap SelectMShipInven.0");
		Assert.True(Shown("Btn_Mship16.BTN_LOCK"));
		string shown = Play.Run("tap Btn_Mship2.BTN_BUY\nshow");
		Assert.Equal(5, Play.Data.material_etc[2]);
		Assert.True(Play.Data.shiphave[2]);
		Assert.Equal(2, Play.Data.NowMShip);
		Assert.Contains("UIEF_CRAFT_MSHIP.Label_Mship: No.2 Finch", shown);
		Assert.Contains("Label_Lp_MAX: 11", shown);

		// Ship 3 is not crafted with its 5 materials, so its count stays. Upgrading ship 1 uses 2
		// of its 4 materials.
		shown = Play.Run("tap selectbot.2\ntap Btn_Mship3.BTN_BUY\ntap Btn_Mship1.BTN_SELECT\ntap Btn_Mship1.BTN_UPGRADE\nshow");
		Assert.False(Play.Data.shiphave[3]);
		Assert.Equal(5, Play.Data.material_etc[3]);
		Assert.Equal(1, Play.Data.NowMShip);
		Assert.Equal(1, Play.Data.shiplv[1]);
		Assert.Equal(2, Play.Data.material_etc[1]);
		Assert.Contains("Btn_Mship1.Label_Lv: LV.1", shown);
		Assert.Contains("Btn_Mship16.BTN_BUY.Label: 20 (0)", shown);
		Assert.True(Shown("Btn_Mship2.BTN_SELECT") && Shown("Btn_Mship1.BTN_SELECTED"));

		// coupon-known registers SHIP41 with quantity 2050, which the coupon tab turns into ship
		// 41, owned, selected and active.
		Play.Run("coupon-known SHIP41 2050\ntap selectbot.4\ntap SelectShopInven.2\ntap tocou\ncoupon SHIP41");
		Assert.True(Play.Data.shiphave[41]);
		Assert.Equal(41, Play.Data.NowMShip);
		Assert.True(Play.Main.MShipOb[41].activeSelf);

		Play.Run("tap selectbot.7\ntap SelectBookInven.1");
		// ToDictionary keyed by Numb throws if two book cards share a number.
		var book = Engine.FindAll<Lobby_Book_Mship>().ToDictionary(b => b.Numb);
		Assert.True(book[41].OB_ACTIVE.activeSelf);
		Assert.False(book[41].OB_LOCKED.activeSelf);
		// Owned ship 41 is active with a star-5 color on its first frame sprite. Locked ship 40
		// gets the same color on its second frame sprite.
		Assert.Equal(DataBaseScript.instance.Get_Color_Star(5), book[41].Sprite_Flame[0].color);
		Assert.True(book[40].OB_LOCKED.activeSelf);
		Assert.Equal(DataBaseScript.instance.Get_Color_Star(5), book[40].Sprite_Flame[1].color);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SkillsAreLearnedAndUpgradedWithGold()
	{
		Play.SavedGame(25, d => { d.gold = 100; });
		// Before skill 1 is learned its card has no upgrade button, and the runner prints a
		// not-found line instead of failing.
		Assert.Contains("no object named Btn_Skill1.BTN_UPGRADE", Play.Run("tap selectbot.2\ntap SelectMShipInven.1\n" +
			"tap select_middle_3_2.0\ntap Btn_Skill1.BTN_UPGRADE"));
		// Learning skill 1 costs 1 of the 100 gold, and its label shows 1700 of 1700.
		string shown = Play.Run("tap Btn_Skill_Buy1.BTN_BUY\nshow");
		Assert.Equal(99, Play.Main.gold);
		Assert.True(Play.Data.Skill_Bool[1] && Play.Main.UI_OB_SKILL[1].activeSelf);
		Assert.Contains("Label_Skill1: 1700 / 1700", shown);

		// The upgrade costs 50 of the 99 gold. The 49 left are below skill 2's price of 100, so
		// skill 2 stays unlearned.
		shown = Play.Run("tap selectbot.2\ntap Btn_Skill1.BTN_UPGRADE\ntap select_middle_3_2.1\ntap Btn_Skill_Buy2.BTN_BUY\nshow");
		Assert.Equal(49, Play.Main.gold);
		Assert.Equal(1, Play.Data.SkillLv[1]);
		Assert.False(Play.Data.Skill_Bool[2]);
		Assert.Contains("Btn_Skill_Buy2.BTN_BUY.Label: 100", shown);
		Assert.Equal(3, SuccessSounds);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ResearchIsPaidInItsCurrencyAndChangesWhatItNames()
	{
		// Research levels 1 and 2 start at 19 and turret 1 at level 10, with 4000 planets, 500
		// blue gems and 50 of each other currency.
		Play.SavedGame(25, d =>
		{
			d.planet = 4000; d.gem_blue = 500; d.gold = 50; d.sliver = 50; d.gem_red = 50;
			d.UpgradeLv[1] = 19; d.UpgradeLv[2] = 19; d.turretlv[1] = 10; d.fshiphave[1] = true;
		});
		// Turret and DPS labels before any research, to compare with the labels after it.
		string before = Play.Run("tap selectbot.0\nshow");
		Assert.Contains("Btn_Turret1.BTN_UPGRADE.Label: 501", before);
		Assert.Contains("Label_Dps: 75 (+5%)", before);
		Assert.Contains("Label_Dps_TOTAL: 79", before);
		string shown = Play.Run("tap selectbot.1\ntap Btn_Planet1.BTN_UPGRADE\ntap Btn_Planet2.BTN_UPGRADE\n" +
			"tap Btn_Planet3.BTN_UPGRADE\ntap Btn_Planet4.BTN_UPGRADE\ntap Btn_Planet5.BTN_UPGRADE\ntap SelectReserchInven.1\n" +
			"tap Btn_Planet36.BTN_UPGRADE\ntap SelectReserchInven.2\ntap Btn_Planet50.BTN_UPGRADE\ntap Btn_Planet53.BTN_UPGRADE\n" +
			"tap SelectReserchInven.3\ntap Btn_Planet80.BTN_UPGRADE\ntap selectbot.0\nshow");
		// The research taps cost two charges of 1805 planets and three of 50, leaving 240. Blue
		// gems drop from 500 to 250, and gold, silver and red gems reach 0.
		Assert.Equal(4000 - 2 * 1805 - 3 * 50, Play.Main.planet);
		Assert.Equal(250, Play.Main.bluegem);
		Assert.Equal(0, Play.Main.gold);
		Assert.Equal(0, Play.Main.sliver);
		Assert.Equal(0, Play.Main.redgem);
		// After research the turret upgrade drops from 501 to 495, the DPS bonus rises from 5 to
		// 17 percent and total DPS from 79 to 88.
		Assert.Contains("Btn_Turret1.BTN_UPGRADE.Label: 495", shown);
		Assert.Contains("Label_Dps: 75 (+17%)", shown);
		Assert.Contains("Label_Dps_TOTAL: 88", shown);
		Assert.Contains("Label_Tp_MAX: 11", shown);
		Assert.Contains("Label_Lp_MAX: 11", shown);
		Assert.Equal(2, DataStreamManager.instance.max_ticket_1_ins);
		Assert.Equal(45, DataBaseScript.instance.GetFshipPrice(1)[1]);

		// Research 36 is at its maximum level 1: the card shows no upgrade button.
		Assert.Contains("no object named Btn_Planet36.BTN_UPGRADE", Play.Run("tap selectbot.1\ntap SelectReserchInven.1\ntap Btn_Planet36.BTN_UPGRADE"));
		// The tap that finds no button costs nothing.
		Assert.Equal(250, Play.Main.bluegem);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MagnetCostsFiveHundredBlueGemsAndTogglesItsEffect()
	{
		// 499 blue gems are one short of 500, so the buy changes nothing.
		Play.SavedGame(1, d => { d.gem_blue = 499; });
		Play.Run("tap selectbot.4\ntap select_middle_5_1.1\ntap GameScript_Main.BTN_MAG_BUY");
		Assert.Equal(499, Play.Main.bluegem);
		Assert.False(Play.Data.Item_Have[0] || Play.Main.EF_MAG.activeSelf);

		// With 600 the buy takes 500, and afterwards the buy button is no longer on screen.
		Play.Main.bluegem = 600;
		Play.Run("tap GameScript_Main.BTN_MAG_BUY");
		Assert.Equal(100, Play.Main.bluegem);
		Assert.True(Play.Data.Item_Have[0] && Play.Main.EF_MAG.activeSelf);
		Assert.Equal("no object named GameScript_Main.BTN_MAG_BUY on screen\n", Play.Run("tap GameScript_Main.BTN_MAG_BUY"));
		Assert.Equal(100, Play.Main.bluegem);

		// Tapping the equipped button turns the effect off and shows the off sprite.
		Play.Run("tap GameScript_Main.BTN_MAG_EQUIPED");
		Assert.False(Play.Main.EF_MAG.activeSelf);
		Assert.Equal("Btn_Off", Play.Main.Sprite_Mag_Onoff.spriteName);
		Assert.Empty(Engine.Errors);

		// After the restart the magnet is still owned and its effect starts off. Tapping equip
		// turns it on again.
		Play.Restart();
		Assert.True(Play.Data.Item_Have[0]);
		Assert.False(Play.Main.EF_MAG.activeSelf);
		Play.Run("tap selectbot.4\ntap select_middle_5_1.1\ntap GameScript_Main.BTN_MAG_EQUIPED");
		Assert.True(Play.Main.EF_MAG.activeSelf);
	}
}
