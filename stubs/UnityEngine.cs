// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): one process,
// one thread, a simulated clock whose frames the host runs with PlayerLoop.Run, and a screen that prints.
using System.Collections;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Destroy does nothing in this stub, so the object stays usable afterwards; Unity destroys
		/// it once the current frame's update is over.
		/// </summary>
		public static void Destroy(Object obj) { }

		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>
		/// In this stub the bool test is false only for a null reference; in Unity an object that
		/// has been destroyed also tests false.
		/// </summary>
		public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null);
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; }

		// The inspector sets the values a scene would give, before Awake.
		public T AddComponent<T>(Action<T> inspector = null) where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			inspector?.Invoke(component);
			PlayerLoop.Message(component, "Awake");
			PlayerLoop.Message(component, "OnEnable");
			if (component is MonoBehaviour behaviour) PlayerLoop.starts.Add(behaviour);
			return component;
		}

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public void SetActive(bool value) => Debug.Log("[screen] " + name + (value ? " shown" : " hidden"));
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var component in gameObject.GetComponents<Component>())
			{
				var method = PlayerLoop.Find(component, methodName);
				if (method == null) continue;
				received = true;
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// This stub runs one coroutine step per frame whatever the step yielded, so a yielded wait
		/// such as WaitForSeconds does not delay the next step as it does in Unity.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (PlayerLoop.Safe(routine.MoveNext)) PlayerLoop.coroutines.Add(routine);
		}

		public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((Time.time + time, this, methodName));

		public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName);

		public static void print(object message) => Debug.Log(message);
	}

	// The host's side: frames of 0.1 s; each runs pending Starts, posted answers, due Invokes, then a coroutine step.
	public static class PlayerLoop
	{
		internal static int frame;
		internal static List<MonoBehaviour> starts = new List<MonoBehaviour>();
		internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();
		static List<Action> posted = new List<Action>();

		// An answer that a real SDK gives later on the main thread: it runs on the next frame.
		public static void Post(Action answer) => posted.Add(answer);

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 10); i++)
			{
				frame++;
				foreach (var behaviour in Take(starts, _ => true)) Message(behaviour, "Start");
				foreach (var answer in Take(posted, _ => true)) Safe(() => { answer(); return true; });
				foreach (var invoke in Take(invokes, x => x.due <= Time.time)) Message(invoke.target, invoke.method);
				foreach (var routine in coroutines.ToList())
					if (!Safe(routine.MoveNext)) coroutines.Remove(routine);
			}
		}

		static List<T> Take<T>(List<T> list, Predicate<T> due)
		{
			var taken = list.FindAll(due);
			list.RemoveAll(due);
			return taken;
		}

		internal static MethodInfo Find(object target, string name) =>
			target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		internal static void Message(object target, string name)
		{
			var method = Find(target, name);
			if (method != null) Safe(() => { method.Invoke(target, null); return true; });
		}

		// As Unity does, an exception in a script is logged and the frame goes on.
		internal static bool Safe(Func<bool> step)
		{
			try { return step(); }
			catch (Exception e) { Debug.LogError(e is TargetInvocationException ? e.InnerException : e); return false; }
		}
	}

	public static class Time
	{
		public static float time => PlayerLoop.frame / 10f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Out.WriteLine(message);

		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		public static string file;  // host setting: where they are kept, as JSON; none: in memory
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (file != null && File.Exists(file))
					foreach (var p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
						values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.TryGetInt32(out int i) ? (object)i : p.Value.GetSingle();
				return values;
			}
		}

		static void Set(string key, object value)
		{
			if (value == null) Values.Remove(key); else Values[key] = value;
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteKey(string key) => Set(key, null);
		public static void SetString(string key, string value) => Set(key, value);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static string GetString(string key, string defaultValue = "") => Values.GetValueOrDefault(key) is string s ? s : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Values.GetValueOrDefault(key) is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Values.GetValueOrDefault(key) switch { float f => f, int i => i, _ => defaultValue };
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;  // host setting

		public static void OpenURL(string url) => Debug.Log("open url: " + url);

		/// <summary>
		/// This stub loads at once and returns nothing; Unity's LoadLevelAsync loads in the
		/// background and returns an operation to wait on.
		/// </summary>
		public static void LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public static class SystemInfo
	{
		// host settings
		public static string deviceUniqueIdentifier = "device-0001";
		public static string deviceModel = "Phone X1";
		public static string deviceName = "My phone";
	}

	public static class Screen
	{
		public static int width = 720, height = 1280;  // host settings
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public class WaitForEndOfFrame { }

	public struct Rect
	{
		/// <summary>
		/// This stub drops all four arguments, unlike Unity's Rect, which keeps them.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public struct Vector2
	{
		public Vector2(float x, float y) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		/// <summary>
		/// This stub ignores rect and pivot; Unity uses them to cut and place the sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public int width, height;
		byte[] pixels;  // RGB, black until written

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipmap = true)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		// A downloaded picture takes its size from the PNG header; other data gives Unity's 8x8 placeholder.
		internal static Texture2D From(byte[] data) =>
			data.Length > 24 && Encoding.ASCII.GetString(data, 1, 3) == "PNG" ? new Texture2D(BigEndian(data, 16), BigEndian(data, 20)) : new Texture2D(8, 8);

		static int BigEndian(byte[] data, int at) => data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];

		public void ReadPixels(Rect source, int destX, int destY) { }  // the screen stand-in has no picture

		/// <summary>
		/// Apply does nothing in this stub; Unity uploads the pixels to the graphics card.
		/// </summary>
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			var rows = new MemoryStream();
			using (var zlib = new ZLibStream(rows, CompressionLevel.Fastest, true))
				for (int y = 0; y < height; y++)
				{
					zlib.WriteByte(0);
					zlib.Write(pixels, y * width * 3, width * 3);
				}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", rows.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] BigEndian(int value) => new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };

		static void Chunk(Stream png, string type, byte[] data)
		{
			var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
			}
			png.Write(BigEndian(data.Length));
			png.Write(body);
			png.Write(BigEndian((int)~crc));
		}
	}

	// Fetches at once: http(s) through HttpClient (proxy from the environment), file://PATH from disk.
	public class WWW
	{
		public string error, text;
		byte[] bytes;

		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring(7));
				else
				{
					using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
					var response = client.GetAsync(url).GetAwaiter().GetResult();
					bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				text = Encoding.UTF8.GetString(bytes);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public Texture2D texture => error == null ? Texture2D.From(bytes) : null;
	}

	// Calls the static method of that name and argument count on the C# class of the same full name.
	public class AndroidJavaClass
	{
		Type type;

		public AndroidJavaClass(string className)
		{
			type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
				?? throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public void CallStatic(string methodName, params object[] args) => CallStatic<object>(methodName, args);

		public T CallStatic<T>(string methodName, params object[] args)
		{
			var method = type.GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length)
				?? throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			return (T)method.Invoke(null, args);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		public static List<string> scenes = new List<string> { "Splash" };  // host setting: the build's scene list
		static int active;

		public static Scene GetActiveScene() => new Scene { buildIndex = active, name = scenes[active] };

		/// <summary>
		/// This stub switches the active scene at once and destroys no objects; Unity completes the
		/// load in the next frame and destroys the old scene's objects, except those kept with
		/// DontDestroyOnLoad.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			if (!scenes.Contains(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			active = scenes.IndexOf(sceneName);
			Debug.Log("[screen] scene " + sceneName);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string value;

		public string text
		{
			get => value;
			set { this.value = value; Debug.Log("[screen] " + name + ": " + value); }
		}
	}

	public class RawImage : Component
	{
		Texture2D image;

		public Texture2D texture
		{
			get => image;
			set { image = value; Debug.Log("[screen] " + name + ": image " + value.width + "x" + value.height); }
		}
	}
}
