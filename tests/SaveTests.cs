/*
 * Covers saving and loading through the Play Games cloud snapshot, stage achievements, the DPS
 * leaderboard, prestige and a full reset, all driven by taps on the option and stage tabs. The
 * cloud save writes a JSON snapshot file inside the test's save folder, which the tests read back
 * with JsonUtility. The first tap on save or load only signs in and a second tap does the work, so
 * State_OC is checked between the two. A load replaces GameScript_Main, so the tests compare
 * instances to tell a reloaded lobby from a kept one.
 */
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

public class SaveTests
{
	/// <summary>
	/// Snapshot file written by the cloud save, inside this test's own save folder.
	/// </summary>
	static string Snapshot { get { return Path.Combine(Application.persistentDataPath, "playgames", "snapshot_USERDATA_GCC.json"); } }

	// The option tab's saved-game page.
	const string Account = "tap selectbot.5\ntap SelectOptionInven.1\n";

	/// <summary>A first start, the tutorial left.</summary>
	static void NewGame()
	{
		Play.NewGame();
		Play.Run("key back");
	}

	// Signed in, the current game is in the cloud snapshot.
	static void SignInAndCloudSave()
	{
		// The first tosave only signs in and the second writes the snapshot. wait 1 lets the save
		// finish.
		Play.Run(Account + "tap to_s_save\ntap tosave\ntap tosave\nwait 1");
	}

	[Fact]
	public void CloudSaveSignsInFirstThenWritesTheSnapshot()
	{
		NewGame();
		Play.Main.sliver = 1234;
		Play.Run(Account + "tap to_s_save\ntap tosave\nwait 1");
		Assert.True(PlayGameServices.isSignedIn());
		// After the first tap the player is signed in, nothing is written and State_OC is 4.
		Assert.False(File.Exists(Snapshot));
		Assert.Equal(4, Play.Main.State_OC);

		string shown = Play.Run("tap tosave\nwait 1\nshow");
		Assert.Contains("Label_System_Msg: Data Save(Complete)", shown);
		Assert.Equal(1234, JsonUtility.FromJson<GameData>(File.ReadAllText(Snapshot)).sliver);
		// The second tap writes the snapshot with the changed silver and sets State_OC back to 1.
		Assert.Equal(1, Play.Main.State_OC);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CloudLoadReplacesTheGameAndReloadsTheLobby()
	{
		NewGame();
		Play.Main.sliver = 777;
		Play.Main.LV = 4;
		SignInAndCloudSave();

		Play.Main.sliver = 5;
		Play.Main.LV = 9;
		// The local save now holds 5 silver and level 9, so 777 and 4 can only come from the
		// snapshot.
		Play.Main.SaveAllData_InDataManager();
		var before = Play.Main;
		string shown = Play.Run(Account + "tap to_s_load\ntap toload\nwait 1\nshow");
		// A different GameScript_Main shows that the lobby was reloaded.
		Assert.NotSame(before, Play.Main);
		Assert.Equal(777, Play.Main.sliver);
		Assert.Equal(4, Play.Main.LV);
		Assert.Contains("Label_Sliver: 777", shown);
		Assert.Contains("Label_Lv: LV.4", shown);

		// The loaded game is the saved game now.
		Play.Restart();
		// The restart reads the local save, so the load also wrote the snapshot's values there.
		Assert.Equal(777, Play.Data.sliver);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SnapshotListLoadsTheChosenSave()
	{
		NewGame();
		Play.Main.redgem = 42;
		SignInAndCloudSave();
		Play.Main.redgem = 0;
		// toload_new loads through the snapshot list, and the value returns in both the main
		// script and the saved data.
		Play.Run(Account + "tap to_s_load\ntap toload_new\nwait 1");
		Assert.Equal(42, Play.Main.redgem);
		Assert.Equal(42, Play.Data.gem_red);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LoadWithoutSnapshotShowsTheErrorAndKeepsTheLobby()
	{
		NewGame();
		Play.Main.sliver = 300;
		var lobby = Play.Main;
		// First tap signs in only.
		Play.Run(Account + "tap to_s_load\ntap toload\nwait 1");
		// The first load tap only signs in, leaving State_OC at 5.
		Assert.Equal(5, Play.Main.State_OC);
		string shown = Play.Run("tap toload\nwait 1\nshow");
		Assert.Contains("Label_System_Msg: hasDataAvailable", shown);
		Assert.Same(lobby, Play.Main);
		Assert.Equal(300, Play.Main.sliver);
		Assert.Equal(1, Play.Main.State_OC);

		// The snapshot list with nothing in it closes the dialog.
		Play.Run(Account + "tap to_s_load\ntap toload_new\nwait 1");
		Assert.Same(lobby, Play.Main);
		Assert.Equal(1, Play.Main.State_OC);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SavesUnlockStageAchievementsAndBattleSubmitsDps()
	{
		Play.SavedGame(6);
		Play.Run(Account + "tap to_s_save\ntap tosave\ntap tox");
		// Thresholds are strict: stage 10 unlocks nothing.
		Play.Run("tap selectbot.3\ntap gospace 10\nwait 1");
		Assert.Empty(PlayGameServices.achievements());
		Play.Run("tap selectbot.3\ntap gospace 51\nwait 1");
		// Stage 51 unlocks both the stage 10 and stage 50 achievements, in that order.
		Assert.Equal(new[] { "achieve_stage_10", "achieve_stage_50" }, PlayGameServices.achievements());

		// Cast to long so it compares with the score posted to board_dps after the planet battle.
		long dps = (long)DataBaseScript.instance.Get_Data_Dps_All_Added();
		Assert.True(dps > 0);
		Play.Run("tap selectbot.3\ntap SelectPlanetInven.1\ntap go_planet 1\nwait 2");
		Assert.Equal(dps, PlayGameServices.scores()["board_dps"]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PrestigePaysPlanetsResetsProgressAndKeepsGemsItemsTickets()
	{
		Play.SavedGame(6);
		var m = Play.Main;
		m.sliver = 5000; m.gold = 600; m.redgem = 70; m.bluegem = 80; m.planet = 10; m.Ticket_1 = 3;
		Spwan_Manager.instance.Nowspace = 20;
		var d = Play.Data;
		d.turrethave[3] = true; d.turretlv[0] = 7; d.turretlv[3] = 2;
		d.fshiphave[2] = true; d.fshiplv[2] = 4;
		d.shiphave[5] = true; d.shiplv[1] = 3; d.NowMShip = 5;
		d.SkillLv[1] = 6; d.Item_Have[2] = true; d.Item_Lv[2] = 3;
		m.SaveAllData_InDataManager();

		Play.Run("tap selectbot.3\ntap select_middle_8_1.1\ntap DeleteAllData\nwait 1");
		Play.Restart();
		m = Play.Main; d = Play.Data;
		// Prestige sets silver, gold and red gems to 0, keeps blue gems and tickets, and adds 50
		// planets to the 10.
		Assert.Equal(new double[] { 0, 0, 0, 80, 10 + 50, 3 }, new double[] { m.sliver, m.gold, m.redgem, m.bluegem, m.planet, m.Ticket_1 });
		Assert.Equal(1, Spwan_Manager.instance.Nowspace);
		// Current stage 20 becomes the best clear, while the current stage goes back to 1.
		Assert.Equal(20, d.Maxstageclear);
		// Turrets 0 and 1 and ships 0 and 1 stay owned, the other owned ones and all levels are
		// reset, and items keep ownership and level.
		Assert.Equal(new[] { true, true, false, false }, new[] { d.turrethave[0], d.turrethave[1], d.turrethave[3], d.fshiphave[2] });
		Assert.Equal(0, d.turretlv[0] + d.turretlv[3] + d.fshiplv[2] + d.shiplv[1] + d.SkillLv[1]);
		Assert.Equal(new[] { true, true, false }, new[] { d.shiphave[0], d.shiphave[1], d.shiphave[5] });
		Assert.Equal(1, d.NowMShip);
		Assert.True(d.Item_Have[2]);
		Assert.Equal(3, d.Item_Lv[2]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ResetAllWipesTheSaveAndStartsANewGame()
	{
		NewGame();
		Play.Main.sliver = 900;
		Play.Main.LV = 5;
		Play.Main.SaveAllData_InDataManager();
		Play.Run(Account + "tap resetall");
		// Reset loads the logo scene and deletes gamedata.json. After a second the lobby returns
		// as a new game with the tutorial at step 1.
		Assert.Equal("0_Logo", Application.loadedLevelName);
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "gamedata.json")));

		string shown = Play.Run("wait 1\nshow");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(0, Play.Main.sliver);
		Assert.Equal(1, Play.Main.LV);
		Assert.Contains("Lobby_Tutorial.Label_Number: ( 1 / 5 )", shown);
		Play.Restart();
		Assert.Equal(0, Play.Data.sliver);
		Assert.Empty(Engine.Errors);
	}
}
