// Stand-in for the Unity engine: UnityEngine.LowLevel.PlayerLoop. Here it is the engine's frame loop
// that a host (stubs/UnityPlayer, or a test) drives: it keeps the scene's GameObjects, calls the
// MonoBehaviour messages by name, steps coroutines, invokes and animators, processes Destroy, and feeds
// touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.LowLevel
{
	/// <summary>
	/// Unity's own PlayerLoop only reads and replaces the engine's list of update systems
	/// (GetDefaultPlayerLoop, GetCurrentPlayerLoop, SetPlayerLoop). This stub has none of that: it
	/// is the frame loop itself, and a host has to drive it by calling RunFrame or RunFrames.
	/// </summary>
	public static class PlayerLoop
	{
		sealed class InvokeEntry
		{
			public MonoBehaviour mOwner;
			public string mMethod;
			public float mTime;
			public float mRepeat;
		}

		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		static readonly List<Animator> sAnimators = new List<Animator>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Queue<Touch[]> sTouchFrames = new Queue<Touch[]>();
		static readonly Queue<KeyCode> sKeyFrames = new Queue<KeyCode>();
		static readonly Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();
		static GameObject sConstructingOwner;
		internal static readonly Dictionary<string, Object> sResources = new Dictionary<string, Object>();

		/// <summary>Game time one frame takes (Time.deltaTime at timeScale 1).</summary>
		public static float FrameDeltaTime { get; set; } = 1f / 30f;

		/// <summary>Exceptions thrown by the game's messages, coroutines and invokes (Unity logs and goes on).</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>Folder of the run's data: PlayerPrefs file and Application.persistentDataPath.</summary>
		public static string DataFolder { get; private set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "UnityPlayer-data");

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Destroys the whole scene and starts time anew, with its data in the folder given.</summary>
		public static void Reset(string inDataFolder)
		{
			foreach (GameObject go in sObjects.ToArray())
			{
				if (go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			sObjects.Clear();
			sBehaviours.Clear();
			sAnimators.Clear();
			sCoroutines.Clear();
			sInvokes.Clear();
			sDestroys.Clear();
			sTouchFrames.Clear();
			sKeyFrames.Clear();
			Errors.Clear();
			QuitRequested = false;
			DataFolder = inDataFolder;
			System.IO.Directory.CreateDirectory(inDataFolder);
			Time.Reset();
			Input.SetTouches(new Touch[0]);
			PlayerPrefs.Load();
		}

		public static void RunFrames(int inCount)
		{
			for (int i = 0; i < inCount && !QuitRequested; i++)
			{
				RunFrame();
			}
		}

		/// <summary>One frame: touches, Start, Update, invokes, coroutines, animators, LateUpdate, end of frame, Destroy.</summary>
		public static void RunFrame()
		{
			// Every frame advances game time by the fixed FrameDeltaTime, however much real time
			// passed, unlike Unity, where deltaTime follows the measured length of the frame.
			Time.NextFrame(FrameDeltaTime);
			Input.SetTouches(sTouchFrames.Count > 0 ? sTouchFrames.Dequeue() : new Touch[0]);
			Input.SetKeyDown(sKeyFrames.Count > 0 ? sKeyFrames.Dequeue() : KeyCode.None);
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
			{
				if (!mb.mStarted && mb.mAwoken && mb.isActiveAndEnabled)
				{
					CallStart(mb);
				}
			}
			// This stub has no FixedUpdate step, so FixedUpdate methods are never called, unlike
			// Unity, which calls them on the physics time step.
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
			{
				if (mb.mStarted && mb.isActiveAndEnabled)
				{
					Call(mb, "Update");
				}
			}
			foreach (InvokeEntry e in sInvokes.ToArray())
			{
				if (e.mTime <= Time.time && sInvokes.Contains(e) && !e.mOwner.mDestroyed)
				{
					if (e.mRepeat > 0f)
					{
						e.mTime += e.mRepeat;
					}
					else
					{
						sInvokes.Remove(e);
					}
					Call(e.mOwner, e.mMethod);
				}
			}
			StepCoroutines(false);
			sAnimators.RemoveAll(a => a.mDestroyed);
			foreach (Animator a in sAnimators.ToArray())
			{
				if (a.isActiveAndEnabled)
				{
					a.Update(Time.deltaTime);
				}
			}
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
			{
				if (mb.mStarted && mb.isActiveAndEnabled)
				{
					Call(mb, "LateUpdate");
					// OnGUI is called once a frame here, right after each behaviour's LateUpdate,
					// unlike Unity, which may call it several times a frame, once for each GUI
					// event.
					Call(mb, "OnGUI");
				}
			}
			StepCoroutines(true);
			foreach (KeyValuePair<Object, float> d in sDestroys.ToArray())
			{
				if (d.Value <= Time.time)
				{
					sDestroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
		}

		/// <summary>A tap at screen point (x, y) (pixels, origin bottom left): touch begins next frame, ends the one after.</summary>
		public static void Tap(float x, float y)
		{
			Vector2 p = new Vector2(x, y);
			QueueTouches(new Touch { fingerId = 0, position = p, phase = TouchPhase.Began, tapCount = 1 });
			QueueTouches(new Touch { fingerId = 0, position = p, phase = TouchPhase.Ended, tapCount = 1, deltaTime = FrameDeltaTime });
		}

		/// <summary>A drag from (x1, y1) to (x2, y2): the touch begins, moves there in even steps, one a frame, and ends.</summary>
		public static void Drag(float x1, float y1, float x2, float y2, int inSteps)
		{
			Vector2 from = new Vector2(x1, y1);
			Vector2 step = (new Vector2(x2, y2) - from) / inSteps;
			QueueTouches(new Touch { fingerId = 0, position = from, phase = TouchPhase.Began, tapCount = 1 });
			for (int i = 1; i <= inSteps; i++)
			{
				QueueTouches(new Touch { fingerId = 0, position = from + step * i, deltaPosition = step, phase = TouchPhase.Moved, tapCount = 1, deltaTime = FrameDeltaTime });
			}
			QueueTouches(new Touch { fingerId = 0, position = from + step * inSteps, phase = TouchPhase.Ended, tapCount = 1, deltaTime = FrameDeltaTime });
		}

		/// <summary>A pinch about (x, y): two touches begin 100 px apart across it, spread to 100 * inScale px in even steps, one a frame, and end.</summary>
		public static void Pinch(float x, float y, float inScale, int inSteps)
		{
			Vector2 center = new Vector2(x, y);
			for (int i = 0; i <= inSteps + 1; i++)
			{
				TouchPhase phase = i == 0 ? TouchPhase.Began : i > inSteps ? TouchPhase.Ended : TouchPhase.Moved;
				Vector2 half = new Vector2(50f * (1f + (inScale - 1f) * Math.Min(i, inSteps) / inSteps), 0f);
				Vector2 delta = phase == TouchPhase.Moved ? new Vector2(50f * (inScale - 1f) / inSteps, 0f) : Vector2.zero;
				QueueTouches(new Touch { fingerId = 0, position = center - half, deltaPosition = -delta, phase = phase, tapCount = 1, deltaTime = FrameDeltaTime },
				             new Touch { fingerId = 1, position = center + half, deltaPosition = delta, phase = phase, tapCount = 1, deltaTime = FrameDeltaTime });
			}
		}

		/// <summary>The touches of one coming frame.</summary>
		public static void QueueTouches(params Touch[] inTouches) { sTouchFrames.Enqueue(inTouches); }

		/// <summary>A key that goes down in a coming frame (Android's back key is Escape), one a frame.</summary>
		public static void PressKey(KeyCode inKey) { sKeyFrames.Enqueue(inKey); }

		/// <summary>Types the text into the on-screen keyboard that is open and presses its Done; false when none is.</summary>
		public static bool Type(string inText)
		{
			TouchScreenKeyboard keyboard = TouchScreenKeyboard.sOpen;
			if (keyboard == null || !keyboard.active || keyboard.done)
			{
				return false;
			}
			keyboard.text = inText;
			keyboard.done = true;
			return true;
		}

		/// <summary>Sends a message to every active behaviour, as the engine sends the application's events.</summary>
		internal static void SendToAll(string inMessage, params object[] inArgs)
		{
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
			{
				if (mb.isActiveAndEnabled)
				{
					Call(mb, inMessage, inArgs);
				}
			}
		}

		/// <summary>Puts an asset where Resources.Load(inPath) finds it.</summary>
		public static void AddResource(string inPath, Object inAsset) { sResources[inPath] = inAsset; }

		internal static IEnumerable<GameObject> AllGameObjects() { return sObjects.ToArray(); }

		internal static void Register(GameObject go) { sObjects.Add(go); }

		internal static Component Construct(Type type, GameObject owner)
		{
			GameObject saved = sConstructingOwner;
			sConstructingOwner = owner;
			try
			{
				Component c = (Component)Activator.CreateInstance(type, true);
				c.mGameObject = owner;
				return c;
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
			finally
			{
				sConstructingOwner = saved;
			}
		}

		internal static GameObject TakeConstructingOwner()
		{
			GameObject go = sConstructingOwner;
			sConstructingOwner = null;
			return go;
		}

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				sBehaviours.Add(mb);
				if (c.gameObject.activeInHierarchy)
				{
					Wake(mb);
				}
			}
			else if (c is Animator a)
			{
				sAnimators.Add(a);
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.mAwoken)
			{
				mb.mAwoken = true;
				Call(mb, "Awake");
			}
			if (mb.mEnabled && !mb.mOnEnableCalled && !mb.mDestroyed && mb.gameObject.activeInHierarchy)
			{
				mb.mOnEnableCalled = true;
				Call(mb, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (mb.mOnEnableCalled)
			{
				mb.mOnEnableCalled = false;
				Call(mb, "OnDisable");
			}
		}

		internal static void ActiveChanged(GameObject go, bool inActive)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.mDestroyed)
				{
					if (inActive)
					{
						Wake(mb);
					}
					else
					{
						Sleep(mb);
						StopCoroutines(mb, r => true);
					}
				}
			}
			foreach (Transform child in go.transform.mChildren.ToArray())
			{
				if (child.gameObject.mActiveSelf && go.activeInHierarchy == inActive)
				{
					ActiveChanged(child.gameObject, inActive);
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour mb && mb.mAwoken && mb.gameObject.activeInHierarchy)
			{
				if (mb.mEnabled)
				{
					Wake(mb);
				}
				else
				{
					Sleep(mb);
				}
			}
		}

		static void CallStart(MonoBehaviour mb)
		{
			mb.mStarted = true;
			if (Call(mb, "Start") is IEnumerator routine)
			{
				StartCoroutine(mb, routine, "Start");
			}
		}

		/// <summary>Calls a method by name (private ones too) as Unity sends a message; logs what it throws.</summary>
		internal static object Call(object target, string inMethod, params object[] inArgs)
		{
			inArgs = inArgs ?? new object[0];
			MethodInfo m = FindMethod(target.GetType(), inMethod, inArgs.Length);
			if (m == null && inArgs.Length > 0)
			{
				m = FindMethod(target.GetType(), inMethod, 0);
				inArgs = new object[0];
			}
			if (m == null)
			{
				return null;
			}
			try
			{
				return m.Invoke(target, inArgs);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		static MethodInfo FindMethod(Type type, string inName, int inArgCount)
		{
			if (sMethods.TryGetValue((type, inName, inArgCount), out MethodInfo found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name == inName && m.GetParameters().Length == inArgCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
			}
			sMethods[(type, inName, inArgCount)] = found;
			return found;
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.LogException(e);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string inMethodName)
		{
			if (routine == null)
			{
				return null;
			}
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { mOwner = owner, mRoutine = routine, mMethodName = inMethodName };
			c.mStack.Push(routine);
			sCoroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in sCoroutines.ToArray())
			{
				if (ReferenceEquals(c.mOwner, owner) && match(c))
				{
					c.mDone = true;
					sCoroutines.Remove(c);
				}
			}
		}

		static void StepCoroutines(bool inEndOfFrame)
		{
			foreach (Coroutine c in sCoroutines.ToArray())
			{
				if (!c.mDone && Ready(c, inEndOfFrame))
				{
					Advance(c);
				}
			}
		}

		static bool Ready(Coroutine c, bool inEndOfFrame)
		{
			object w = c.mWait;
			if (w is WaitForEndOfFrame)
			{
				return inEndOfFrame;
			}
			if (inEndOfFrame || c.mWaitFrame >= Time.frameCount)
			{
				return false;
			}
			if (w is WaitForSeconds)
			{
				return Time.time >= c.mResumeTime;
			}
			if (w is Coroutine other)
			{
				return other.mDone;
			}
			return true;
		}

		// Runs the coroutine up to its next yield; a yielded IEnumerator runs nested, as in Unity.
		static void Advance(Coroutine c)
		{
			while (!c.mDone)
			{
				IEnumerator top = c.mStack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					more = false;
					c.mStack.Clear();
				}
				if (!more)
				{
					if (c.mStack.Count > 0)
					{
						c.mStack.Pop();
					}
					if (c.mStack.Count == 0)
					{
						c.mDone = true;
						sCoroutines.Remove(c);
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					c.mStack.Push(nested);
					continue;
				}
				c.mWait = current;
				c.mWaitFrame = Time.frameCount;
				if (current is WaitForSeconds wait)
				{
					c.mResumeTime = Time.time + wait.m_Seconds;
				}
				return;
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string inMethod, float inTime, float inRepeat)
		{
			sInvokes.Add(new InvokeEntry { mOwner = owner, mMethod = inMethod, mTime = Time.time + inTime, mRepeat = inRepeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string inMethod)
		{
			sInvokes.RemoveAll(e => ReferenceEquals(e.mOwner, owner) && (inMethod == null || e.mMethod == inMethod));
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			sDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.mDestroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy)
				{
					go.mActiveSelf = false;
					ActiveChanged(go, false);
					go.mActiveSelf = true;
				}
				DestroyTree(go);
				go.transform.mParent?.mChildren.Remove(go.transform);
				go.transform.mParent = null;
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			}
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject?.mComponents.Remove(c);
			}
			else
			{
				obj.mDestroyed = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				if (!(c is Transform))
				{
					DestroyComponent(c);
				}
			}
			foreach (Transform child in go.transform.mChildren.ToArray())
			{
				DestroyTree(child.gameObject);
			}
			go.transform.mDestroyed = true;
			go.mDestroyed = true;
			sObjects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				Sleep(mb);
				StopCoroutines(mb, r => true);
				CancelInvoke(mb, null);
				if (mb.mAwoken)
				{
					Call(mb, "OnDestroy");
				}
				sBehaviours.Remove(mb);
			}
			if (c is Animator a)
			{
				sAnimators.Remove(a);
			}
			c.mDestroyed = true;
		}
	}
}
