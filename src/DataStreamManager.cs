/*
 * Runs the lobby's real-time timers: ticket regeneration for two ticket kinds, and five shop video
 * waits. Awake copies the saved timers from DataManager's GameData and caches the ticket maxima
 * from DataBaseScript. Update then counts the timers down each frame, writing new tickets straight
 * into GameScript_Main's fields and telling Shop_Script when a wait ends.
 */
using UnityEngine;

public class DataStreamManager : MonoBehaviour
{
	public static DataStreamManager instance;

	// Seconds until the next ticket of each kind.
	[HideInInspector] public float Time_occupation_T;
	[HideInInspector] public float Time_raid_T;
	[HideInInspector] public float Time_defense_T;
	[HideInInspector] public float Time_event_T;
	[HideInInspector] public int max_ticket_1_ins;
	[HideInInspector] public int max_ticket_2_ins;
	// Seconds left on each shop video button's wait.
	[HideInInspector] public float[] TimeBuff = new float[5];
	[HideInInspector] public bool[] BuffBool = new bool[5];

	void Awake()
	{
		instance = this;
		GameData data = DataManager.Instance.gameData;
		Time_occupation_T = data.NormalTime;
		Time_raid_T = data.RaidTime;
		Time_defense_T = data.DefenseTime;
		Time_event_T = data.EventTime;
		for (int i = 0; i < TimeBuff.Length; i++)
		{
			TimeBuff[i] = data.LastTime_Buff[i];
			// A slot runs only when a positive wait was saved; 0 or less leaves it idle.
			BuffBool[i] = TimeBuff[i] > 0f;
		}
		SetTimeData_Research_data();
	}

	/// <summary>
	/// Regen uses these cached maxima, so a change in DataBaseScript's values shows only after this
	/// is called again.
	/// </summary>
	public void SetTimeData_Research_data()
	{
		max_ticket_1_ins = DataBaseScript.instance.Max_Ticekt_1();
		max_ticket_2_ins = DataBaseScript.instance.Max_Ticekt_2();
	}

	void Update()
	{
		// The occupation timer feeds Ticket_1 and the raid timer feeds Ticket_2, each refilled to
		// DataBaseScript's full time for that ticket.
		Regen(ref Time_occupation_T, ref GameScript_Main.instance.Ticket_1, max_ticket_1_ins, DataBaseScript.instance.Max_Ticket_1_Time());
		Regen(ref Time_raid_T, ref GameScript_Main.instance.Ticket_2, max_ticket_2_ins, DataBaseScript.instance.Max_Ticket_2_Time());
		for (int i = 0; i < TimeBuff.Length; i++)
		{
			if (!BuffBool[i])
				continue;
			TimeBuff[i] -= Time.deltaTime;
			// Clamped to 0, and Shop_Script re-checks its video buttons once for each finished
			// wait.
			if (TimeBuff[i] <= 0f)
			{
				TimeBuff[i] = 0f;
				BuffBool[i] = false;
				Shop_Script.instance.Check_Video_Btn();
			}
		}
	}

	// Below the maximum the timer runs down and adds a ticket at 0; at the maximum it rests full.
	void Regen(ref float timer, ref int ticket, int max, float full)
	{
		// Example: with max 5, ticket 3, timer 0.01 and a 0.02 s frame, the timer drops to -0.01,
		// ticket becomes 4, the timer resets to full and all data is saved; the leftover -0.01 is
		// not carried over.
		if (ticket >= max)
		{
			timer = full;
			return;
		}
		timer -= Time.deltaTime;
		if (timer > 0f)
			return;
		ticket++;
		timer = full;
		GameScript_Main.instance.SaveAllData_InDataManager();
	}
}
