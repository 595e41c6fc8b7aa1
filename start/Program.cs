// The start program: plays Unity's part for the game. It loads the first scene, runs frames and
// reads typed commands (see Help).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Headless;

public static class Program
{
	const string Help = @"commands:
  show                      what is on screen: currencies, active labels, enemies with their HP
  wait N                    run N seconds of game time
  tap BUTTON [N]            tap a button on screen (N: the stage typed for gospace, go_planet, go_bossraid)
  key back                  the Back key
  touch X Y | release       touch the screen at pixel X,Y (the player ship follows) / lift the finger
  coupon-known CODE QTY     the coupon service knows CODE, worth QTY
  coupon CODE               type CODE into the open coupon dialog
  offer KEY QTY             the player completed an offerwall offer (reward key KEY, QTY blue gems)
  offerwall-close           close the offerwall
  quit";

	public static void Main(string[] args)
	{
		Start();
		Console.WriteLine("Scene " + Application.loadedLevelName + ". Type 'help' for the commands.");
		string line;
		// The loop ends on 'quit', at the end of input, or when anything else sets QuitRequested.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Echoes piped commands so a transcript shows what was run.
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			// A failing command, such as one missing a number, is reported and the loop goes on.
			try { Console.Write(Run(line)); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}

	/// <summary>Starts the player anew: the first scene, then frames until it has moved on to the lobby.</summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel("0_Logo");
		// Waits at most 600 frames for the logo scene to load the next one, then runs one more
		// frame.
		for (int i = 0; i < 600 && Application.loadedLevelName == "0_Logo"; i++) Engine.Frame();
		Engine.Frame();
	}

	public static string Run(string line)
	{
		// Repeated spaces collapse, so "tap  X" reads like "tap X"; a blank line does nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		switch (w[0])
		{
			case "help": return Help + "\n";
			case "show": return Show.Screen();
			case "wait":
				// Invariant culture so "1.5" parses the same on any locale.
				Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
				return "";
			case "tap": return Tap(w);
			case "key":
				// Any word after "key" presses Escape, the Back key.
				Input.PressKey(KeyCode.Escape);
				Engine.Frame();
				return "";
			case "touch":
				// Coordinates are screen pixels; the finger stays down until 'release'.
				Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0);
				Input.SetMouseButton(0, true);
				Send(Scenes.Player, "Touching_");
				Engine.Frame();
				return "";
			case "release":
				Input.SetMouseButton(0, false);
				Send(Scenes.Player, "Outing_");
				Engine.Frame();
				return "";
			case "coupon-known":
				IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.AddCoupon(w[1], 1, w[1], long.Parse(w[2]));
				return "";
			case "coupon":
				IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.EnterCode(w.Length > 1 ? w[1] : "");
				Engine.Frame();
				return "";
			case "offer":
				// "offer x 5" completes campaign "campaign-x" named "offer x" for 5 gems under
				// reward key "x".
				IgaworksUnityAOS.IgaworksUnityPluginAOS.Adpopcorn.CompleteOffer("campaign-" + w[1], "offer " + w[1], long.Parse(w[2]), w[1]);
				return "";
			case "offerwall-close":
				IgaworksUnityAOS.IgaworksUnityPluginAOS.Adpopcorn.closeOfferwall();
				Engine.Frame();
				return "";
			case "quit":
				Engine.QuitRequested = true;
				return "";
		}
		return "unknown command: " + w[0] + " (type 'help')\n";
	}

	/// <summary>The buttons whose message takes the stage that the player types.</summary>
	static readonly string[] Typed = { "gospace", "go_planet", "go_bossraid" };

	/// <summary>An NGUI tap on a button on screen; a tap that loads a scene runs frames until it has started.</summary>
	static string Tap(string[] w)
	{
		if (w.Length < 2) return "tap which button? (type 'help')\n";
		Btn_SendNum button = Engine.FindAll<Btn_SendNum>().FirstOrDefault(b => b.name == w[1]);
		if (button == null) return "no object named " + w[1] + " on screen\n";
		// A level lock disables the button's collider, so the tap is refused as the real UI would.
		if (!button.GetComponent<BoxCollider>().enabled) return w[1] + " is locked\n";
		bool typed = Typed.Contains(button.MethodName);
		// The stage is required exactly for the Typed methods: "tap gospace 3" passes, "tap
		// CloseUI 1" is refused.
		if (typed != w.Length > 2) return typed ? w[1] + " needs the stage: tap " + w[1] + " N\n" : w[1] + " takes no number\n";
		if (typed) button.SetNumThisNum(int.Parse(w[2]));
		int loaded = Engine.LevelsLoaded;
		// RequireReceiver makes a button without OnClick raise an error, which Main prints.
		button.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
		Engine.Frame();
		// A tap that loaded a scene gets one more frame so the new scene starts.
		if (Engine.LevelsLoaded != loaded) Engine.Frame();
		return "";
	}

	static void Send(GameObject go, string method)
	{
		// The Unity object test skips a missing or destroyed player.
		if (go) go.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}
}
