using UnityEngine.Headless;
using Xunit;

public class LobbyTests
{
	[Fact]
	public void TurretUpgradeIsPaidInSilverAndKeptAfterRestart()
	{
		Play.NewGame();
		Play.Main.sliver = 1000;
		Play.Run("tap GameScript_Main selectbot 0\ntap Btn_Turret1.BTN_UPGRADE");
		Assert.Equal(1, Play.Data.turretlv[1]);
		Assert.Equal(950, Play.Main.sliver);

		Play.Restart();
		Assert.Equal(1, Play.Data.turretlv[1]);
		Assert.Equal(950, Play.Main.sliver);
		Assert.Contains("Btn_Turret1.Label_Lv: LV.1", Play.Run("tap GameScript_Main selectbot 0\nshow"));
		Assert.Empty(Engine.Errors);
	}
}
