// The start: stands in for the host part of the Unity player on the device. It builds the scene of the
// start named on the command line, runs frames through the engine stand-in's PlayerLoop, turns
// `tap X Y` into touches, `back` into Android's back key and `type TEXT` into the on-screen keyboard,
// runs more with `frames N` (as fast as the machine runs them) or `wait S` (S seconds of frames at a
// device's pace, 30 a second of real time: the game times some things by the device's clock), and
// prints what the screen shows on `dump` and at the end of the run.
//
//   UnityPlayer START [FRAMES] [--data DIR] [COMMAND ...]
//   commands: tap X Y | drag X1 Y1 X2 Y2 | pinch X Y SCALE | back | type TEXT | frames N | wait S | dump
//
// The commands come from the arguments, then from standard input (one a line) when it is redirected.
// Tap coordinates are screen pixels with the origin at the bottom left, as Unity's touches have them;
// the dump gives each object's origin in them (@(x, y)) through the camera that draws its layer, and each
// Neuron element's tag (#N); it ends with the line "-- end of screen --".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Neuron;
using StarChef;
using UnityEngine;
using UnityEngine.LowLevel;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program
{
	const int kDefaultFrames = 30;
	const float kIntroSeconds = 10f;

	static int Main(string[] args)
	{
		List<string> words = new List<string>(args);
		if (words.Count == 0)
		{
			Console.Error.WriteLine("usage: UnityPlayer START [FRAMES] [--data DIR] [tap X Y | drag X1 Y1 X2 Y2 | pinch X Y SCALE | back | type TEXT | frames N | wait S | dump]...   starts: " + string.Join(", ", kStarts));
			return 2;
		}
		string start = words[0];
		words.RemoveAt(0);
		int frames = kDefaultFrames;
		if (words.Count > 0 && int.TryParse(words[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int n))
		{
			frames = n;
			words.RemoveAt(0);
		}
		string data = PlayerLoop.DataFolder;
		int at = words.IndexOf("--data");
		if (at >= 0 && at + 1 < words.Count)
		{
			data = words[at + 1];
			words.RemoveRange(at, 2);
		}

		PlayerLoop.Reset(data);
		if (!BuildScene(start))
		{
			Console.Error.WriteLine("unknown start '" + start + "'; starts: " + string.Join(", ", kStarts));
			return 2;
		}
		Console.WriteLine("start '" + start + "', data in " + data);
		PlayerLoop.RunFrames(frames);

		if (!RunCommands(string.Join(" ", words)))
		{
			return 2;
		}
		if (Console.IsInputRedirected)
		{
			string line;
			while (!PlayerLoop.QuitRequested && (line = Console.In.ReadLine()) != null)
			{
				if (!RunCommands(line))
				{
					return 2;
				}
			}
		}
		Console.Write(Dump());
		return 0;
	}


	static readonly string[] kStarts = { "empty", "neuron", "game" };

	/// <summary>Builds the scene that the player loads for a start. A new start is one more case here.</summary>
	public static bool BuildScene(string inStart)
	{
		switch (inStart)
		{
			case "empty":
				Console.WriteLine("the empty start: no scene to load yet, the scene stays empty");
				return true;
			case "neuron":
				// Neuron's own start: the camera and the SceneLoader, which shows the NeuronTest screen.
				Type loader = Type.GetType("SceneLoader, Game");
				MainCamera();
				new GameObject("SceneLoader").AddComponent(loader ?? throw new InvalidOperationException("SceneLoader is not in the build yet"));
				return true;
			case "game":
				// The game's start: the camera, the AnimationHolder with the views (the schemas in
				// assets/schemas_u) as its prefabs, and the Initializer, which after its permission check
				// enables the (inactive) game object with SCStarChefDelegate, the game's delegate.
				// The main camera renders the Default layer, map and UI alike: the delegate's object,
				// which holds the screens, rides on it, so the UI stays on the screen while the camera
				// pans; the main scene moves its tile map out to the object tagged "TileMap".
				GameObject camera = MainCamera();
				new GameObject("TileMap").tag = "TileMap";
				GameObject assets = new GameObject("Assets");
				assets.SetActive(false);
				GameObject holder = new GameObject("AnimationHolder");
				holder.SetActive(false);
				SCUnityAnimationController views = holder.AddComponent<SCUnityAnimationController>();
				string schemas = Path.Combine(Application.streamingAssetsPath, "assets/schemas_u");
				foreach (string file in Directory.GetFiles(schemas, "*.json", SearchOption.AllDirectories))
				{
					string name = Path.ChangeExtension(Path.GetRelativePath(schemas, file), null).Replace('\\', '/');
					GameObject view = new GameObject(name);
					CRenderScene scene = view.AddComponent<CRenderScene>();
					scene.LoadSchema(name);
					UnityEngine.Object.DestroyImmediate(scene);
					// The prefab is the view's pivot with the view's element as its first child.
					GameObject prefab = view.GetComponent<CRenderElement>().GetPivotGameObject();
					prefab.transform.SetParent(assets.transform);
					(name.Contains("main_ui/") ? views.m_SchemaiPadUIPrefabList : views.m_SchemaPrefabList).Add(prefab);
					(name.Contains("main_ui/") ? views.m_SchemaiPadUIPrefabNames : views.m_SchemaPrefabNames).Add(name);
				}
				// The first-play intro animation and the dialogs' animations, animators (their art and
				// clips are not here: blank elements), one a line. The intro's animator plays one blank
				// state of kIntroSeconds, its clip ending with the event that ends the intro
				// (CRenderElement.AnimationDidEnd, which stops the element's CAnimatorHelper).
				foreach (string intro in new[] {
					"ui_iphone5/ftue_anim", "ui_iphone/ftue_anim", "ui/ftue_anim",
					"ui/sparkle_anim",
					"ui/booster_magic_anim",
					"ui/booster_active_anim",
					"ui/attribute_collection_anim",
					"ui/star_glow_anim",
					"ui/level_display_anim",
					"terrain/ribbon_blast_anim",
					"terrain/blast_anim",
					"ui/star_blast_anim",
					"ui/mystery_gift_unwrap_anim",
					"ui/mystery_revolve_anim",
					"ui/magic_particle_anim",
					"ui/in_app_empty_wallet_anim",
					"ui/in_app_empty_wallet_housefly_anim",
					"appliances/delivery_2x2_anim",
					"terrain/construction_hammer_anim",
					"terrain/construction_complete_anim",
					"terrain/construction_fence_fade_anim",
					"terrain/inauguration_balloon_anim",
					"terrain/inauguration_balloon_fly_anim",
					"ui/tutorial_dialog_anim",
					"ui/done_bounce_anim",
					"ui/star_pop_anim",
					"ui/add_supply_lid_toss_anim",
					"ui/add_supply_lid_open_anim",
					"ui/wine_barrel_anim",
					"ui/recipe_anim",
					"ui/music_note_anim",
					"ui/like_bounce_anim",
					"ui/like_anim",
					"ui/particle_burst_anim",
					"ui/tutorial_arrow_anim",
					"backyard/small_crop_complete",
					"backyard/crop_collection_anim",
					"terrain/telephone_on_anim",
					"terrain/telephone_off_anim",
					"fortuneguy/m_fortuneguy_idle_01",
					"fortuneguy/m_fortuneguy_idle_02",
					"fortuneguy/m_fortuneguy_wear_hat_01",
					"fortuneguy/m_fortuneguy_wear_hat_02",
					"fortuneguy/m_fortuneguy_shuffle",
					"fortuneguy/m_fortuneguy_wait",
					"fortuneguy/m_fortuneguy_hat",
					"fortuneguy/m_fortuneguy_reveal_01",
					"fortuneguy/m_fortuneguy_reveal_02",
					"ui/daily_calendar_date_lock_anim",
					"ui/daily_calendar_date_block_flipping_anim",
					"ui/daily_calendar_lock_open_anim",
					"ui/charity_curve_loader_anim",
					"ui/charity_contribution_begin_anim",
					"ui/charity_contribution_start_anim",
					"ui/charity_contribution_stop_anim",
					"ui/charity_contribution_wait_anim",
					"ui/charity_contribution_loop_anim",
					"ui/charity_contribution_end_anim",
					"ui/daily_calendar_mystery_box_open_anim",
					"terrain/party_reward_particals",
					"terrain/ballon_fly_anim",
					"terrain/ballon_idol_anim",
				})
				{
					GameObject blank = new GameObject(intro);
					blank.transform.SetParent(assets.transform);
					blank.AddComponent<CRenderElement>();
					Animator animator = blank.AddComponent<Animator>();
					if (intro.EndsWith("/ftue_anim"))
					{
						AnimationClip clip = new AnimationClip { name = "ftue_anim", length = kIntroSeconds };
						clip.AddEvent(new AnimationEvent { functionName = "AnimationDidEnd", time = kIntroSeconds });
						animator.runtimeAnimatorController = new RuntimeAnimatorController { name = "ftue_anim", animationClips = new[] { clip } };
						blank.AddComponent<CAnimatorHelper>();
					}
					else
					{
						// A dialog's animation: one blank state that plays half a second and ends as the
						// clips end, with the element's AnimationDidEnd.
						AnimationClip clip = new AnimationClip { name = Path.GetFileName(intro), length = 0.5f };
						clip.AddEvent(new AnimationEvent { functionName = "AnimationDidEnd", time = 0.5f });
						animator.runtimeAnimatorController = new RuntimeAnimatorController { name = Path.GetFileName(intro), animationClips = new[] { clip } };
					}
					if (intro == "ui/daily_calendar_lock_open_anim")
					{
						// The calendar's locks play over the calendar, which stops the map's animations: their
						// helper comes with the animation, as the ftue's, so the code's AlwaysPlay holds.
						blank.AddComponent<CAnimatorHelper>();
					}
					if (intro == "ui/tutorial_dialog_anim")
					{
						// The small tutorial dialogs' intro holds the mascot's icon (#3078) that they look up in it.
						CRenderElement icon = new GameObject("mascot_icon").AddComponent<CRenderElement>();
						icon.SetTag(3078);
						blank.GetComponent<CRenderElement>().ParGONeeded = false;
						blank.GetComponent<CRenderElement>().AddChild(icon, false);
					}
					views.m_PrefabList.Add(blank);
					views.m_PrefabNames.Add(intro);
				}
				// The blank render and control elements the holder clones for the game's objects.
				views.m_StoredRenderElement = new GameObject("CRenderElement").AddComponent<CRenderElement>().GetPivotGameObject();
				views.m_StoredRenderElement.transform.SetParent(assets.transform);
				views.m_StoredControlElement = new GameObject("CControlElement").AddComponent<CControlElement>().GetComponent<CRenderElement>().GetPivotGameObject();
				views.m_StoredControlElement.transform.SetParent(assets.transform);
				holder.SetActive(true);
				// The character prefab the delegate instantiates at start (its art is not here: blank).
				foreach (string character in new[] { "Prefab/SCUnityCharacter_iPh", "Prefab/SCUnityCharacter_iPad" })
				{
					GameObject blank = new GameObject("SCUnityCharacter");
					blank.transform.SetParent(assets.transform);
					PlayerLoop.AddResource(character, blank);
				}
				// The ground quad under the tile map (its art is not here: blank).
				GameObject quad = new GameObject("Quad");
				quad.transform.SetParent(assets.transform);
				PlayerLoop.AddResource("Prefab/Quad", quad);
				// The restaurant's music (its sound is not here: a blank clip) and the font the game
				// falls back to for any other (blank).
				PlayerLoop.AddResource("assets/music/main-street", new AudioClip { name = "main-street" });
				PlayerLoop.AddResource("game_fonts/Arial", new Font { name = "Arial" });
				GameObject game = new GameObject("StarChef");
				game.SetActive(false);
				game.transform.SetParent(camera.transform);
				game.AddComponent<SCStarChefDelegate>();
				new GameObject("Initializer").AddComponent<Initializer>().mEnableObjects = new GameObject[] { game };
				return true;
			default:
				return false;
		}
	}

	/// <summary>The camera every scene of the game has: "Main Camera", tagged MainCamera.</summary>
	static GameObject MainCamera()
	{
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		return go;
	}

	static bool RunCommands(string inLine)
	{
		string[] w = inLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < w.Length && !PlayerLoop.QuitRequested; i++)
		{
			if (w[i] == "dump")
			{
				Console.Write(Dump());
			}
			else if (w[i] == "frames" && i + 1 < w.Length && int.TryParse(w[i + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int count))
			{
				PlayerLoop.RunFrames(count);
				i++;
			}
			else if (w[i] == "wait" && Numbers(w, i, 1, out float[] seconds))
			{
				// S seconds of frames at a device's pace: each frame takes at least its game time
				// (1/30 s) of real time, which the game's clock (the machine's) reads.
				int paced = (int)Math.Round(seconds[0] / PlayerLoop.FrameDeltaTime);
				for (int f = 0; f < paced && !PlayerLoop.QuitRequested; f++)
				{
					long started = System.Diagnostics.Stopwatch.GetTimestamp();
					PlayerLoop.RunFrame();
					TimeSpan left = TimeSpan.FromSeconds(PlayerLoop.FrameDeltaTime) - System.Diagnostics.Stopwatch.GetElapsedTime(started);
					if (left > TimeSpan.Zero)
					{
						Thread.Sleep(left);
					}
				}
				i++;
			}
			else if (w[i] == "tap" && i + 2 < w.Length
				&& float.TryParse(w[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
				&& float.TryParse(w[i + 2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
			{
				// The touch begins in one frame and ends in the next.
				PlayerLoop.Tap(x, y);
				PlayerLoop.RunFrames(2);
				i += 2;
			}
			else if (w[i] == "drag" && Numbers(w, i, 4, out float[] d))
			{
				// Began, a move a frame, ended.
				PlayerLoop.Drag(d[0], d[1], d[2], d[3], kGestureSteps);
				PlayerLoop.RunFrames(kGestureSteps + 2);
				i += 4;
			}
			else if (w[i] == "pinch" && Numbers(w, i, 3, out float[] p))
			{
				// Two touches begin, spread by the factor a move a frame, and end.
				PlayerLoop.Pinch(p[0], p[1], p[2], kGestureSteps);
				PlayerLoop.RunFrames(kGestureSteps + 2);
				i += 3;
			}
			else if (w[i] == "type")
			{
				// The rest of the line (nothing: an empty text), typed into the on-screen keyboard of
				// the text field that has the focus, then Done.
				if (!PlayerLoop.Type(string.Join(" ", w, i + 1, w.Length - i - 1)))
				{
					Console.Error.WriteLine("type: no text field has the focus");
				}
				PlayerLoop.RunFrames(1);
				i = w.Length;
			}
			else if (w[i] == "back")
			{
				// Android's back key, which Unity reports as Escape, in the next frame.
				PlayerLoop.PressKey(KeyCode.Escape);
				PlayerLoop.RunFrames(1);
			}
			else
			{
				Console.Error.WriteLine("unknown command at '" + w[i] + "': tap X Y | drag X1 Y1 X2 Y2 | pinch X Y SCALE | back | type TEXT | frames N | wait S | dump");
				return false;
			}
		}
		return true;
	}

	const int kGestureSteps = 10;

	/// <summary>The inCount numbers after word inAt.</summary>
	static bool Numbers(string[] w, int inAt, int inCount, out float[] outNumbers)
	{
		outNumbers = new float[inCount];
		for (int k = 0; k < inCount; k++)
		{
			if (inAt + 1 + k >= w.Length || !float.TryParse(w[inAt + 1 + k], NumberStyles.Float, CultureInfo.InvariantCulture, out outNumbers[k]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>What the screen shows: each active GameObject of the tree with its components and any text or sprite it shows.</summary>
	public static string Dump()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat(CultureInfo.InvariantCulture, "-- screen at frame {0} ({1:F2} s) --\n", Time.frameCount, Time.time);
		int shown = 0;
		foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
		{
			shown += DumpObject(root, 0, sb);
		}
		if (shown == 0)
		{
			sb.Append("(the scene is empty)\n");
		}
		sb.Append("-- end of screen --\n");
		return sb.ToString();
	}

	static int DumpObject(GameObject go, int depth, StringBuilder sb)
	{
		if (!go.activeInHierarchy)
		{
			return 0;
		}
		sb.Append(new string(' ', depth * 2)).Append(go.name);
		// A Neuron element's tag, the number its code looks it up by.
		CRenderElement element = go.GetComponent<CRenderElement>();
		if (element != null && element.GetTag() != 0)
		{
			sb.Append(" #").Append(element.GetTag());
		}
		if (go.tag != "Untagged")
		{
			sb.Append(" [").Append(go.tag).Append(']');
		}
		Camera cam = RenderingCamera(go.layer);
		if (cam != null)
		{
			// Where its origin is on the screen, through the camera that draws its layer, in the
			// coordinates `tap` takes.
			Vector3 p = cam.WorldToScreenPoint(go.transform.position);
			sb.AppendFormat(CultureInfo.InvariantCulture, " @({0:F0}, {1:F0})", p.x, p.y);
		}
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform)
			{
				continue;
			}
			sb.Append("  ").Append(c.GetType().Name);
			if (c is Behaviour b && !b.enabled)
			{
				sb.Append("(disabled)");
			}
			string shows = Shows(c);
			if (shows != null)
			{
				sb.Append(' ').Append(shows);
			}
		}
		sb.Append('\n');
		int count = 1;
		for (int i = 0; i < go.transform.childCount; i++)
		{
			count += DumpObject(go.transform.GetChild(i).gameObject, depth + 1, sb);
		}
		return count;
	}

	/// <summary>The camera that draws a layer on the screen: of the enabled cameras whose culling mask holds it, the one drawn last.</summary>
	static Camera RenderingCamera(int inLayer)
	{
		Camera found = null;
		foreach (Camera c in Camera.allCameras)
		{
			if ((c.cullingMask & (1 << inLayer)) != 0 && (found == null || c.depth >= found.depth))
			{
				found = c;
			}
		}
		return found;
	}

	static string Shows(Component c)
	{
		switch (c)
		{
			case Text t:
				return "\"" + t.text.Replace("\n", "\\n") + "\"";
			case COnOffControl o:
				return o.GetState() ? "on" : "off";
			case AudioSource a when a.isPlaying:
				return "playing " + a.clip.name;
			case Image i when i.sprite != null:
				return "sprite=" + i.sprite.name;
			case SpriteRenderer s when s.sprite != null:
				return "sprite=" + s.sprite.name;
			case Renderer r when r.sharedMaterial != null && r.sharedMaterial.mainTexture != null:
				return "texture=" + r.sharedMaterial.mainTexture.name;
		}
		return null;
	}
}
