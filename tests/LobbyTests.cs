/*
 * Drives the lobby screens headlessly. Each test starts a new or saved game through Play, then
 * feeds Play.Run taps, Back key presses, waits and show requests. It checks GameScript_Main (read
 * through M), the saved data, PlayerPrefs and the text that show returns, and uses Play.Restart to
 * check what survives a restart. Play.Run returns an empty string when every tap found its target,
 * and otherwise lines such as "no object named X on screen" or "X is locked". State_OC reads 9 in
 * the tutorial, 1 in the plain lobby, 0 with a panel open, 2 when paused, 12 on the review screen
 * and 13 on the reward screen, and every test ends with no errors in Engine.Errors.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

public class LobbyTests
{
	[Fact]
	public void TurretUpgradeIsPaidInSilverAndKeptAfterRestart()
	{
		Play.NewGame();
		Play.Main.sliver = 1000;
		// Back first leaves the tutorial that a new game opens in; the upgrade then costs 50
		// silver, from 1000 to 950.
		Play.Run("key back\ntap selectbot.0\ntap Btn_Turret1.BTN_UPGRADE");
		Assert.Equal(1, Play.Data.turretlv[1]);
		Assert.Equal(950, Play.Main.sliver);

		Play.Restart();
		Assert.Equal(1, Play.Data.turretlv[1]);
		Assert.Equal(950, Play.Main.sliver);
		// The turret panel shows the restored level.
		Assert.Contains("Btn_Turret1.Label_Lv: LV.1", Play.Run("tap selectbot.0\nshow"));
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Read through Play.Main on each use, so it follows the game across Play.Restart.
	/// </summary>
	static GameScript_Main M { get { return Play.Main; } }

	[Fact]
	public void FirstStartShowsTheTutorialPagedAndASecondStartLoadsTheSaveWithoutIt()
	{
		Play.NewGame();
		var tutorial = Lobby_Tutorial.instance;
		Assert.Equal(9, M.State_OC);
		Assert.True(M.UI_TUTORIAL.activeSelf);
		// The arrows and the end button are shown only where they lead somewhere, and only those can be tapped.
		Assert.Equal("no object named Lobby_Tutorial.BTN_LEFT on screen\nno object named Lobby_Tutorial.BTN_END on screen\n",
			Play.Run("tap Lobby_Tutorial.BTN_LEFT\ntap Lobby_Tutorial.BTN_END"));
		// Two right taps move from page 1 to page 3 of 5; one left tap goes back to 2.
		Assert.Contains("Label_Number: ( 3 / 5 )", Play.Run("tap Lobby_Tutorial.BTN_RIGHT\ntap Lobby_Tutorial.BTN_RIGHT\nshow"));
		Assert.Contains("Label_Number: ( 2 / 5 )", Play.Run("tap Lobby_Tutorial.BTN_LEFT\nshow"));
		// Three more right taps reach page 5, index 4 of UI_INVEN_TUTORIAL, where the right arrow
		// is gone.
		Play.Run("tap Lobby_Tutorial.BTN_RIGHT\ntap Lobby_Tutorial.BTN_RIGHT\ntap Lobby_Tutorial.BTN_RIGHT");
		Assert.True(tutorial.UI_INVEN_TUTORIAL[4].activeSelf);
		Assert.Equal("no object named Lobby_Tutorial.BTN_RIGHT on screen\n", Play.Run("tap Lobby_Tutorial.BTN_RIGHT"));
		Assert.DoesNotContain("Label_Number", Play.Run("tap Lobby_Tutorial.BTN_END\nshow"));
		// Ending the tutorial returns to the lobby, state 1.
		Assert.Equal(1, M.State_OC);
		Assert.False(M.InTutorialing);

		M.sliver = 1234;
		M.redgem = 100;
		M.LV = 3;
		// Kills the stage boss by hand, so the saved stage becomes 2.
		Spwan_Manager.instance.DeathBoss();
		// Buys turret 2, which the restarted game must show as owned and switched on.
		Play.Run("tap selectbot.0\ntap Btn_Turret2.BTN_BUY");

		Play.Restart();
		// The second start skips the tutorial and shows the saved silver, level and stage.
		Assert.Equal(1, M.State_OC);
		Assert.False(M.UI_TUTORIAL.activeSelf);
		Assert.Equal(1234, M.sliver);
		Assert.Equal(3, M.LV);
		Assert.True(Play.Data.turrethave[2] && Play.Data.turret_onoff[2]);
		string shown = Play.Run("show");
		Assert.Contains("Label_Space: STAGE 2", shown);
		Assert.Contains("Label_Lv: LV.3", shown);
		// Silver is shown with a thousands separator.
		Assert.Contains("Label_Sliver: 1,234", shown);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BackKeyLeavesTheTutorialForGoodAndIgnoresTheReviewScreenWhichCloseUICloses()
	{
		Play.NewGame();
		// Back during the tutorial ends it for good.
		Play.Run("key back");
		Assert.Equal(1, M.State_OC);
		Assert.False(M.InTutorialing);

		// Hard stage 2 cleared: the next start shows the review screen once; Back does not leave it, CloseUI does.
		Play.Data.Maxstageclear_hard = 2;
		DataManager.Instance.SaveData();
		Play.Restart();
		// The review screen is state 12, and Back leaves it unchanged.
		Assert.Equal(12, M.State_OC);
		Play.Run("key back");
		Assert.Equal(12, M.State_OC);
		// Lobby tabs are not on screen while the review screen is up.
		Assert.Contains("no object named selectbot.0 on screen", Play.Run("tap selectbot.0"));
		Play.Run("tap CloseUI");
		Assert.Equal(1, M.State_OC);
		// Empty output: the tab tap went through.
		Assert.Equal("", Play.Run("tap selectbot.0"));
		Assert.True(M.UI_T_Inven_Turret[0].activeInHierarchy);
		// The review screen shows only once; the next start goes to the lobby.
		Play.Restart();
		Assert.Equal(1, M.State_OC);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TabsAndSubTabsSwitchTheirContentAndBackClosesPausesAndLeaves()
	{
		Play.SavedGame(20);
		// Each step pairs its taps with a function for the panel they should open; the function is
		// called only after the taps have run.
		var steps = new (string taps, System.Func<GameObject> panel)[]
		{
			("tap selectbot.0\ntap SelectTurretInven.2", () => M.UI_T_Inven_Turret[2]),
			("tap selectbot.1\ntap SelectReserchInven.3", () => M.UI_T_Inven_Reserch[3]),
			("tap selectbot.2\ntap SelectMShipInven.0\ntap select_middle_3_1.1", () => M.Ob_UI_Middle_3_1[1]),
			("tap SelectMShipInven.1\ntap select_middle_3_2.2", () => M.Ob_UI_Middle_3_2[2]),
			("tap selectbot.3\ntap SelectPlanetInven.0\ntap select_middle_8_1.1", () => M.Ob_UI_Middle_8_1[1]),
			("tap SelectPlanetInven.2", () => M.UI_T_Inven_Planet[2]),
			("tap selectbot.4\ntap SelectShopInven.0\ntap select_middle_5_1.1", () => M.Ob_UI_Middle_5_1[1]),
			("tap SelectShopInven.1\ntap select_middle_5_2.2", () => M.Ob_UI_Middle_5_2[2]),
			("tap selectbot.5\ntap SelectOptionInven.1", () => M.UI_T_Inven_Option[1]),
			("tap selectbot.6\ntap SelectIShipInven.1", () => M.UI_T_Inven_Iship[1]),
			("tap selectbot.7\ntap SelectBookInven.1", () => M.UI_T_Inven_Book[1]),
		};
		foreach (var step in steps)
		{
			// Empty output means every tap found its target and none was locked.
			Assert.Equal("", Play.Run(step.taps));
			Assert.Equal(0, M.State_OC);
			Assert.True(step.panel().activeInHierarchy, step.taps);
			// Exactly one panel of UI_OPEN_INVEN is active at a time.
			Assert.Single(M.UI_OPEN_INVEN, p => p.activeSelf);
		}
		string shown = Play.Run("show");
		Assert.Contains("Lobby_Book_Mship21.", shown);
		Assert.DoesNotContain("Lobby_Book_Mship1.", shown);
		Assert.DoesNotContain("Btn_Planet80.", shown);
		// Btn_Planet80 appears only once the selectbot.1 tab is showing.
		Assert.Contains("Btn_Planet80.", Play.Run("tap selectbot.1\nshow"));

		// The panel's close button, then the pause screen's.
		Play.Run("tap CloseUI");
		Assert.Equal(1, M.State_OC);
		// Back opens the pause screen, and its tox button closes it again.
		Play.Run("key back\ntap tox");
		Assert.Equal(1, M.State_OC);
		Play.Run("tap selectbot.1");

		// The open tab tapped again does nothing; closed, the same tab opens the panel.
		int clicks = EffectManager.instance.SFX_Normal[0].playCount;
		// The click sound's play count shows whether this tap on the open tab did anything.
		Play.Run("tap selectbot.1");
		Assert.Equal(clicks, EffectManager.instance.SFX_Normal[0].playCount);
		// With a panel open, Back closes it; in the plain lobby it pauses, and on the pause screen
		// it resumes.
		Play.Run("key back");
		Assert.Equal(1, M.State_OC);
		Assert.False(M.UI_OPEN.activeSelf);
		Assert.DoesNotContain("Btn_Planet80.", Play.Run("show"));
		Play.Run("key back");
		Assert.Equal(2, M.State_OC);
		Assert.True(M.UI_PAUSE.activeSelf);
		Play.Run("key back");
		Assert.Equal(1, M.State_OC);
		// The free-gem ad button opens the reward screen, state 13, which Back closes.
		Play.Run("tap selectbot.4\ntap SelectShopInven.2\ntap Shop_Script.BTN_BUY_FREEGEM20_ADS");
		Assert.Equal(13, M.State_OC);
		Play.Run("key back");
		Assert.Equal(1, M.State_OC);
		Assert.False(M.UI_REWARD.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Checks that all options share one setting: every PlayerPrefs key equals value, each option
	/// sprite is Btn_Off for 1 or Btn_On for 0, and the Fps button at index value is the green one.
	/// </summary>
	static void AssertOptions(string sprite, int value)
	{
		foreach (var key in new[] { "GQ", "TQ", "bgmoff", "effectoff", "g_effectoff", "hpbaroff", "fps" })
			Assert.Equal(value, PlayerPrefs.GetInt(key));
		foreach (var s in new[] { M.Sprite_O_DamageText, M.Sprite_O_GoldText, M.Sprite_O_Bgm, M.Sprite_O_EffectSound, M.Sprite_O_Effect2d, M.Sprite_O_HpBar })
			Assert.Equal(sprite, s.spriteName);
		Assert.Equal(Color.green, M.Sprite_O_Fps[value].color);
		Assert.Equal(Color.white, M.Sprite_O_Fps[1 - value].color);
		// Fps setting 1 sets the frame rate target to 60, setting 0 to 30.
		Assert.Equal(value == 1 ? 60 : 30, Application.targetFrameRate);
		// Setting 1 hides the 2D effect, stops the lobby and BGM music and mutes the first sound
		// effect.
		Assert.Equal(value == 0, M.EF2D_ON[0].activeSelf);
		Assert.Equal(value == 0, InGameBgm.instance.BGM.isPlaying);
		if (value == 1) Assert.DoesNotContain(BGM_MANAGER.instance.BGM, b => b.isPlaying);
		Assert.Equal(value == 1, BGM_MANAGER.instance.SFX[0].mute);
	}

	[Fact]
	public void OptionsSwitchTheirKeyAndSpriteAndStaySoAfterARestart()
	{
		Play.NewGame();
		AssertOptions("Btn_On", 0);
		// Ends with the Fps button prefix; the 1 or 0 appended picks which Fps button is tapped.
		const string all = "tap Btn_DT\ntap Btn_GT\ntap Btn_BGM\ntap Btn_EFFECTSOUND\ntap Btn_EFFECT2D\ntap Btn_HPBAR_VIEW\ntap Btn_Fps.";
		Play.Run("key back\ntap selectbot.5\n" + all + "1");
		AssertOptions("Btn_Off", 1);

		// Effect sounds are silent now, and no damage numbers show.
		int clicks = EffectManager.instance.SFX_Normal[0].playCount;
		// Sub-tab 1, then Back, then 8 s of play before the screen is read.
		Assert.DoesNotContain("Text_Damage", Play.Run("tap SelectOptionInven.1\nkey back\nwait 8\nshow"));
		Assert.Equal(clicks, EffectManager.instance.SFX_Normal[0].playCount);

		// Every option is read back from PlayerPrefs after the restart.
		Play.Restart();
		AssertOptions("Btn_Off", 1);
		Play.Run("tap selectbot.5\n" + all + "0");
		AssertOptions("Btn_On", 0);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// A button counts as open only when its collider is on and its lock image off; the two must
	/// always agree.
	/// </summary>
	static bool Open(BoxCollider[] colliders, GameObject[] locks, int i)
	{
		Assert.Equal(colliders[i].enabled, !locks[i].activeSelf);
		return colliders[i].enabled;
	}

	[Fact]
	public void LevelLocksOpenAtTheirLevelAndOnLevelUp()
	{
		Play.NewGame();
		var u = Lobby_Btn_UnlockManager.instance;
		// A new game at level 1 has only bottom tabs 0 and 4 open, and no side tab or inner tab.
		Assert.Equal(new[] { true, false, false, false, true, false }, Enumerable.Range(0, 6).Select(i => Open(u.BTN_BOT_COLLIDER, u.BTN_BOT_LOCKIMG, i)));
		Assert.DoesNotContain(Enumerable.Range(0, 11), i => Open(u.BTN_TAP_COLLIDER, u.BTN_TAP_LOCKIMG, i));
		Assert.DoesNotContain(Enumerable.Range(0, 4), i => Open(u.BTN_INTAP_COLLIDER, u.BTN_INTAP_LOCKIMG, i));
		// Tapping a locked button is reported and changes nothing.
		Assert.Equal("selectbot.1 is locked\n", Play.Run("key back\ntap selectbot.1"));
		Assert.Equal("selectbot.3 is locked\n", Play.Run("tap selectbot.3"));
		Assert.Equal(1, M.State_OC);

		// A level-up (the next kill) opens the side turret tab and shows it.
		M.EXP = 99;
		// With 99 EXP the next kill levels up; polled for up to 10 s.
		for (int t = 0; t < 100 && M.LV == 1; t++) Play.Run("wait 0.1");
		Assert.Equal(2, M.LV);
		Assert.True(Open(u.BTN_TAP_COLLIDER, u.BTN_TAP_LOCKIMG, 0));
		Assert.False(Open(u.BTN_TAP_COLLIDER, u.BTN_TAP_LOCKIMG, 1));
		// The newly opened side turret tab is shown.
		Assert.True(M.UI_T_Inven_Turret[1].activeInHierarchy);

		// A saved game at level 9: open up to 9 (second research tab, TP/LP buttons), locked from 10.
		Play.SavedGame(9);
		// The saved game at level 9 is a new game, so the unlock manager is fetched again.
		u = Lobby_Btn_UnlockManager.instance;
		Assert.All(Enumerable.Range(0, 6), i => Assert.True(Open(u.BTN_BOT_COLLIDER, u.BTN_BOT_LOCKIMG, i)));
		Assert.Equal(new[] { true, true, false, true, false, false, true, true, true, false, false }, Enumerable.Range(0, 11).Select(i => Open(u.BTN_TAP_COLLIDER, u.BTN_TAP_LOCKIMG, i)));
		Assert.Equal(new[] { true, false, false, false }, Enumerable.Range(0, 4).Select(i => Open(u.BTN_INTAP_COLLIDER, u.BTN_INTAP_LOCKIMG, i)));
		Assert.True(u.BTN_PLUS_TP.activeSelf && u.BTN_PLUS_LP.activeSelf);
		// Tab selectbot.6 and research tab 1 are open at level 9.
		Assert.Equal("", Play.Run("tap selectbot.6\ntap selectbot.1\ntap SelectReserchInven.1"));
		// Turret tab 3 stays locked at level 9.
		Assert.Equal("SelectTurretInven.3 is locked\n", Play.Run("tap selectbot.0\ntap SelectTurretInven.3"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LobbyFiguresComeFromTheSavedGame()
	{
		Play.SavedGame(3, d =>
		{
			d.turretlv[1] = 5;
			d.turrethave[2] = d.turret_onoff[2] = true;
			d.fshiphave[1] = d.fship_onoff[1] = true;
			d.NowMShip = 2;
			d.NowSpace = 4;
			d.Maxstageclear = 4;
			d.Infor_KillMonster = 123;
		});
		// Turrets 20/0.4 + 14/0.35 = 90, fleet ship 30/1 = 30, main ship 1 adds 5%; ship 2 gives TP 10, LP 11.
		string shown = Play.Run("tap selectbot.2\nshow");
		// Total 126 = (90 + 30) × 1.05, so the 5 % applies to turrets and fleet ships together;
		// the stage kill count shows 0 of 10, while the saved total of 123 has its own label.
		foreach (var line in new[] { "Label_Dps: 90 (+5%)", "Label_Dps_fship: 30", "Label_Tp: 4 / 10", "Label_Lp: 3 / 11", "Label_Dps_TOTAL: 126",
			"Label_Space: STAGE 4", "Label_max_Space: MAX STAGE : 4", "Label_KillMonster: (0/10)", "Lobby_Infor_UI.Label_KillMonster: 123" })
			Assert.Contains(line, shown);
		Assert.Empty(Engine.Errors);
	}
}
