// The start program's "show": what is on screen now.
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.Headless;

public static class Show
{
	/// <summary>
	/// Builds a text snapshot of the running game from live objects and returns it without changing
	/// anything; each section is skipped or left empty when its source object is missing.
	/// </summary>
	public static string Screen()
	{
		var s = new StringBuilder();
		// The invariant culture keeps a '.' decimal point whatever the machine's locale, so 12.25
		// seconds prints as "12.3" rather than "12,3".
		s.AppendLine(string.Format(CultureInfo.InvariantCulture, "scene {0}, game time {1:F1} s", Application.loadedLevelName, Time.time));
		var main = GameScript_Main.instance;
		// Unity's bool test on an object is false when the instance is null or destroyed, so the
		// currency line is then left out.
		if (main)
			s.AppendLine(string.Format(CultureInfo.InvariantCulture,
				"silver {0}  gold {1}  red gem {2}  blue gem {3}  planet {4}  LV {5}  EXP {6}  tickets {7} / {8}  stage {9}",
				main.sliver, main.gold, main.redgem, main.bluegem, main.planet, main.LV, main.EXP, main.Ticket_1, main.Ticket_2, Spwan_Manager.instance.Nowspace));
		if (main)
		{
			s.Append("lobby: State_OC " + main.State_OC + "  open panels:");
			// Reflection walks the public fields of GameScript_Main and looks only at GameObject
			// arrays whose names contain "inven" in any case or "Middle" in exact case; each
			// active element is written as name[index], for example " Middle[2]".
			foreach (var f in typeof(GameScript_Main).GetFields())
				if (f.GetValue(main) is GameObject[] panels && (f.Name.ToLower().Contains("inven") || f.Name.Contains("Middle")))
					for (int i = 0; i < panels.Length; i++)
						if (panels[i] && panels[i].activeInHierarchy) s.Append(" " + f.Name + "[" + i + "]");
			s.AppendLine();
		}
		var battle = GameScript_Battle_Game.instance;
		if (battle)
			s.AppendLine(string.Format("HP {0} / {1}  gathered: silver {2}  red gem {3}  planet {4}  ship material {5}  ship soul {6}",
				battle.Hp, battle.MAX_Hp, battle.Get_Silver, battle.Get_Redgem, battle.Get_Planet, battle.Get_Mship_Numb, battle.Get_Mship_0));
		if (Scenes.Player)
			s.AppendLine(string.Format(CultureInfo.InvariantCulture, "player ship at ({0:F2}, {1:F2})", Scenes.Player.transform.position.x, Scenes.Player.transform.position.y));
		// With no banner created this shows "none"; otherwise "hidden " or "shown " followed by
		// the banner enum's name, such as "shown smartBanner".
		s.AppendLine(string.Format("ads: banner {0}, interstitials shown {1}, video ads watched {2}", Prime31.AdMobAndroid.bannerCreated ? (Prime31.AdMobAndroid.bannerHidden ? "hidden " : "shown ") + Prime31.AdMobAndroid.bannerType : "none",
			Prime31.AdMobAndroid.interstitialsShown, UnityEngine.Advertisements.Advertisement.shown));
		s.Append("dimmed:");
		// FindAll yields only undestroyed components on active objects, and any alpha below 1
		// counts as dimmed.
		foreach (var sprite in Engine.FindAll<UISprite>())
			if (sprite.alpha < 1f) s.Append(" " + sprite.name);
		s.AppendLine();
		s.AppendLine("labels:");
		foreach (var label in Engine.FindAll<UILabel>())
			if (label.text != "") s.AppendLine("  " + label.name + ": " + label.text);
		s.AppendLine("enemies:");
		// An enemy here is any active script whose type name contains "Enemy" and which has a
		// public instance field named Hp; the "0.#" format prints 10 as "10" and 7.5 as "7.5".
		foreach (var mb in Engine.FindAll<MonoBehaviour>())
		{
			var hp = mb.GetType().GetField("Hp");
			if (hp == null || !mb.GetType().Name.Contains("Enemy")) continue;
			Vector3 p = mb.transform.position;
			s.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0} HP {1:0.#} at ({2:F1}, {3:F1})", mb.GetType().Name, hp.GetValue(mb), p.x, p.y));
		}
		return s.ToString();
	}
}
