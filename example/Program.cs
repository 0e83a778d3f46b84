// The engine's part, which Unity plays in the game: builds the main menu (scene 0) and the levels
// (scenes 1 to 8) as the scenes would, and runs frames of 1/60 s on commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The pairs that touch since an earlier frame, and the messages for the next frame.
	/// </summary>
	private static List<GameObject[]> touching = new List<GameObject[]>();

	private static List<(string message, GameObject[] pair)> contacts = new List<(string message, GameObject[] pair)>();

	private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	public static void Main(string[] args)
	{
		// Invariant culture, so float.Parse of the commands and the numbers printed here use a dot
		// whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		if (args.Length > 1 && args[1] == "android")
		{
			Application.platform = RuntimePlatform.Android;
		}
		// The first argument picks the scene, 0 when none is given; an out-of-range number prints
		// an error and leaves the scene empty.
		Program.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so a blank line gives no words and falls to case null.
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float Number(int index) => float.Parse(word[index]);
			// Every word after the command is looked up as an object name; words that name
			// nothing, such as the seconds of wait, become null and go unused.
			GameObject[] pair = word.Skip(1).Select(Program.Find).ToArray();
			switch (word.FirstOrDefault())
			{
			case null:
				break;
			case "wait":
				// Seconds become frames of 1/60 s, rounded and at least one: wait 0.5 runs 30
				// frames, and wait 0.001 runs one. The count ignores timeScale, so a wait while
				// paused still runs its frames.
				for (int frame = Math.Max(1, (int)Math.Round(Number(1) * 60f)); frame > 0; frame--)
				{
					Program.Frame();
				}
				break;
			case "down":
				// Frame clears keysDown and keysUp at its end, so a down or up command is seen by
				// the next frame only.
				Input.keysDown.Add(Enum.Parse<KeyCode>(word[1]));
				break;
			case "up":
				Input.keysUp.Add(Enum.Parse<KeyCode>(word[1]));
				break;
			case "click":
				GUI.click = new Vector2(Number(1), Number(2));
				break;
			case "touch":
				// Touches stay held across frames until lift clears them all.
				Input.touches.Add(new Vector2(Number(1), Number(2)));
				break;
			case "lift":
				Input.touches.Clear();
				break;
			case "tilt":
				Input.acceleration = new Vector3(Number(1), 0f, 0f);
				break;
			case "hit":
				// Queued for the next frame; after that frame the pair sits in touching and gets
				// OnCollisionStay every frame.
				Program.contacts.Add(("OnCollisionEnter", pair));
				break;
			case "leave":
				// Drops every touching pair that holds both named objects, in either order, so
				// Stay stops at once; Exit itself still waits for the next frame.
				Program.touching.RemoveAll((GameObject[] touched) => pair.All(touched.Contains));
				Program.contacts.Add(("OnCollisionExit", pair));
				break;
			case "enter":
				Program.contacts.Add(("OnTriggerEnter", pair));
				break;
			case "move":
				// The second word names the object, so the x is the third word; y and z become
				// zero.
				pair[0].transform.position = new Vector3(Number(2), 0f, 0f);
				break;
			case "show":
				// Runs one real frame with drawing printed, so show also advances time by 1/60 s.
				// It then lists every object, inactive ones too, from the new scene if that frame
				// loaded one.
				GUI.show = true;
				Program.Frame();
				GUI.show = false;
				foreach (GameObject shown in GameObject.scene)
				{
					Rigidbody body = shown.GetComponent<Rigidbody>();
					ParticleEmitter emitter = shown.GetComponent<ParticleEmitter>();
					// Spin is the z angular velocity with at most two decimals, so 1.50 prints as
					// 1.5.
					Console.WriteLine(shown.name + (shown.activeSelf ? " active" : " inactive") + " x " + shown.transform.position.x + (body == null ? string.Empty : " spin " + body.angularVelocity.z.ToString("0.##")) + (emitter == null ? string.Empty : emitter.emit ? " emits" : " still"));
				}
				break;
			default:
				Console.WriteLine("unknown command " + word[0]);
				break;
			}
		}
	}

	private static GameObject Find(string name)
	{
		return GameObject.scene.Find((GameObject found) => found.name == name);
	}

	/// <summary>
	/// One frame, in Unity's order: Start, FixedUpdate, collisions and triggers, Update, due
	/// invokes, OnGUI, then the scene that LoadLevel asks for.
	/// </summary>
	private static void Frame()
	{
		// Time moves by timeScale/60 before anything else, so at timeScale 0 it stands still and
		// no Invoke falls due; Load does not reset it.
		Time.time += Time.deltaTime;
		// HashSet.Add is true only the first time, so each script gets Start once, on the first
		// frame its object is active.
		foreach (MonoBehaviour behaviour in Program.Behaviours().Where(Program.started.Add))
		{
			Program.Send(behaviour, "Start");
		}
		// At timeScale 0 only FixedUpdate is skipped; Update, invokes and OnGUI still run, so a
		// paused game reads input and draws.
		if (Time.timeScale > 0f)
		{
			Program.SendAll("FixedUpdate");
		}
		// Pairs from earlier frames get Stay before this frame's contacts are sent, so a pair hit
		// now gets Enter this frame and Stay from the next.
		foreach (GameObject[] pair in Program.touching)
		{
			Program.Touch("OnCollisionStay", pair);
		}
		foreach ((string message, GameObject[] pair) contact in Program.contacts)
		{
			Program.Touch(contact.message, contact.pair);
		}
		Program.touching.AddRange(from contact in Program.contacts where contact.message == "OnCollisionEnter" select contact.pair);
		Program.contacts.Clear();
		Program.SendAll("Update");
		foreach (MonoBehaviour behaviour in Program.Behaviours())
		{
			// A copy of the due calls, since the list shrinks inside the loop; each is removed
			// before it runs, and Send skips it if its object went inactive meanwhile.
			foreach ((string method, float due) call in behaviour.invokes.Where(((string method, float due) call) => call.due <= Time.time).ToList())
			{
				behaviour.invokes.Remove(call);
				Program.Send(behaviour, call.method);
			}
		}
		Program.SendAll("OnGUI");
		// Cleared after OnGUI, so Update and OnGUI of the same frame both see the key or click.
		Input.keysDown.Clear();
		Input.keysUp.Clear();
		GUI.click = null;
		// A LoadLevel call anywhere in the frame takes effect only here, after every message of
		// the old scene.
		if (Application.levelToLoad.HasValue)
		{
			Program.Load(Application.levelToLoad.Value);
		}
	}

	private static List<MonoBehaviour> Behaviours()
	{
		// Active objects only, in scene order and then component order, copied to a list so
		// scripts that change objects during a pass do not break the loop.
		return GameObject.scene.Where((GameObject found) => found.activeSelf).SelectMany((GameObject found) => found.components.OfType<MonoBehaviour>()).ToList();
	}

	private static void SendAll(string message)
	{
		foreach (MonoBehaviour behaviour in Program.Behaviours())
		{
			Program.Send(behaviour, message);
		}
	}

	/// <summary>
	/// Calls the message on the script when it has it and its object is active, as Unity finds
	/// messages by name.
	/// </summary>
	private static void Send(MonoBehaviour behaviour, string message, object argument = null)
	{
		MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		// Active is checked at call time, since an earlier script in the same pass can deactivate
		// the object.
		if (method != null && behaviour.gameObject.activeSelf)
		{
			method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { argument });
		}
	}

	/// <summary>
	/// Gives each of two active objects the message, with the other as its Collision or Collider.
	/// </summary>
	private static void Touch(string message, GameObject[] pair)
	{
		if (pair.All((GameObject touched) => touched.activeSelf))
		{
			// Each side in turn: pair[0] hears of pair[1], then pair[1] of pair[0]; for enter car
			// coin1, the car's downfall sees coin1 and deactivates it.
			for (int i = 0; i < 2; i++)
			{
				GameObject other = pair[1 - i];
				object argument = message == "OnTriggerEnter" ? new Collider { gameObject = other } : new Collision { gameObject = other };
				pair[i].components.OfType<MonoBehaviour>().ToList().ForEach((MonoBehaviour behaviour) => Program.Send(behaviour, message, argument));
			}
		}
	}

	private static void Load(int level)
	{
		// Cleared first, so a request is used once even when the level is refused.
		Application.levelToLoad = null;
		if (level < 0 || level > 8)
		{
			Console.WriteLine("level " + level + " is not in the build");
			return;
		}
		Console.WriteLine("level " + level + " loaded");
		// Set before OnDestroy, so scripts of the old scene already read the new index.
		Application.loadedLevel = level;
		// Script statics, Time.time, timeScale and queued contacts all survive the load.
		Program.SendAll("OnDestroy");
		GameObject.scene.Clear();
		Program.touching.Clear();
		Program.started.Clear();
		if (level == 0)
		{
			LeaderboardAchievement board = new GameObject("menu").AddComponent<LeaderboardAchievement>();
			// Wire fills only strings, textures and clips, so the id array and the skin are set
			// after it.
			Program.Wire(board);
			board.levelAchievementID = Enumerable.Range(1, 8).Select((int n) => "level" + n + "AID").ToArray();
			board.leaderguiSkin = Program.Skin("achievements", "leaderboard");
			return;
		}
		// Tagged Player, the tag finish checks; the car's scripts hear each message in the order
		// added: controller, vehicle, downfall.
		GameObject car = Program.Object("car", "Player");
		V2DInputController controller = car.AddComponent<V2DInputController>();
		Vehicle2D vehicle = car.AddComponent<Vehicle2D>();
		downfall fall = car.AddComponent<downfall>();
		car.AddComponent<AudioSource>().clip = new AudioClip { name = "engine" };
		car.AddComponent<Rigidbody>();
		vehicle.backwheel = Program.Wheel("backwheel", Program.Object("backdust"));
		controller.frontwheeleffect = Program.Object("frontdust", "effect");
		controller.frontwheeleffect.AddComponent<ParticleEmitter>();
		vehicle.frontwheel = Program.Wheel("frontwheel", controller.frontwheeleffect);
		Program.Object("head").AddComponent<colliders>();
		// Tagged mountain, which the head's colliders script treats as a crash.
		Program.Object("ground", "mountain");
		Program.Object("coin1", "coin");
		Program.Object("coin2", "coin");
		Program.Object("fuel1", "feul");
		Program.Object("fuel2", "feul");
		// At x 1000 with the car at 0, downfall.Start, which runs on the first frame after these
		// fields are set, makes totaldistance 1000.
		fall.finishline = Program.Object("finishline").transform;
		fall.finishline.position = new Vector3(1000f, 0f, 0f);
		fall.finishline.gameObject.AddComponent<finish>();
		Program.Object("camera").AddComponent<AngarCamera>();
		Program.Object("crate").AddComponent<cubes>();
		controller.point1 = Program.Object("point1");
		controller.point2 = Program.Object("point2");
		controller.rightkey = Program.Object("rightkey");
		controller.leftkey = Program.Object("leftkey");
		// In screen points from the bottom left, the left pedal covers x 0 to 160 and the right x
		// 640 to 800, both y 0 to 160.
		controller.btnLeft = Program.Pedal("leftpedal", 0f);
		controller.btnRight = Program.Pedal("rightpedal", 640f);
		controller.gameplayskin = Program.Skin("pause", "resume", "menu", "next", "restart", "fuel frame", "fuel", "fuel low", "progress frame", "progress");
		// Wired last; the object fields set above keep their values, since Wire changes only
		// string, Texture and AudioClip fields.
		Program.Wire(controller);
	}

	private static GameObject Object(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag };
	}

	/// <summary>
	/// A wheel, with its dust effect, which shows only while the wheel is on the ground.
	/// </summary>
	private static Rigidbody Wheel(string name, GameObject effect)
	{
		GameObject wheel = Program.Object(name);
		wheel.AddComponent<collision_ground>().effect = effect;
		effect.SetActive(false);
		return wheel.AddComponent<Rigidbody>();
	}

	/// <summary>
	/// A pedal of 160 points square in a bottom corner.
	/// </summary>
	private static GUITexture Pedal(string name, float x)
	{
		GUITexture pedal = Program.Object(name).AddComponent<GUITexture>();
		pedal.pixelInset = new Rect(x, 0f, 160f, 160f);
		return pedal;
	}

	private static GUISkin Skin(params string[] styles)
	{
		return new GUISkin { customStyles = styles.Select((string style) => new GUIStyle { name = style }).ToArray() };
	}

	/// <summary>
	/// Gives each public id, texture and clip of the script its field's name, as the scene's own
	/// ids, art and sounds.
	/// </summary>
	private static void Wire(MonoBehaviour behaviour)
	{
		foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.FieldType == typeof(string))
			{
				// A string field holds its own name, so a field named bestScoreLID holds
				// bestScoreLID.
				field.SetValue(behaviour, field.Name);
			}
			else if (field.FieldType == typeof(Texture) || field.FieldType == typeof(AudioClip))
			{
				UnityEngine.Object named = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				named.name = field.Name;
				field.SetValue(behaviour, named);
			}
		}
	}
}
