// Host example: builds the scene that Unity would load (blank art and sounds), then runs typed commands.
using System;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public static class Program
{
	public static TitleScreenManager menu;
	public static Playercontrol player;
	/// <summary>
	/// Counts blank objects made by Blank, so that each one gets its own cell in a grid 38 wide
	/// with 12 units between cells.
	/// </summary>
	static int spot;

	public static void Main()
	{
		Build();
		Console.WriteLine(Status());
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Run(line));
	}

	static Transform Make(string name, Transform parent, float x, float y, params Type[] types)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y);
		foreach (var t in types) g.AddComponent(t);
		return g.transform;
	}

	/// <summary>
	/// Returns a placeholder for an empty field of type t. Texture2D gets a new texture. Null comes
	/// back for MonoBehaviour types and for types that are neither GameObject nor Component.
	/// Anything else gets a new object with a Renderer at the next grid cell: spot 0 lands at
	/// (-225, -150), and spot 39 at (-213, -138).
	/// </summary>
	static object Blank(Type t, string name, Transform parent)
	{
		if (t == typeof(Texture2D)) return new Texture2D();
		if (t != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(t) || typeof(MonoBehaviour).IsAssignableFrom(t))) return null;
		var g = Make(name, parent, spot % 38 * 12 - 225, spot++ / 38 * 12 - 150, typeof(Renderer)).gameObject;
		// Renderer and other components already on the new object are reused before one is added.
		return t == typeof(GameObject) ? g : g.components.FirstOrDefault(t.IsInstanceOfType) ?? g.AddComponent(t);
	}

	public static void Build()
	{
		// Clearing every object and resetting spot lets Build run again from an empty scene.
		UnityEngine.Object.all.Clear();
		Time.timeScale = 1;
		spot = 0;
		var cam = Make("Camera", null, 0, 40, typeof(Camera), typeof(AudioListener));
		var p = player = Make("Player", null, 0, 0, typeof(Playercontrol), typeof(Animation), typeof(Renderer)).GetComponent<Playercontrol>();
		menu = p.menuScript = Make("Menu", null, 0, 0, typeof(TitleScreenManager), typeof(ScreenOrientationInitialization), typeof(Camera), typeof(AudioListener)).GetComponent<TitleScreenManager>();
		menu.playerScript = p;
		menu.otherCameraObject = cam.gameObject;
		menu.myListener = p.menuListener = menu.GetComponent<AudioListener>();
		menu.playerListener = p.myListener = cam.GetComponent<AudioListener>();
		menu.fader = Make("Fader", cam, 0, 0, typeof(Fadein), typeof(Renderer)).GetComponent<Fadein>();
		p.menuCamera = menu.gameObject;
		p.cameraTransform = cam;
		p.cameraCamera = cam.GetComponent<Camera>();
		p.wiperScript = (p.wiper = Make("Wiper", cam, -480, 0, typeof(Wiper))).GetComponent<Wiper>();
		p.zombiePrefab = Make("Zombie", null, 0, 0, typeof(ZombieScript), typeof(Animation), typeof(Renderer));
		p.AIScript = Make("Survivor", null, 0, 0, typeof(AIcontrol), typeof(Animation), typeof(Renderer)).GetComponent<AIcontrol>();
		// The string Contains is a substring test, so a field name is matched when it appears
		// anywhere in that list.
		foreach (var f in typeof(Playercontrol).GetFields().Where(f => f.FieldType == typeof(Transform)))
			if (f.Name.StartsWith("balloon")) f.SetValue(p, Make(f.Name, null, 0, 0, typeof(TutorialBalloon), typeof(Renderer)));
			else if ("levelStart levelEnd sidewalk1 sidewalk2 shellCasingDepot".Contains(f.Name)) f.SetValue(p, Make(f.Name, null, f.Name == "levelEnd" ? 1500 : f.Name == "sidewalk2" ? 480 : 0, 0));
			else if (f.Name == "shellReference") f.SetValue(p, Make(f.Name, p.transform, 0, 20));
		// The 18 empty slots in each texture array are filled with new textures by the fill loop
		// further down.
		foreach (var f in typeof(Playercontrol).GetFields().Where(f => f.FieldType == typeof(Texture2D[]))) f.SetValue(p, new Texture2D[18]);
		// Makes 11 "kind" groups under shellCasingDepot with 4 gore objects each. When i%4 is 0, a
		// new kind is made first. For other i, GetChild(i/4) is that same new kind, because the
		// kinds are added in order.
		for (int i = 0; i < 44; i++) Make("gore", i % 4 == 0 ? Make("kind", p.shellCasingDepot, 0, 0) : p.shellCasingDepot.GetChild(i / 4), 0, 0, typeof(Renderer));
		Make("oversizedGunIcon", p.UI = Make("UI", cam, 0, 0), 100, 120, typeof(Renderer));
		p.dollarSign = Make("dollarSign", cam, -200, 140);
		for (int i = 0; i < 6; i++) Make("digit", p.dollarSign, 12 * i + 12, 0, typeof(Renderer));
		p.zombiePen = Enumerable.Range(0, 20).Select(i => Make("pen", null, i * 10, -1000)).ToArray();
		// Level 5 gives 15, and any level from 14 up is capped at 40.
		p.fastZombieTable = Enumerable.Range(0, 100).Select(l => Math.Min(l * 3, 40)).ToArray();
		p.slowZombieTable = Enumerable.Range(0, 100).Select(l => l < 2 ? 0 : 20).ToArray();
		menu.levelSelectDisplay = new Transform[3];
		menu.CSRenderers = new Renderer[7];
		menu.CSTransforms = new Transform[7];
		JsonConvert.PopulateObject("{dirtList:[null,null,null],dirtAnimList:[null,null,null],runSpeed:90,maxHealth:100,pistolTier:1,meleeTier:1,weapon:1,pistolDamage:[25,40,60],shotgunDamage:[30,45,70],automaticDamage:[20,30,45],explosiveDamage:[100,150,250],sustainedDamage:[8,12,20],sustainedRange:[80,110,150],automaticROF:[0.15,0.1,0.06],rightLeftBias:0.7,undergroundZombies:20,minimumUndergroundDistance:60,minSpeed:20,minValue:5,explosionSpeed:15}", p);
		// If the sixth character from the end of a Price field is a digit, the price is that digit
		// times 1000, so a name like "gun2Price" gives 2000. Any other Price field gets 300.
		foreach (var f in typeof(Playercontrol).GetFields().Where(f => f.Name.EndsWith("Price"))) f.SetValue(p, char.IsDigit(f.Name[^6]) ? (f.Name[^6] - '0') * 1000 : 300);
		var z = p.zombiePrefab.GetComponent<ZombieScript>();
		z.attackDelay = 1;
		z.despawnRange = 700;
		menu.timer = 2;
		menu.fader.fadeType = "in";
		menu.fader.timer = 1;
		// ToArray takes a snapshot, because Blank adds objects to the list while the loop runs.
		// Only fields that are still null, and null array slots, are filled. Menu placeholders go
		// under the menu. Player fields and array slots go under the camera.
		foreach (var s in UnityEngine.Object.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()))
			foreach (var f in s.GetType().GetFields())
				if (f.GetValue(s) is System.Array a) for (int i = 0; i < a.Length; i++) a.SetValue(a.GetValue(i) ?? Blank(a.GetType().GetElementType(), $"{f.Name}[{i}]", s == menu ? menu.transform : cam), i);
				else f.SetValue(s, f.GetValue(s) ?? Blank(f.FieldType, f.Name, s == menu ? menu.transform : s == p ? cam : null));
		// The prefab is deactivated before Awake is sent. The survivor is deactivated only after
		// Awake is sent.
		p.zombiePrefab.gameObject.active = false;
		UnityEngine.Object.Send("Awake");
		p.AIScript.gameObject.active = false;
	}

	/// <summary>
	/// When several objects share a name, the one created last wins. Null means no match.
	/// </summary>
	static Transform Find(string name) => UnityEngine.Object.all.LastOrDefault(g => g.name == name)?.transform;

	public static string Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Commands have the form "N name name ...": a frame count, then the objects to touch.
		if (words.Length == 0 || !int.TryParse(words[0], out var frames)) return "type N name name ...";
		var targets = words.Skip(1).Select(Find).ToArray();
		if (targets.Contains(null)) return "no such object: " + words[Array.IndexOf(targets, null) + 1];
		// When there are targets, one more frame runs with no touches, so "3 Menu" sends Update
		// four times and holds the touch for the first three.
		for (int i = 0; i < frames + Math.Sign(targets.Length); i++)
		{
			// Each target's world position is projected through the main camera to a screen touch.
			Input.touches = targets.Where(t => i < frames).Select(t => Camera.main.WorldToScreenPoint(t.position)).Select(v => new Touch(new Vector2(v.x, v.y))).ToArray();
			Time.time += Time.deltaTime;
			UnityEngine.Object.Send("Update");
		}
		return Status();
	}

	public static string Status()
	{
		var p = player;
		// The mode is "store" only while a game is active and exitSequence is past 1. The level
		// shown in the menu is menu.startingLevel.
		return $"{(!p.gameActive ? "menu" : p.exitSequence > 1 ? "store" : "game")} level {(p.gameActive ? p.level : menu.startingLevel)} x {p.transform.position.x:0} health {p.health} lives {p.lives} cash {p.cash} weapon {p.weapon} ammo {p.ammoDisplayed} "
			+ $"zombies {p.zombieList.Length} indoors {p.indoors} driving {p.driving} survivor {(p.AIScript.gameObject.active ? p.AIScript.health + "" : "none")}";
	}
}
