// Lobby combat and progress (issue 7): spawns, shooters, kills and drops, boss and stages, level up,
// skills, player ship control, gospace.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

public class CombatTests
{
	/// <summary>
	/// ToArray takes a snapshot, so a result kept in a variable, as used with Except below, does
	/// not change as enemies spawn or die.
	/// </summary>
	static T[] All<T>() { return Engine.FindAll<T>().ToArray(); }

	/// <summary>
	/// Polls in 0.1 s steps until done is true or about the given seconds have passed, then fails
	/// with a message if it never was; a condition already true costs no wait.
	/// </summary>
	static void Until(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f) Play.Run("wait 0.1");
		Assert.True(done(), "not reached in " + seconds + " s");
	}

	/// <summary>A new game with the given saved state, started again on it, random numbers fixed.</summary>
	static void Game(Action<GameData> setup)
	{
		Play.SavedGame(setup);
		// Seeded after the saved game has started, so the random draws from here on repeat from
		// run to run.
		UnityEngine.Random.InitState(7);
	}

	[Fact]
	public void ItemsAndFleetShipsHitEnemiesOfTheStageWithDamagePercentAndCriticals()
	{
		Game(d =>
		{
			d.NowSpace = 5;
			d.turret_onoff[1] = false;
			d.Item_Have[1] = d.Item_onoff[1] = true;
			d.fshiphave[1] = d.fship_onoff[1] = true;
			d.UpgradeLv[5] = 10; // +30 % damage, +5 % of main ship 1
			d.UpgradeLv[31] = 95; // critical chance 5 + 95 %
		});
		// Waits for the first enemy to take damage; each one here starts at 300 Hp.
		Until(() => All<Enemy_Ship>().Any(e => e.Hp < 300), 10);
		Enemy_Ship hit = All<Enemy_Ship>().First(e => e.Hp < 300);
		// Worked out: 80 × 1.35 × 1.5 = 162 and 30 × 1.35 × 1.5 = 60.75; the sum covers both shots
		// landing before the check.
		Assert.Equal(5, hit.Lv);
		// item 80 and fleet ship 30, each +35 % and critical +50 %
		Assert.Contains(300 - hit.Hp, new[] { 162, 60.75, 162 + 60.75 });
		// The bar's x scale is the fraction of Hp left, to three decimals; after one item hit, 138
		// / 300 = 0.46.
		Assert.Equal((float)(hit.Hp / 300), hit.Bar_Size.localScale.x, 3);
		Assert.True(hit.Ob_Bar.activeSelf);
		// Each hit adds the same charge to skills 1 and 3.
		Assert.True(Play.Main.S1_CT_Stream >= 1 && Play.Main.S3_CT_Stream == Play.Main.S1_CT_Stream);

		// Enemies present before the hp bar option is switched off are excluded below, so the
		// check covers only those spawned after it.
		var shown = All<Enemy_Ship>();
		Play.Run("tap selectbot.5\ntap Btn_HPBAR_VIEW\nwait 3");
		Assert.All(All<Enemy_Ship>().Except(shown), e => Assert.False(e.Ob_Bar.activeSelf));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void KillPaysSilverExpAndCountAndDropsArePickedUp()
	{
		Game(d => { d.turretlv[1] = 50; d.UpgradeLv[6] = 5; d.UpgradeLv[7] = 10; });
		Until(() => Play.Main.sliver > 0, 10);
		Assert.Equal(12, Play.Main.sliver); // 1 + HP 100 / 10, +10 % research
		Assert.Equal(4, Play.Main.EXP);
		Assert.Equal(1, Spwan_Manager.instance.KillMonster);
		Assert.Equal(1, Play.Main.Infor_KillMonster);
		Assert.Contains("Text_Silver.Label_Text: 11", Play.Run("show"));
		Assert.Contains(All<Text_Data>(), t => t.name.StartsWith("Text_Silver"));

		Until(() => Play.Main.gold > 0, 15);
		Assert.Equal(0, Play.Main.gold % 11); // 10 gold, +20 % truncated
		// a skill item adds 170 / 150 / 200 to the charges, a hit 1 to each
		Until(() => Play.Main.S1_CT_Stream - Play.Main.S2_CT_Stream >= 20, 40);

		// The wait above ends once a skill item has widened the S1 to S2 gap by 170 - 150 = 20,
		// which hits, adding 1 to each, leave unchanged. This tap switches the gold text option,
		// after which kills still pay silver but show no Text_Silver popup.
		Play.Run("tap selectbot.5\ntap Btn_GT\nwait 1");
		double silver = Play.Main.sliver;
		Until(() => Play.Main.sliver > silver, 10);
		Assert.DoesNotContain(All<Text_Data>(), t => t.name.StartsWith("Text_Silver"));

		// A second shot in the same frame, before the destroy, counts no second kill.
		Until(() => All<Enemy_Ship>().Length > 0, 10);
		Enemy_Ship last = All<Enemy_Ship>()[0];
		int kills = Play.Main.Infor_KillMonster;
		last.Damaged(last.Hp);
		last.Damaged(last.Hp);
		Assert.Equal(kills + 1, Play.Main.Infor_KillMonster);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BossKilledAdvancesAndSavesTheStage()
	{
		Game(d => d.turretlv[1] = 50);
		// A kill count of 10 brings the stage boss within three seconds.
		Spwan_Manager.instance.KillMonster = 10;
		Until(() => All<Enemy_Ship_Boss>().Length == 1, 3);
		Enemy_Ship_Boss boss = All<Enemy_Ship_Boss>()[0];
		Assert.Equal(300, boss.Hp);
		Until(() => boss.transform.position.y < 4.5f, 3);
		Play.Run("wait 0.5");
		// Once below y = 4.5 the boss is shielded for a while: hits still charge skill 1 but leave
		// its 300 Hp.
		Assert.True(boss.undead);
		Assert.True(Play.Main.S1_CT_Stream > 0);
		Assert.Equal(300, boss.Hp); // shielded: the hits do nothing
		Until(() => !boss.undead, 5);
		boss.Damaged(boss.Hp); // two shots in one frame: one kill, one stage on
		boss.Damaged(boss.Hp);
		// The stage moved on by exactly one, from 1 to 2, and its kill count starts again at 0.
		Assert.Equal(2, Spwan_Manager.instance.Nowspace);
		Assert.Equal(0, Spwan_Manager.instance.KillMonster);
		Assert.False(Spwan_Manager.instance.Working_);
		Assert.Equal(2, Play.Data.NowSpace);
		// The next stage's enemies spawn at level 2.
		Until(() => All<Enemy_Ship>().Any(e => e.Lv == 2), 5);

		Play.Restart();
		Assert.Equal(2, Spwan_Manager.instance.Nowspace);
		// Both the current stage and the highest stage cleared survive a restart.
		Assert.Equal(2, Play.Data.Maxstageclear);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BossThatEscapesLeavesTheStageAndShowsItsCountdown()
	{
		// Turret 1 is off, so nothing damages the boss and it escapes.
		Game(d => d.turret_onoff[1] = false);
		Spwan_Manager.instance.KillMonster = 10;
		Play.Run("wait 8");
		Enemy_Ship_Boss boss = All<Enemy_Ship_Boss>()[0];
		// After the 8 s wait, the boss countdown reads between 14 and 18 seconds.
		Assert.InRange(int.Parse(boss.TimeBar.GetComponent<Text_Data>().Label_Text.text), 14, 18);
		Assert.Contains("Enemy_Ship_Boss.TimeBar.Label_Text: ", Play.Run("show"));
		Until(() => All<Enemy_Ship_Boss>().Length == 0, 30);
		// An escaped boss leaves the stage at 1 and resets its kill count.
		Assert.Equal(1, Spwan_Manager.instance.Nowspace);
		Assert.Equal(0, Spwan_Manager.instance.KillMonster);
		Until(() => All<Enemy_Ship>().Length > 0, 5);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LevelUpShowsItsMessageRefillsTicketsAndOpensButtons()
	{
		Game(d => d.playerLevel = 1);
		Assert.False(Lobby_Btn_UnlockManager.instance.BTN_TAP_COLLIDER[0].enabled);
		// 98 EXP, so the next kill passes level 2.
		Play.Main.EXP = 98;
		Play.Main.Ticket_1 = 0;
		Play.Main.Ticket_2 = 3; // above the maximum: kept
		Until(() => Play.Main.LV == 2, 10);
		Assert.Equal(2, Play.Main.EXP);
		Assert.Equal(1, Play.Main.Ticket_1);
		Assert.Equal(3, Play.Main.Ticket_2);
		Assert.Equal(2, Play.Data.playerLevel);
		Assert.True(Lobby_Btn_UnlockManager.instance.BTN_TAP_COLLIDER[0].enabled);
		Assert.Contains("Label_System_Msg: LEVEL UP! LV.2", Play.Run("show"));

		// From LV 2 with 2 EXP, 1000 more makes 1002; 702 left means one level-up took 300, and no
		// second level-up follows in the same call.
		Play.Main.GetExp(1000); // one level per call, the rest is kept
		Assert.Equal(3, Play.Main.LV);
		Assert.Equal(702, Play.Main.EXP);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PassiveShotFiresOnceChargedAndHitsAnEnemy()
	{
		Game(d => { d.shiphave[2] = true; d.NowMShip = 2; d.NowSpace = 5; });
		Play.Run("wait 3\ntap Player\nwait 0.2");
		// Tapping the player before the passive is charged fires no Bullet_S.
		Assert.Empty(All<Bullet_S>()); // not charged yet
		Until(() => Play.Main.S0_Charged, 20);
		Play.Run("tap Player\nwait 0.2");
		Assert.Single(All<Bullet_Home>()); // main ship 2 shoots the homing shot
		Assert.False(Play.Main.S0_Charged);
		Until(() => All<Bullet_Home>().Length == 0, 3);
		// turret hits are 11 or 16.5 (multiples of 5.5); the passive deals the turret DPS * 110 %
		double passive = DataBaseScript.instance.Get_Skill_Passive_Damage_Now();
		// 30.25 = 27.5 × 1.1, so the turret DPS here is 27.5.
		Assert.Equal(30.25, passive, 3);
		// Some enemy's lost Hp must be the passive plus whole turret hits, such as 30.25 + 2 × 11
		// = 52.25, checked as a remainder of 0 against 5.5.
		Assert.Contains(All<Enemy_Ship>(), e => 300 - e.Hp >= passive && Math.Abs(Math.IEEERemainder(300 - e.Hp - passive, 5.5)) < 0.001);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SkillsOneToThreeRunWhenChargedAndChargesSurviveARestart()
	{
		Game(d => { d.NowSpace = 10; d.playerLevel = 6; d.Skill_Bool[1] = d.Skill_Bool[2] = d.Skill_Bool[3] = true; });
		GameScript_Main main = Play.Main;
		Play.Run("tap GameScript_Main.UI_OB_SKILL[1]\nwait 1");
		Assert.False(main.Skill_1); // not charged

		main.S1_CT_Stream = main.S1_CT;
		main.S2_CT_Stream = main.S2_CT;
		main.S3_CT_Stream = main.S3_CT;
		Play.Run("wait 5\ntap GameScript_Main.UI_OB_SKILL[1]\nwait 0.6");
		Assert.True(main.Skill_1);
		// While skill 1 runs, the map scrolls at 4 and the music plays at pitch 1.5; both go back
		// to 1 afterwards.
		Assert.Equal(4f, Spwan_Manager.instance.MapSpeed);
		Assert.Equal(1.5f, main.SFX_BGM.pitch);
		float charge = main.S1_CT_Stream; // hits of the 0.5 s wind-up
		Play.Run("wait 3");
		Assert.True(charge < 5 && main.S1_CT_Stream == charge && main.S2_CT_Stream == main.S2_CT); // frozen while it runs
		Play.Run("wait " + main.S1_DR);
		Assert.False(main.Skill_1);
		Assert.Equal(1f, Spwan_Manager.instance.MapSpeed);
		Assert.Equal(1f, main.SFX_BGM.pitch);

		Play.Run("tap GameScript_Main.UI_OB_SKILL[2]\nwait 1.1");
		Assert.True(main.Skill_2);
		// Enemies at y up to 2.6 are recorded with their positions while skill 2 runs.
		var before = All<Enemy_Ship>().Where(e => e.transform.position.y <= 2.6f).ToDictionary(e => e, e => e.transform.position);
		Assert.NotEmpty(before);
		Play.Run("wait 5");
		// Enemies destroyed meanwhile test false and are skipped; each survivor must not have
		// moved.
		Assert.All(before.Where(p => p.Key), p => Assert.Equal(p.Value, p.Key.transform.position));
		Play.Run("wait " + main.S2_DR);
		Assert.False(main.Skill_2);

		// A fresh enemy's Hp from the same table the game uses, read before skill 3 hits.
		double hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(50, 10);
		Play.Run("tap GameScript_Main.UI_OB_SKILL[3]\nwait 0.5");
		var field = All<Enemy_Ship>().Where(e => e.transform.position.y < 4f).ToArray();
		Assert.NotEmpty(field);
		Play.Run("wait 1");
		// Each enemy still alive has lost at least S3_DAM.
		Assert.All(field.Where(e => e), e => Assert.True(e.Hp <= hp - main.S3_DAM));

		// A charge set by hand must survive the gospace reload and the restart.
		main.S1_CT_Stream = 321;
		Play.Run("tap selectbot.3\ntap gospace 10");
		Play.Restart();
		Assert.Equal(321, Play.Main.S1_CT_Stream);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlayerShipFollowsLowerHalfTouchesWithinBounds()
	{
		Play.NewGame();
		Transform ship = Play.Main.PlayerOb.transform;
		Play.Run("wait 1");
		// The ship starts centred, at x = 0.
		Assert.Equal(0f, ship.position.x);
		// Touches use the 720 by 1280 screen with y = 300 in the lower half and y = 1000 in the
		// upper.
		Play.Run("touch 600 300\nwait 2");
		float x = ship.position.x;
		Assert.InRange(x, 1f, 4f / 3f); // eases toward (600 - 360) / 360 * 2
		Play.Run("touch 100 1000\nwait 1");
		Assert.Equal(x, ship.position.x, 3); // upper half: stops
		Play.Run("touch 720 300\nwait 1\ntouch 2000 300\nwait 5");
		Assert.Equal(2f, ship.position.x, 0.01); // off screen: keeps going, held at xMax
		// A touch at x = 0 aims at (0 - 360) / 360 × 2 = -2; after six seconds and a release, the
		// ship sits between -2 and -1.8.
		Play.Run("release\ntouch 0 300\nwait 6\nrelease\nwait 1");
		Assert.InRange(ship.position.x, -2f, -1.8f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GospaceReloadsTheLobbyAtThatStage()
	{
		Play.SavedGame(6);
		// Without a stage number, gospace only prints its usage.
		Assert.Equal("gospace needs the stage: tap gospace N\n", Play.Run("tap selectbot.3\ntap gospace"));
		// Shown right after the tap, the reloaded lobby has started on the saved game.
		Assert.Contains("LV 6  EXP 0  tickets 1 / 1  stage 7", Play.Run("tap gospace 7\nshow"));
		Until(() => All<Enemy_Ship>().Length > 0, 3);
		// The lobby runs stage 7, saved as NowSpace, and its enemies are level 7.
		Assert.Equal(7, Spwan_Manager.instance.Nowspace);
		Assert.Equal(7, Play.Data.NowSpace);
		Assert.Contains("Label_Space: STAGE 7", Play.Run("show"));
		Assert.All(All<Enemy_Ship>(), e => Assert.Equal(7, e.Lv));
		Play.Restart();
		Assert.Equal(7, Spwan_Manager.instance.Nowspace);
		Assert.Empty(Engine.Errors);
	}
}
