/*
 * Runs the game's battle scenes headlessly. Each test loads a saved game at level 12 through Play,
 * then enters a planet battle or a boss raid by feeding Play.Run scripted taps and waits. It then
 * reads live state from the GameScript_Battle_Game and Mission_Manager singletons and the data
 * Play.Data holds. The Planet and Raid prefixes take a stage number, so Raid + "3" taps
 * go_bossraid 3. PlayOut waits for the lobby to return, and Equip levels up and restarts before a
 * harder fight. Debug.LogError and LogException add to Engine.Errors, which every test requires to
 * be empty at the end.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

public class BattleTests
{
	static GameScript_Battle_Game Battle { get { return GameScript_Battle_Game.instance; } }
	static Mission_Manager Mission { get { return Mission_Manager.instance; } }

	// The planet tab's battles: the planet battle opens at level 6, the boss raid at 12 (the level the tests start at).
	const string Planet = "tap selectbot.3\ntap SelectPlanetInven.1\ntap go_planet ", Raid = "tap selectbot.3\ntap SelectPlanetInven.2\ntap go_bossraid ";

	/// <summary>Turrets 1-6 and fleet ships 1-4 at level 20, equipped, saved and started again.</summary>
	static void Equip()
	{
		var d = Play.Data;
		for (int i = 1; i <= 6; i++) { d.turrethave[i] = d.turret_onoff[i] = true; d.turretlv[i] = 20; }
		for (int i = 1; i <= 4; i++) { d.fshiphave[i] = d.fship_onoff[i] = true; d.fshiplv[i] = 20; }
		DataManager.Instance.SaveData();
		Play.Restart();
	}

	/// <summary>
	/// Counts Item_Drop objects with ItemType 1, the drops these tests treat as red gems.
	/// </summary>
	static int RedGems() { return Object.FindObjectsOfType<Item_Drop>().Count(i => i.ItemType == 1); }

	/// <summary>
	/// Any component that is not an Enemy_Ship_battle is cast to Enemy_stone_battle, so passing any
	/// other kind throws InvalidCastException.
	/// </summary>
	static double Hp(Component e) { return e is Enemy_Ship_battle ? ((Enemy_Ship_battle)e).Hp : ((Enemy_stone_battle)e).Hp; }

	/// <summary>Waits until the battle is over and the lobby is back; returns the battle's last state.</summary>
	static int PlayOut(int seconds)
	{
		// Stays -1 if the lobby is already loaded on entry, since the loop body then never runs.
		int state = -1;
		// GameState is read before each one-second wait, so the value returned is the last one
		// seen while the battle scene was loaded; the tests expect 1 after a clear and 2 after a
		// game over.
		for (int t = 0; t < seconds && Application.loadedLevelName != "GamePlay"; t++)
		{
			state = Battle.GameState;
			Play.Run("wait 1");
		}
		// Fails the test if the lobby has not come back within the given seconds.
		Assert.Equal("GamePlay", Application.loadedLevelName);
		return state;
	}

	[Fact]
	public void TicketsStartBattlesAndNoTicketStaysInLobby()
	{
		Play.SavedGame(12);
		// Boss raid stage 2 sets MODE 1 and STAGE 2 and uses up the only raid ticket.
		Play.Run(Raid + "2\nwait 1");
		Assert.Equal(Scenes.Battle, Application.loadedLevelName);
		Assert.Equal(1, Mission.MODE);
		Assert.Equal(2, Mission.STAGE);
		Assert.Equal(0, Play.Data.RaidTicket);
		// GameState is 4 during the opening wait and 0 once it ends, three seconds later.
		Assert.Equal(4, Battle.GameState);
		Play.Run("wait 3");
		Assert.Equal(0, Battle.GameState);

		Play.Restart();
		Assert.Equal(0, Play.Main.Ticket_2);
		// With both tickets at 0, neither tap may leave the lobby; the glow message shows language
		// entry 226 instead.
		Play.Main.Ticket_1 = 0;
		string shown = Play.Run(Planet + "1\n" + Raid + "1\nwait 1\nshow");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Contains("Label_Glow_Msg: " + DataTableManager.Instance.GetLanguageData(226), shown);
		Assert.Equal(0, Play.Main.Ticket_1);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SpentTicketsComeBackAfterTheirTimeOnThePlanetTab()
	{
		Play.SavedGame(12);
		Play.Main.Ticket_1 = 0;
		Play.Main.Ticket_2 = 0;
		// Timers count seconds: after one second, 2.5 shows as 00:01 and 60.5 as 00:59.
		DataStreamManager.instance.Time_occupation_T = 2.5f;
		DataStreamManager.instance.Time_raid_T = 60.5f;
		string shown = Play.Run("tap selectbot.3\nwait 1\nshow");
		Assert.Contains("Label_PlanetBattle: 0 / 1 (00:01)", shown);
		Assert.Contains("Label_BossRaid: 0 / 1 (00:59)", shown);

		shown = Play.Run("wait 2\nshow");
		// Two seconds on, the planet timer has run out, its ticket is back and it rests at the
		// full 03:00 (180 s); the raid timer, 60.5 - 3 = 57.5, shows 00:57.
		Assert.Contains("Label_PlanetBattle: 1 / 1 (03:00)", shown);
		Assert.Contains("Label_BossRaid: 0 / 1 (00:57)", shown);
		// At the maximum the timer rests full; below it, the time left is saved with the ticket.
		Play.Run("wait 5");
		Assert.Equal(180f, DataStreamManager.instance.Time_occupation_T);

		Play.Restart();
		Assert.Equal(1, Play.Main.Ticket_1);
		Assert.Equal(0, Play.Main.Ticket_2);
		// 60.5 - 8 = 52.5 s were left before the restart; the range allows for the time the
		// restart takes.
		Assert.InRange(DataStreamManager.instance.Time_raid_T, 50f, 58f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NewPlayerIsShotDownAndKeepsWhatWasGathered()
	{
		Play.SavedGame(12);
		Play.Run(Planet + "1\nwait 8");
		var levels = Object.FindObjectsOfType<Enemy_Ship_battle>().Select(e => e.Lv).Concat(Object.FindObjectsOfType<Enemy_stone_battle>().Select(e => e.Lv));
		Assert.NotEmpty(levels);
		Assert.All(levels, lv => Assert.Equal(10, lv));
		// A ship shot down drops its red gem by its drop chance, here 100.
		var ship = Object.FindObjectsOfType<Enemy_Ship_battle>()[0];
		ship.redgem_persent = 100;
		// One more than now: with a drop chance of 100 the kill must add exactly one red gem.
		int gems = RedGems() + 1;
		ship.Damaged(ship.Hp);
		Assert.Equal(gems, RedGems());

		bool shot = false;
		// Polls every half second for up to 50 s until the planet's Hp is 0, noting whether an
		// enemy bullet ever existed on the way.
		for (int t = 0; t < 100 && Battle.Hp > 0; t++)
		{
			shot |= Object.FindObjectsOfType<Bullet_Enemy>().Length > 0;
			Play.Run("wait 0.5");
		}
		Assert.True(shot);
		Assert.Equal(0, Battle.Hp);
		Assert.Equal(2, Battle.GameState);
		// Silver gathered in the battle, read before the results screen; the saved silver must
		// equal it once back in the lobby.
		int silver = Battle.Get_Silver;
		string shown = Play.Run("wait 4\nshow");
		Assert.Contains("Label_GameOver: GAME OVER", shown);
		Assert.Contains("Game_Battle_UI.Label_Silver: " + silver, shown);

		PlayOut(10);
		Assert.Equal(silver, Play.Data.sliver);
		Assert.Equal(0, Play.Data.Maxstageclear_normal);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EnemyShotsHitThePlanetUnlessTurretsShootThemDown()
	{
		// Runs once with turret 1 on and once with it off, each from a fresh saved game.
		foreach (bool turret in new[] { true, false })
		{
			Play.SavedGame(12);
			Play.Data.turret_onoff[1] = turret;
			Play.Run(Planet + "1\nwait 1");
			Mission.SpawnTime = 1000f;
			Battle.Get_Damage(3); // the start wait: no damage
			Play.Run("wait 3");
			// Fires a single enemy beam by hand from (0, 2).
			Object.Instantiate(InGameObManager.instance.Ob_Enemy_Bim[0], new Vector3(0f, 2f, 0f), Quaternion.identity);
			Play.Run("wait 4");
			Assert.Empty(Object.FindObjectsOfType<Bullet_Enemy>());
			// With the turret on, the beam is shot down and the planet keeps 10 Hp; with it off,
			// the beam hits and leaves 9.
			Assert.Equal(turret ? 10 : 9, Battle.Hp);
			Assert.Equal(turret, Battle.S3_CT_Stream > 0);
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlanetBossDropsRedGemsAndClearsTheStage()
	{
		Play.SavedGame(12);
		Equip();
		Play.Run(Planet + "2\nwait 1");
		Mission.Enemy_Numb = 2;
		Play.Run("wait 8");
		Assert.True(Mission.BOSS_BOOL);
		var boss = Mission.OB_MON_BOSS.GetComponent<Enemy_Boss_Planet>();
		// The label reads the current Hp, formatted by Get_String_Number_Gold, against the maximum
		// of 31,500.
		Assert.Contains("Label_Boss_Hp: " + DataBaseScript.instance.Get_String_Number_Gold(boss.Hp) + " / 31,500", Play.Run("show"));

		// Up to 60 one-second waits while GameState stays 0, its value while the fight runs.
		for (int t = 0; t < 60 && Battle.GameState == 0; t++) Play.Run("wait 1");
		Assert.True(boss.Hp <= 0);
		Assert.DoesNotContain("Label_Boss_Hp", Play.Run("show"));
		Assert.Equal(1, PlayOut(10));
		// At least 10 red gems are saved, and the lobby's redgem matches the saved count.
		Assert.True(Play.Data.gem_red >= 10);
		Assert.Equal(Play.Data.gem_red, Play.Main.redgem);
		Assert.Equal(2, Play.Data.Maxstageclear_normal);
		Play.Restart();
		Assert.Contains("Label_RedGem: " + Play.Data.gem_red, Play.Run("show"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RaidBossBeamsThenDropsPlanetsAndMaterials()
	{
		Play.SavedGame(12);
		Equip();
		Play.Run(Raid + "3\nwait 1");
		Mission.Enemy_Numb = 0;
		Mission.material_1_Persent = Mission.material_2_Persent = 10000;
		Bullet_Enemy beam = null;
		// Polls every quarter second, for up to 20 s, for the first enemy bullet, the boss's beam.
		for (int t = 0; t < 80 && beam == null; t++)
		{
			Play.Run("wait 0.25");
			beam = Object.FindObjectsOfType<Bullet_Enemy>().FirstOrDefault();
		}
		var boss = Mission.OB_MON_BOSS.GetComponent<Enemy_Boss_BR>();
		// The beam's Hp is at most the boss's Max_Hp divided by Bim_Persent.
		Assert.True(beam.Hp <= boss.Max_Hp / boss.Bim_Persent);

		Assert.Equal(1, PlayOut(60));
		var d = Play.Data;
		Assert.True(d.planet >= 15);
		Assert.Equal(1, d.material_etc[4]);
		Assert.Equal(13, d.material_etc[0]);
		Assert.Equal(3, d.Maxstageclear_hard);
		Assert.Equal(d.planet, Play.Main.planet);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlanetBossThatReachesThePlanetEndsTheBattle()
	{
		Play.SavedGame(12);
		Play.Run(Planet + "1\nwait 1");
		Mission.Enemy_Numb = 0;
		Play.Run("wait 4");
		var boss = Mission.OB_MON_BOSS.GetComponent<Enemy_Boss_Planet>();
		for (int t = 0; t < 60 && Battle.Hp > 0; t++) Play.Run("wait 1");
		Assert.Equal(0, Battle.Hp);
		// The boss is still alive and below y = -3, so the battle ended by the boss reaching the
		// planet, not by its death.
		Assert.True(boss.Hp > 0 && boss.transform.position.y < -3f);
		// A shot still in flight that kills the boss after the game over clears nothing.
		Game_Battle_UI.instance.Game_Clear();
		Assert.False(Game_Battle_UI.instance.cleargame_desall_enemy);
		Assert.Equal(2, PlayOut(10));
		Assert.Equal(0, Play.Data.Maxstageclear_normal);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SkillsWorkInBattleOnceCharged()
	{
		Play.SavedGame(12, d => d.Skill_Bool[1] = d.Skill_Bool[2] = d.Skill_Bool[3] = true);
		// A skill 3 charge set in the lobby is carried into the battle.
		Play.Main.S3_CT_Stream = 100;
		Play.Run(Planet + "1\nwait 1");
		Assert.Equal(100, Battle.S3_CT_Stream);
		// Skill 1 tapped before it is charged does not start.
		Play.Run("wait 3\ntap GameScript_Battle_Game.UI_OB_SKILL[1]\ntap Player\nwait 1");
		Assert.False(Battle.Skill_1);
		Assert.True(Battle.S0_CT_Stream > 1f);

		// All three charges are set full so that each skill can run.
		Battle.S1_CT_Stream = Battle.S1_CT;
		Battle.S2_CT_Stream = Battle.S2_CT;
		Battle.S3_CT_Stream = Battle.S3_CT;
		Play.Run("wait 6\ntap GameScript_Battle_Game.UI_OB_SKILL[2]\nwait 1.1");
		Assert.True(Battle.Skill_2);
		// Only enemies below y = 4 are recorded, with their heights and Hp, once skill 2 has
		// started.
		var enemies = Object.FindObjectsOfType<Enemy_Ship_battle>().Concat<Component>(Object.FindObjectsOfType<Enemy_stone_battle>())
			.Where(e => e.transform.position.y < 4f).ToArray();
		float[] y = enemies.Select(e => e.transform.position.y).ToArray();
		double[] hp = enemies.Select(Hp).ToArray();
		Assert.NotEmpty(enemies);
		Play.Run("tap GameScript_Battle_Game.UI_OB_SKILL[3]\nwait 1.3");
		// Each recorded enemy either tests false as destroyed, or was held in place by skill 2 and
		// hit by skill 3 for at least S3_DAM.
		for (int i = 0; i < enemies.Length; i++)
			Assert.True(!enemies[i] || (enemies[i].transform.position.y == y[i] && Hp(enemies[i]) <= hp[i] - Battle.S3_DAM));

		Play.Run("tap GameScript_Battle_Game.UI_OB_SKILL[1]\nwait 0.6");
		Assert.True(Battle.Skill_1);
		Assert.InRange(Battle.S1_CT_Stream, 0f, 10f);

		// Ten seconds on, tapping the player spends the passive charge, leaving S0 below 1 and not
		// charged.
		Play.Run("wait 10\ntap Player\nwait 0.2");
		Assert.True(Battle.S0_CT_Stream < 1f && !Battle.S0_Charged);
		Assert.Empty(Engine.Errors);
	}
}
