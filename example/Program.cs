// Does the engine's part for the login scene, as Unity would: starts the sign-in stand-in, creates the
// scene's component with its inspector fields, calls its messages, types the e-mail and password, clicks
// a button, draws frames until the login is done, and closes.
// Usage: dotnet run --project example -- <email> <password> [<button>]   (the button's caption; Login where none)
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

if (args.Length < 2)
{
	Console.WriteLine("usage: dotnet run --project example -- <email> <password> [<button>]");
	return 2;
}
string caption = args.Length > 2 ? args[2] : "Login";

SignInServer server = new SignInServer(pubvar.serverBaseAddr);

mainscenecode1 scene = new mainscenecode1
{
	gladTexture = new Texture2D(1, 1),
	specIcon = new Texture2D(1, 1),
	p2Texture = new Texture2D(1, 1),
	emailTexture = new Texture2D(1, 1),
	pwdTexture = new Texture2D(1, 1),
	testGUIskin = new GUISkin { customStyles = new[] { new GUIStyle() } },
};
scene.SendMessage("Awake");
scene.SendMessage("Start");
Frame();
PrintScreen();

GUI.Type(GUI.drawn.First(c => c.kind == "TextField"), args[0]);
GUI.Type(GUI.drawn.First(c => c.kind == "PasswordField"), args[1]);
GUIControl button = GUI.drawn.FirstOrDefault(c => c.kind == "Button" && c.text == caption);
if (button == null)
{
	Console.WriteLine("No button " + caption + ": the buttons are " + string.Join(", ", GUI.drawn.Where(c => c.kind == "Button").Select(c => c.text)));
	return 2;
}
GUI.Click(button);
Console.WriteLine("Typed the e-mail and the password, clicked " + caption);
while (Frame())
	Thread.Sleep(15);
Frame();
PrintScreen();
Console.WriteLine("URL opened: " + (Application.openedURL ?? "none") + "; level loaded: " + (Application.loadedLevel ?? "none"));

scene.SendMessage("OnApplicationQuit");
Console.WriteLine("Quitting cancelled: " + Application.quitCancelled);
server.Stop();
return 0;

// One frame: the scene draws its GUI, then its coroutines take a step. True while any still runs.
bool Frame()
{
	GUI.BeginFrame();
	scene.SendMessage("OnGUI");
	return scene.StepCoroutines();
}

void PrintScreen()
{
	Console.WriteLine("---- screen ----");
	foreach (GUIControl c in GUI.drawn)
		Console.WriteLine($"{c.kind,-14} {c.text?.Replace("\n", " / ")}");
	Console.WriteLine("----------------");
}
