// Stand-in for the Unity engine (UnityEngine), not Unity itself: the frame loop, messages, time,
// input, levels and plain settings. Host is the stand-in's own part: what Unity's player does,
// offered to a host (the example, the tests) that builds its scenes in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string levelToLoad;
		internal static bool inFrame;
		internal static int frameCount;

		/// <summary>Registers the code that builds the level of that name for Application.LoadLevel.</summary>
		public static void RegisterScene(string levelName, Action build) => scenes[levelName] = build;

		/// <summary>Clears objects, time, input, levels, settings and PlayerPrefs.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Object.DestroyImmediate(go);
			behaviours.Clear(); coroutines.Clear(); toDestroy.Clear(); scenes.Clear();
			Physics.touching.Clear();
			levelToLoad = null; inFrame = false; frameCount = 0;
			Time.now = 0; Time.deltaTime = 0;
			Input.Reset(); PlayerPrefs.values.Clear();
			Application.loadedLevelName = "";
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			Screen.width = 1024; Screen.height = 768; Screen.fullScreen = false;
			SystemInfo.supportsImageEffects = SystemInfo.supportsRenderTextures = true;
			RenderTexture.Reset(); Shader.Reset();
			Random.rng = new System.Random(1);
		}

		/// <summary>Runs frames of the given length for the given time.</summary>
		public static void Run(float seconds, float frameTime = 1f / 60)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame(frameTime);
		}

		/// <summary>Runs one frame in Unity's order.</summary>
		public static void Frame(float frameTime)
		{
			inFrame = true;
			frameCount++;
			Time.now += frameTime;
			Time.deltaTime = frameTime;
			Input.NextFrame();
			WakePending();
			foreach (MonoBehaviour mb in Live())
				if (mb.awoken && !mb.started) { mb.started = true; Call(mb, "Start", null); }
			// FixedUpdate runs exactly once per frame here, with Time.deltaTime at the frame's
			// length, while Unity runs it zero or more times per frame at its fixed time step.
			Broadcast("FixedUpdate");
			Physics.Step(frameTime);
			Input.UpdateMouseOver();
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); }
				else if (c.Ready) c.Step();
			}
			Broadcast("LateUpdate");
			// No image is drawn here: each enabled camera only sends OnPreCull and OnRenderImage
			// with a blank temporary texture, where Unity renders the scene into that source
			// first.
			foreach (Camera cam in objects.ToArray().SelectMany(go => go.components.OfType<Camera>()).ToArray())
			{
				if (!cam || !cam.enabled || !cam.gameObject.activeInHierarchy) continue;
				Send(cam.gameObject, "OnPreCull", null, true);
				RenderTexture source = RenderTexture.GetTemporary((int)cam.pixelWidth, (int)cam.pixelHeight);
				Send(cam.gameObject, "OnRenderImage", new object[] { source, cam.targetTexture }, true);
				RenderTexture.ReleaseTemporary(source);
			}
			foreach (Object o in toDestroy.ToArray()) Object.DestroyImmediate(o);
			toDestroy.Clear();
			inFrame = false;
			if (levelToLoad != null) LoadLevel();
		}

		static void LoadLevel()
		{
			string level = levelToLoad;
			levelToLoad = null;
			foreach (GameObject go in objects.ToArray()) Object.DestroyImmediate(go);
			coroutines.Clear();
			Physics.touching.Clear();
			Application.loadedLevelName = level;
			if (scenes.TryGetValue(level, out Action build)) build();
			inFrame = true;
			WakePending();
			foreach (GameObject go in objects.ToArray()) Send(go, "OnLevelWasLoaded", null);
			inFrame = false;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			behaviours.RemoveAll(mb => mb.destroyed);
			return behaviours.ToArray().Where(mb => mb && mb.enabled && mb.gameObject.activeInHierarchy);
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, message, null);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || !mb || !mb.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Call(mb, "Awake", null);
		}

		internal static void WakePending()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray()) Wake(mb);
		}

		/// <summary>Calls the method of that name on each script of the object; true if one had it.</summary>
		internal static bool Send(GameObject go, string message, object[] args, bool enabledOnly = false)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb && (!enabledOnly || mb.enabled)) received |= Call(mb, message, args);
			return received;
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		// A method that takes the values, else one with no parameter; one that returns
		// IEnumerator runs as a coroutine.
		internal static bool Call(MonoBehaviour mb, string message, object[] args)
		{
			Type type = mb.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo[] found))
				methods[(type, message)] = found = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(m => m.Name == message).ToArray();
			MethodInfo method = args == null ? null : found.FirstOrDefault(m => Fits(m.GetParameters(), args));
			if (method == null) { method = found.FirstOrDefault(m => m.GetParameters().Length == 0); args = null; }
			if (method == null) return false;
			object result;
			try { result = method.Invoke(mb, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine) mb.StartCoroutine(routine);
			return true;
		}

		static bool Fits(ParameterInfo[] ps, object[] args) =>
			ps.Length == args.Length && ps.Select((p, i) => args[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok);
	}

	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0, F = 102, RightControl = 305, LeftControl = 306,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
		JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
		JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17,
		JoystickButton18, JoystickButton19
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), heldLastFrame = new HashSet<string>(), heldThisFrame = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>Host: holds or releases a button (Jump, Pop, Fire1, Fire2).</summary>
		public static void SetButton(string buttonName, bool down) { if (down) held.Add(buttonName); else held.Remove(buttonName); }
		/// <summary>Host: holds or releases a key.</summary>
		public static void SetKey(KeyCode key, bool down) => SetButton("key:" + key, down);
		/// <summary>Host: sets an axis (Horizontal, Vertical).</summary>
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		/// <summary>Stand-in: the pointer, as a point in world x and y (no screen projection here).</summary>
		public static Vector3 mousePosition { get; set; } = new Vector3(float.NaN, float.NaN, 0);
		static Collider mouseOver;

		internal static void Reset() { held.Clear(); heldLastFrame.Clear(); heldThisFrame.Clear(); axes.Clear(); mousePosition = new Vector3(float.NaN, float.NaN, 0); mouseOver = null; }

		// Sends OnMouseExit and OnMouseEnter when the nearest collider under the pointer changes.
		internal static void UpdateMouseOver()
		{
			// The pointer is tested against each live collider's x and y bounds and the one with
			// the smallest min z wins, where Unity casts a ray from the camera.
			Collider over = null;
			float nearest = float.MaxValue;
			foreach (GameObject go in Host.objects.ToArray())
				foreach (Collider c in go.components.OfType<Collider>())
				{
					if (!c.Live) continue;
					c.Bounds(out Vector3 min, out Vector3 max);
					if (mousePosition.x >= min.x && mousePosition.x <= max.x && mousePosition.y >= min.y && mousePosition.y <= max.y && min.z < nearest) { over = c; nearest = min.z; }
				}
			if (over == mouseOver) return;
			if (mouseOver) Host.Send(mouseOver.gameObject, "OnMouseExit", null);
			mouseOver = over;
			if (over) Host.Send(over.gameObject, "OnMouseEnter", null);
		}
		internal static void NextFrame()
		{
			heldLastFrame.Clear(); heldLastFrame.UnionWith(heldThisFrame);
			heldThisFrame.Clear(); heldThisFrame.UnionWith(held);
		}

		public static bool GetButton(string buttonName) => heldThisFrame.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && !heldLastFrame.Contains(buttonName);
		public static bool GetButtonUp(string buttonName) => !GetButton(buttonName) && heldLastFrame.Contains(buttonName);
		public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetKey(KeyCode key) => GetButton("key:" + key);
		public static bool GetKeyDown(KeyCode key) => GetButtonDown("key:" + key);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) => Host.levelToLoad = name;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are cleared by Host.Reset, while Unity keeps PlayerPrefs
		/// on disk between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Gizmos
	{
		public static void DrawIcon(Vector3 center, string name) { }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;
		/// <summary>
		/// preferredRefreshRate is ignored here; Unity uses it as the refresh rate in full screen.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
	}
}
