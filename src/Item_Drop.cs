using UnityEngine;

/// <summary>
/// A dropped item: it scatters, lies a moment, then flies to the player and pays out.
/// ItemType: 0 gold, 1 red gem, 2-4 skill item, 6 planet, 7 main ship material, 8 ship soul
/// (the Ob_Item index for the first ones).
/// </summary>
public class Item_Drop : MonoBehaviour
{
	public int ItemType;
	public int Num = 1;
	public int Index;
	
	public float ScatterTime = 0.4f;
	public float ScatterSpeed = 1.5f;
	public float WaitTime = 1.5f;
	public float WaitTime_Mag = 0.2f;
	public float Speed = 6f;
	
	static readonly string[] PickupMessage = { "get_gold", "get_redgem", "Skillitemget", "Skillitemget", "Skillitemget", "", "get_planet", "get_mship", "get_mship_0" };
	
	private Vector3 Dir;
	private float Stream_Time;
	
	public void GetNum_(int num_)
	{
		Num = num_;
	}
	
	public void GetIndex_(int index_)
	{
		Index = index_;
	}
	
	void Start()
	{
		Dir = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * ScatterSpeed;
		if(Singleton<DataManager>.Instance.gameData.Item_Have[0] && PlayerPrefs.GetInt("Magnet") == 1)
		{
			WaitTime = WaitTime_Mag;
		}
	}
	
	void Update()
	{
		Stream_Time += Time.deltaTime;
		if(Stream_Time < ScatterTime)
		{
			transform.Translate(Dir * Time.deltaTime, Space.World);
			return;
		}
		if(Stream_Time < ScatterTime + WaitTime)
		{
			return;
		}
		
		bool lobby_ = DataBaseScript.instance.STATE_GAME == 1;
		MonoBehaviour script_ = lobby_ ? (MonoBehaviour)GameScript_Main.instance : GameScript_Battle_Game.instance;
		Vector3 target_ = (lobby_ ? GameScript_Main.instance.PlayerOb : GameScript_Battle_Game.instance.PlayerOb).transform.position;
		transform.position = Vector3.MoveTowards(transform.position, target_, Speed * Time.deltaTime);
		if(transform.position == target_)
		{
			int value_ = ItemType == 7 ? Index : (ItemType >= 2 && ItemType <= 4 ? ItemType - 1 : Num);
			script_.SendMessage(PickupMessage[ItemType], value_);
			script_.SendMessage("GetItem_FX");
			Destroy(gameObject);
		}
	}
}
