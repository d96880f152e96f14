// The start: does Unity's part. It registers the Menu and the game scene, builds them in code from the game's
// scripts (Unity's scene files are not here), loads Menu and plays from commands typed one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Stands in for the engine's side: it registers the two scenes, builds each one from names, and
/// plays commands that are read one per line.
/// </summary>
public static class Host
{
	const string Usage = "usage: click <Script>.<Method> [<object>] | type <object> <text> | touch <object> <other> | axis <name> <value> | wait <seconds> | show | prefs";
	/// <summary>
	/// Names are case-insensitive, so "Player" and "player" are one object. The map is cleared at
	/// each scene build, so names never reach into the previous scene.
	/// </summary>
	static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// The static constructor runs before Main or Start touch the class, so both scenes are
	/// registered before the first LoadLevel.
	/// </summary>
	static Host()
	{
		Application.AddScene("Menu", BuildMenu);
		Application.AddScene("Game", BuildGame);
	}

	public static void Main()
	{
		Start();
		// The loop stops when the game stops playing, for example after a quit, or when input ends
		// and ReadLine returns null.
		for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
		{
			Run(line);
		}
		Application.Quit();
	}

	/// <summary>Loads Menu.</summary>
	public static void Start()
	{
		Application.LoadLevel("Menu");
		// One frame runs before any command is read.
		Application.RunFrame();
	}

	public static void Run(string line)
	{
		// Splits into the command, its first argument and the remainder. "type input a b" gives
		// object "input" and text "a b". A blank line leaves an unknown command and prints the
		// usage.
		var words = line.Trim().Split(' ', 2);
		var rest = words.Length > 1 ? words[1] : "";
		var args = rest.Split(' ', 2);
		var last = args.Length > 1 ? args[1] : null;
		switch (words[0])
		{
			// When a guard fails, the line falls to the default case, so a bad click, type or
			// touch prints the usage and runs no frame.
			case "click" when Click(args[0], last):
				Application.RunFrame();
				break;
			case "type" when Find(args[0])?.GetComponent<InputField>() is InputField field:
				// "type input" with no text empties the field.
				field.text = last ?? "";
				Application.RunFrame();
				break;
			case "touch" when Touch(Find(args[0]), Find(last ?? "")):
				Application.RunFrame();
				break;
			// Setting an axis runs no frame. The value holds until another axis command changes
			// it.
			case "axis" when last != null && float.TryParse(last, out var value):
				Input.axes[args[0]] = value;
				break;
			case "wait" when float.TryParse(rest, out var seconds):
				// Time is counted at 60 frames a second. "wait 0.9" runs 54 frames and "wait 0.2"
				// runs 12. Zero or negative seconds run none.
				for (var frames = Math.Round(seconds * 60); frames > 0; frames--)
				{
					Application.RunFrame();
				}
				break;
			case "show" when rest == "":
				Show();
				break;
			case "prefs" when rest == "":
				Console.WriteLine(string.Join(Environment.NewLine, PlayerPrefs.Lines()));
				break;
			default:
				Console.WriteLine(Usage);
				break;
		}
	}

	/// <summary>An object of the scene by name, whatever its case.</summary>
	public static GameObject Find(string name)
	{
		// Returns the first match in GameObject.all order, or null when nothing matches.
		return GameObject.all.FirstOrDefault(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>A button or a scene event: a public method of a script, with the clicked object selected.</summary>
	static bool Click(string target, string selected)
	{
		// The target must be exactly Script.Method. The script is the first component whose type
		// name matches, and the method must be public and take no parameters. When an object is
		// named it must exist. Otherwise nothing is sent.
		var names = target.Split('.');
		var script = GameObject.all.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == names[0]);
		var button = Find(selected ?? "");
		if (names.Length != 2 || script?.GetType().GetMethod(names[1], Type.EmptyTypes) == null || (selected != null && button == null))
		{
			return false;
		}
		// The selection is set even to null, so a click without an object clears it.
		EventSystem.current.currentSelectedGameObject = button;
		script.gameObject.SendMessage(names[1]);
		return true;
	}

	/// <summary>Physics' part: a trigger between two colliders, when both are there to meet.</summary>
	static bool Touch(GameObject thing, GameObject other)
	{
		// Both objects need a Collider, or the touch counts as unknown. If either collider is
		// disabled or inactive, the touch is accepted but sends nothing. Only the first object is
		// told, and it receives the second object's collider.
		var colliders = new[] { thing?.GetComponent<Collider>(), other?.GetComponent<Collider>() };
		if (colliders.Contains(null))
		{
			return false;
		}
		if (colliders.All(c => c.enabled && c.gameObject.activeInHierarchy))
		{
			thing.SendMessage("OnTriggerEnter", colliders[1]);
		}
		return true;
	}

	static void Show()
	{
		foreach (var o in GameObject.all.Where(o => o.activeInHierarchy))
		{
			// Components with nothing to report come back null or empty and are dropped.
			var seen = o.GetComponents<Component>().Select(Describe).Where(s => !string.IsNullOrEmpty(s)).ToList();
			var at = o.transform;
			// Position and yaw are printed only when one of them differs from zero. Pitch and roll
			// never are.
			if (at.position.x != 0 || at.position.y != 0 || at.position.z != 0 || at.eulerAngles.y != 0)
			{
				seen.Add($"at {at.position} yaw {at.eulerAngles.y:0.##}");
			}
			Console.WriteLine(o.name + (seen.Count > 0 ? ": " + string.Join(", ", seen) : ""));
		}
		foreach (var drawn in Graphics.drawn)
		{
			Console.WriteLine($"drawn {drawn.texture.name} at {drawn.rect}");
		}
		Console.WriteLine($"quality {QualitySettings.GetQualityLevel()}, listener volume {AudioListener.volume:0.##}, gravity {Physics.gravity}, time scale {Time.timeScale}");
	}

	static string Describe(Component c)
	{
		// The first matching case wins, so a component matching several cases reports only the
		// first. A disabled Button shows "locked" rather than "off".
		switch (c)
		{
			case Text text:
				return $"\"{text.text}\"";
			case InputField field:
				return $"input \"{field.text}\"";
			case Image image when !image.enabled:
				return "image off";
			case Image image:
				return (image.fillAmount < 1 ? $"fill {image.fillAmount:0.##}" : "") + (image.color.a < 1 ? $"alpha {image.color.a:0.##}" : "");
			case Button button:
				return button.interactable ? null : "locked";
			case Animator animator:
				return string.Join(", ", animator.bools.Where(b => b.Value).Select(b => b.Key + " on"));
			case vThirdPersonMotor motor:
				return $"health {motor.currentHealth}, speed {motor.freeRunningSpeed}";
			case vCharacter character:
				return $"health {character.currentHealth}";
			case AudioSource source:
				return $"volume {source.volume:0.##}";
			case Rigidbody body:
				return $"velocity {body.velocity}";
			case MapMarker:
				return "map marker";
			case Behaviour behaviour when !behaviour.enabled:
				return behaviour.GetType().Name + " off";
		}
		return null;
	}

	/// <summary>The object of that name, made on first use: names that differ only in case are one object.</summary>
	static GameObject Get(string name, GameObject parent = null)
	{
		// The parent is set only when the object is created. Later calls with another parent do
		// not move it.
		if (!named.TryGetValue(name, out var o))
		{
			named[name] = o = new GameObject(name);
			o.transform.parent = parent?.transform;
		}
		return o;
	}

	static Component Ensure(GameObject o, Type type)
	{
		// Keeps at most one component of each type on an object.
		return o.GetComponent(type) ?? o.AddComponent(type);
	}

	/// <summary>Every public field of the scene's scripts, filled by name; with images, each object referenced gets an Image.</summary>
	static void Fill(bool images)
	{
		// The list is snapshotted because filling creates objects and adds components while the
		// scripts are being walked. Scripts added during the fill are not filled themselves.
		foreach (var script in GameObject.all.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
		{
			// Only fields that are still null are filled, so references set during the build stay
			// as they are. Value-type fields are never null and are skipped.
			foreach (var field in script.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
			{
				var type = field.FieldType;
				// Both target fields point at the Player object.
				var name = field.Name == "MainTarget" || field.Name == "MiniMapTarget" ? "Player" : field.Name;
				// Every GameObject array gets Scene1 to Scene22. A script-typed field goes to the
				// object named after its type, so all such fields share one instance. Any other
				// component sits on the object named after the field. Types not listed stay null.
				var value = type == typeof(GameObject) ? Get(name)
					: type == typeof(Transform) ? Get(name).transform
					: type == typeof(GameObject[]) ? Enumerable.Range(1, 22).Select(i => Get("Scene" + i)).ToArray()
					: typeof(MonoBehaviour).IsAssignableFrom(type) ? Ensure(Get(type.Name), type)
					: typeof(Component).IsAssignableFrom(type) ? Ensure(Get(name), type)
					: type == typeof(RenderTexture) ? new RenderTexture { name = name }
					: type == typeof(Material) ? new Material { name = name } : (object)null;
				field.SetValue(script, value);
				// In the menu, every referenced object gets an Image, so image state shows up in
				// "show".
				if (images && value is GameObject o)
				{
					Ensure(o, typeof(Image));
				}
			}
		}
	}

	static void Under(string parent, string children)
	{
		foreach (var name in children.Split(' '))
		{
			Get(name, Get(parent));
		}
	}

	static void Hide(string names)
	{
		foreach (var name in names.Split(' '))
		{
			Get(name).SetActive(false);
		}
	}

	static void BuildMenu()
	{
		// Clearing first makes every Get below create a fresh object for this scene.
		named.Clear();
		Get("MenuScript").AddComponent<MenuScript>().gameObject.AddComponent<AudioSource>();
		var missions = Get("MissionCanvas");
		Get("MissionBack", missions);
		for (var i = 1; i <= 4; i++)
		{
			var mission = Get("Mission" + i, missions);
			// Mission buttons start locked.
			mission.AddComponent<Button>().interactable = false;
			Get("Mission" + i + "Icon", mission);
			Get("Mission" + i + "Lock", mission);
		}
		for (var i = 1; i <= 22; i++)
		{
			// Level buttons are named "1" to "22".
			Get(i.ToString(), Get("LevelCanvas")).AddComponent<Button>();
		}
		Under("MissionCanvas", "MissionCoins MissionGems");
		Under("MenuCanvas", "MenuCoins MenuGems PlayerName");
		Under("LevelCanvas", "StageCoins StageGems");
		Under("TeamCanvas", "TeamCoins TeamGems");
		Under("GettingUserNameScreen", "input");
		Under("SettingsPanel", "SoundPanel GraphicsPanel InfoPanel SoundButtonPurple SoundButtonBlue GraphicsButtonPurple GraphicsButtonBlue InfoButtonPurple InfoButtonBlue");
		Under("SoundPanel", "SoundBar MusicBar");
		Under("GraphicsPanel", "GraphicsBar");
		Get("GreenMan").AddComponent<Animator>();
		// Filling after the hierarchy is built means fields named like existing objects reuse
		// them, together with their parents.
		Fill(true);
		Get("SlapButton").AddComponent<Button>();
		// Hiding comes last, so objects created by the fill also start inactive. A name missing
		// from the scene is created and hidden.
		Hide("MenuCanvas MissionCanvas LevelCanvas TeamCanvas StorePanel SettingsPanel QuitPanel GraphicsPanel InfoPanel GettingUserNameScreen Arrow1 Arrow2 IncreaseEnergyPanel CongratsPanel FailurePanel HitSound buttonSound dingSound");
	}

	static void BuildGame()
	{
		named.Clear();
		// Scripts that live on an object not named after their type.
		var homes = new Dictionary<string, string> { { "Flash", "FlashFight" }, { "GreenLantern", "GreenLanternFight" }, { "MapMarker", "OnLight" } };
		// Adds one of each top-level script in the game's assembly, except the menu's. Types
		// inside a namespace are left out.
		foreach (var type in typeof(GameStat).Assembly.GetTypes().Where(t => t.Namespace == null && t.IsSubclassOf(typeof(MonoBehaviour)) && t != typeof(MenuScript)))
		{
			Get(homes.TryGetValue(type.Name, out var home) ? home : type.Name).AddComponent(type);
		}
		Get("Player").tag = "Player";
		// These need colliders so that "touch" accepts them.
		foreach (var name in new[] { "killEnemyByMagic", "killEnemyByMagicFlash", "Level16Cube", "EnemyFalse", "OnLight", "BatmanFlyWorks", "Player", "Container Door", "Tower", "Arab" })
		{
			Get(name).AddComponent<BoxCollider>();
		}
		Get("FlashFight").AddComponent<Animator>().gameObject.AddComponent<vThirdPersonMotor>();
		Get("GreenLanternFight").AddComponent<Animator>();
		Get("FlyCompleteCharacter").AddComponent<Rigidbody>();
		Get("fadeImage").AddComponent<Image>();
		Get("FollowCharacter").transform.position = new Vector3(0, 5, 0);
		Get("miniCameraScript").transform.position = new Vector3(0, 50, 0);
		Get("Container Door Effect", Get("Container Door")).SetActive(false);
		Get("Tower Effect", Get("Tower")).SetActive(false);
		// Reads the counter added by the loop above, so this must come after that loop.
		var counter = Get("enemyCounter").GetComponent<enemyCounter>();
		for (var i = 1; i <= 5; i++)
		{
			var enemy = Get("Enemy" + i);
			enemy.tag = "Enemy";
			enemy.AddComponent<vCharacter>().onDead += counter.EnemyDead;
			enemy.AddComponent<BoxCollider>();
			Get("Enemy" + i + "Body", enemy);
			Get("Enemy" + i + "Death", Get("Enemy" + i + "Effects", enemy)).SetActive(false);
		}
		// Game objects get no Image.
		Fill(false);
		Hide("FlyingAssets FightingAssets SuperFly GreenLanternFly SuperFight GreenLanternFight FlashFight BatmanFly BatmanFight mapCanvas FlashButtons SuperButtons GreenLanternButtons"
			+ " Pause_Panel Fail_Panel Complete_Panel completeScene LaserButton EnemyTrue OnLightButton aimImage GreenLaserEffect FlashRunEffect FlashLightingEffect GreenFly CutScene bomb2 "
			+ string.Join(" ", Enumerable.Range(1, 22).Select(i => "Scene" + i)));
	}
}
