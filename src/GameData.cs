
/// <summary>
/// Serializable save record of one player, which DataManager writes and reads as JSON. It holds
/// currencies, level and experience, ticket counts with their countdowns, play statistics, and
/// arrays of ownership, on/off, level and plus values for turrets, fships, main ships and items. An
/// ID indexes these arrays directly, as in turretlv[3] for turret 3, so IDs must stay below 100.
/// </summary>
[System.Serializable]
public class GameData
{
	public double sliver;
	public double gold;
	public int gem_red;
	public int gem_blue;
	public int planet;
	/// <summary>
	/// A new save starts at level 1 with one ticket of each kind.
	/// </summary>
	public int playerLevel = 1;
	public double playerExp;

	public int NormalTicket = 1;
	public int RaidTicket = 1;
	public int DefenseTicket = 1;
	public int EventTicket = 1;
	// Seconds until the next ticket of each kind.
	public float NormalTime = 180f;
	public float RaidTime = 600f;
	public float DefenseTime;
	public float EventTime;

	public float LastTime_GI_1;
	public float LastTime_GI_2;
	public float LastTime_GI_3;
	public float LastTime_GI_4;
	/// <summary>
	/// One saved wait per shop video slot; DataStreamManager copies these into TimeBuff.
	/// </summary>
	public float[] LastTime_Buff = new float[5];

	public int NowSpace = 1;
	public int Maxstageclear;
	public int Maxstageclear_normal;
	public int Maxstageclear_hard;
	public int Infor_PlayTime;
	public int Infor_KillMonster;
	public int NowMShip = 1;

	public bool[] turrethave = new bool[100];
	public bool[] turret_onoff = new bool[100];
	public int[] turretlv = new int[100];
	public int[] turret_plus = new int[100];

	public bool[] fshiphave = new bool[100];
	public bool[] fship_onoff = new bool[100];
	public int[] fshiplv = new int[100];
	public int[] fship_plus = new int[100];

	public bool[] shiphave = new bool[100];
	public int[] shiplv = new int[100];
	public int[] material_etc = new int[100];

	public bool[] Item_Have = new bool[100];
	public bool[] Item_onoff = new bool[100];
	public int[] Item_Lv = new int[100];
	public int[] Item_plus = new int[100];

	public int[] SkillLv = new int[11];
	public bool[] Skill_Bool = new bool[5];
	public int[] UpgradeLv = new int[100];
	/// <summary>
	/// Counts by product index; a non-zero INAPP[4] hides the lobby's top banner.
	/// </summary>
	public int[] INAPP = new int[10];

	// A new game: turrets 0-1 and main ships 0-1 owned, turret 1 equipped, main ship 1 in use.
	public GameData()
	{
		turrethave[0] = true;
		turrethave[1] = true;
		turret_onoff[1] = true;
		shiphave[0] = true;
		shiphave[1] = true;
	}
}
