// Stand-in for the Prime31 Play Games plugin: sign-in, snapshots kept as files in a local folder
// (playgames/ under Application.persistentDataPath), scores and achievements. Answers arrive as
// events on the next frame, as the service's callbacks would.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Headless;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;
		public static GPGSnapshotConflictPolicy lastConflictPolicy;

		public static event Action<string> snapshotSaved;
		public static event Action<string, string> snapshotLoaded;
		public static event Action<string> snapshotLoadFailed;
		public static event Action<string> snapshotListSelected;
		public static event Action snapshotListCanceled;

		static string Folder { get { string f = Path.Combine(Application.persistentDataPath, "playgames"); Directory.CreateDirectory(f); return f; } }
		static string SnapshotFile(string name) { return Path.Combine(Folder, "snapshot_" + name + ".json"); }

		public static bool isSignedIn() { return signedIn; }
		/// <summary>
		/// Sign-in succeeds at once, with no prompt and no event, where the real service signs the
		/// player in asynchronously.
		/// </summary>
		public static void authenticate() { signedIn = true; }
		public static void signOut() { signedIn = false; }

		public static void saveSnapshot(string name, string data, GPGSnapshotConflictPolicy policy)
		{
			if (!signedIn) return;
			lastConflictPolicy = policy;
			File.WriteAllText(SnapshotFile(name), data);
			Engine.Later(() => { if (snapshotSaved != null) snapshotSaved(name); });
		}

		public static void loadSnapshot(string name)
		{
			if (!signedIn) return;
			string file = SnapshotFile(name);
			if (File.Exists(file))
			{
				string data = File.ReadAllText(file);
				Engine.Later(() => { if (snapshotLoaded != null) snapshotLoaded(name, data); });
			}
			else Engine.Later(() => { if (snapshotLoadFailed != null) snapshotLoadFailed(name); });
		}

		/// <summary>The player picks the newest saved game from the list; with none, the list is closed.</summary>
		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowCreate, bool allowDelete)
		{
			// No list is shown and the count, title, create and delete arguments are ignored,
			// unlike the real plugin, which opens the saved-games picker for the player.
			if (!signedIn) return;
			string newest = null;
			DateTime newestTime = DateTime.MinValue;
			foreach (var f in Directory.GetFiles(Folder, "snapshot_*.json"))
				if (File.GetLastWriteTimeUtc(f) >= newestTime) { newestTime = File.GetLastWriteTimeUtc(f); newest = Path.GetFileNameWithoutExtension(f).Substring("snapshot_".Length); }
			if (newest != null) Engine.Later(() => { if (snapshotListSelected != null) snapshotListSelected(newest); });
			else Engine.Later(() => { if (snapshotListCanceled != null) snapshotListCanceled(); });
		}

		/// <summary>Keeps the best score of each leaderboard in scores.json.</summary>
		public static void submitScore(string leaderboardId, long score)
		{
			if (!signedIn) return;
			var scores = Read<Dictionary<string, long>>("scores.json");
			if (!scores.TryGetValue(leaderboardId, out long best) || score > best) scores[leaderboardId] = score;
			Write("scores.json", scores);
		}

		public static void unlockAchievement(string achievementId)
		{
			if (!signedIn) return;
			var unlocked = Read<List<string>>("achievements.json");
			if (!unlocked.Contains(achievementId)) unlocked.Add(achievementId);
			Write("achievements.json", unlocked);
		}

		public static Dictionary<string, long> scores() { return Read<Dictionary<string, long>>("scores.json"); }
		public static List<string> achievements() { return Read<List<string>>("achievements.json"); }

		static T Read<T>(string file) where T : new()
		{
			string path = Path.Combine(Folder, file);
			return File.Exists(path) ? JsonUtility.FromJson<T>(File.ReadAllText(path)) : new T();
		}
		static void Write(string file, object value) { File.WriteAllText(Path.Combine(Folder, file), JsonUtility.ToJson(value)); }
	}
}
