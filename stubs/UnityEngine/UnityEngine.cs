// A plain stand-in for the Unity engine, which can't run here. It holds only the members that the
// scripts in src/ call. There is no renderer, browser, scene loader or GPU: GUI calls record the
// controls drawn in the current frame, and OpenURL, LoadLevel and CancelQuit record what was asked,
// so that the host (the example program, the tests) can print or check it. The host does the
// engine's part: it calls the messages (SendMessage), begins each frame (GUI.BeginFrame), types
// and clicks (GUI.Type, GUI.Click) and steps the coroutines (StepCoroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		readonly List<IEnumerator> running = new List<IEnumerator>();

		// Calls the message by name, as Unity does: Start, OnGUI, ... may be private.
		public void SendMessage(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Invoke(this, null);
		}

		// Runs the coroutine up to its first yield; StepCoroutines goes on with it.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				running.Add(routine);
		}

		// The host calls it once a frame: each coroutine takes its next step, but one that yielded
		// a WWW waits until that request is done. True while any coroutine still runs.
		public bool StepCoroutines()
		{
			foreach (IEnumerator routine in running.ToArray())
			{
				if (routine.Current is WWW www && !www.isDone)
					continue;
				if (!routine.MoveNext())
					running.Remove(routine);
			}
			return running.Count > 0;
		}
	}

	public static class Application
	{
		public static bool runInBackground;
		public static string openedURL;
		public static string loadedLevel;
		public static bool quitCancelled;

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("Application.OpenURL: " + url);
		}

		public static void LoadLevel(string name)
		{
			loadedLevel = name;
			Console.WriteLine("Application.LoadLevel: " + name);
		}

		public static void CancelQuit()
		{
			quitCancelled = true;
			Console.WriteLine("Application.CancelQuit: quitting cancelled");
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public enum IMECompositionMode { Auto, On, Off }

	public static class Input
	{
		public static IMECompositionMode imeCompositionMode;
	}

	// Kept in a JSON file, so that the next run sees what the last one saved.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityEngineStand-in", "PlayerPrefs.json");

		static Dictionary<string, string> Load()
		{
			return File.Exists(path)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
				: new Dictionary<string, string>();
		}

		static void Save(Dictionary<string, string> prefs)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, JsonSerializer.Serialize(prefs));
		}

		public static string GetString(string key)
		{
			return Load().TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			Save(prefs);
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void DeleteKey(string key)
		{
			Dictionary<string, string> prefs = Load();
			if (prefs.Remove(key))
				Save(prefs);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x; this.y = y;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public class Texture
	{
	}

	public class Texture2D : Texture
	{
		public readonly int width, height;
		public Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixels(Color[] colors)
		{
			pixels = (Color[])colors.Clone();
		}

		// No GPU to upload to: the pixels set are already the texture's.
		public void Apply()
		{
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public Vector2 contentOffset;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle textField = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUIUtility
	{
		public static Vector2 scale;
		public static Vector2 pivot;

		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			GUIUtility.scale = scale;
			pivot = pivotPoint;
		}
	}

	// One control drawn in a frame: its kind (the GUI method's name), where, and the text it shows.
	public class GUIControl
	{
		public string kind;
		public Rect rect;
		public string text;
	}

	public static class GUI
	{
		public static GUISkin skin;

		// The controls drawn since the host's last BeginFrame, in the order drawn.
		public static readonly List<GUIControl> drawn = new List<GUIControl>();

		// The user's input for the next frame, by the place of its control in the draw order.
		static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
		static int clicked = -1;

		public static void BeginFrame()
		{
			drawn.Clear();
		}

		// The user types text into a field that the last frame drew; the next frame's call returns it.
		public static void Type(GUIControl field, string text)
		{
			typed[drawn.IndexOf(field)] = text;
		}

		// The user clicks a button that the last frame drew; its call returns true in the next frame, once.
		public static void Click(GUIControl button)
		{
			clicked = drawn.IndexOf(button);
		}

		static void Draw(string kind, Rect position, string text)
		{
			drawn.Add(new GUIControl { kind = kind, rect = position, text = text });
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("DrawTexture", position, null);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, text);
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			if (typed.Remove(drawn.Count, out string input))
				text = input;
			Draw("TextField", position, text);
			return text;
		}

		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style)
		{
			if (typed.Remove(drawn.Count, out string input))
				password = input.Length > maxLength ? input.Substring(0, maxLength) : input;
			Draw("PasswordField", position, new string(maskChar, password.Length));
			return password;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			bool pressed = clicked == drawn.Count;
			if (pressed)
				clicked = -1;
			Draw("Button", position, text);
			return pressed;
		}
	}

	public class WWWForm
	{
		public readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	// A real HTTP POST of the form's fields, form-url-encoded.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task request;
		public string text = "";
		public string error;

		public bool isDone => request.IsCompleted;

		public WWW(string url, WWWForm form)
		{
			request = Post(url, form);
		}

		async Task Post(string url, WWWForm form)
		{
			try
			{
				using HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
