using System.Linq;
using UnityEngine;

// Does the engine's part for the login scene, for the example program and the tests: creates the
// scene's component with its inspector fields, calls its messages and draws its frames.
public class SceneRunner
{
	public readonly mainscenecode1 scene = new mainscenecode1
	{
		gladTexture = new Texture2D(1, 1),
		specIcon = new Texture2D(1, 1),
		p2Texture = new Texture2D(1, 1),
		emailTexture = new Texture2D(1, 1),
		pwdTexture = new Texture2D(1, 1),
		testGUIskin = new GUISkin { customStyles = new[] { new GUIStyle() } },
	};

	// Awake and Start by name, then the first frame.
	public void Start()
	{
		scene.SendMessage("Awake");
		scene.SendMessage("Start");
		Frame();
	}

	// One frame: OnGUI, then a step of the coroutines. True while any still runs.
	public bool Frame()
	{
		GUI.BeginFrame();
		scene.SendMessage("OnGUI");
		return scene.StepCoroutines();
	}

	// The first control of that kind (and text, where given) that the last frame drew.
	public static GUIControl Drawn(string kind, string text = null)
	{
		return GUI.drawn.First(c => c.kind == kind && (text == null || c.text == text));
	}
}
