using System.IO;
using Prime31;
using UnityEngine;

public class DataManager : Singleton<DataManager>
{
	GameData data;

	// Loaded on first use, so a caller's Awake never sees it empty.
	public GameData gameData
	{
		get
		{
			if (data == null)
				data = File.Exists(SavePath) ? JsonUtility.FromJson<GameData>(File.ReadAllText(SavePath)) : new GameData();
			return data;
		}
	}

	string SavePath
	{
		get { return Path.Combine(Application.persistentDataPath, "gamedata.json"); }
	}

	public void SaveData()
	{
		File.WriteAllText(SavePath, JsonUtility.ToJson(gameData));
	}

	public void SaveData_Cloud()
	{
		PlayGameServices.saveSnapshot("USERDATA_GCC", JsonUtility.ToJson(gameData), GPGSnapshotConflictPolicy.MostRecentlyModified);
	}

	public void LoadData_Cloud(string json)
	{
		data = JsonUtility.FromJson<GameData>(json);
		SaveData();
	}

	// Tutorial, options and skill charges live in PlayerPrefs, so they go too.
	public void Delete_AllData()
	{
		File.Delete(SavePath);
		PlayerPrefs.DeleteAll();
		data = new GameData();
	}
}
