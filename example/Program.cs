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

SceneRunner runner = new SceneRunner();
runner.Start();
PrintScreen();

GUI.Type(SceneRunner.Drawn("TextField"), args[0]);
GUI.Type(SceneRunner.Drawn("PasswordField"), args[1]);
GUIControl button = GUI.drawn.FirstOrDefault(c => c.kind == "Button" && c.text == caption);
if (button == null)
{
	Console.WriteLine("No button " + caption + ": the buttons are " + string.Join(", ", GUI.drawn.Where(c => c.kind == "Button").Select(c => c.text)));
	return 2;
}
GUI.Click(button);
Console.WriteLine("Typed the e-mail and the password, clicked " + caption);
while (runner.Frame())
	Thread.Sleep(15);
runner.Frame();
PrintScreen();
Console.WriteLine("URL opened: " + (Application.openedURL ?? "none") + "; level loaded: " + (Application.loadedLevel ?? "none"));

runner.scene.SendMessage("OnApplicationQuit");
Console.WriteLine("Quitting cancelled: " + Application.quitCancelled);
server.Stop();
return 0;

void PrintScreen()
{
	Console.WriteLine("---- screen ----");
	foreach (GUIControl c in GUI.drawn)
		Console.WriteLine($"{c.kind,-14} {c.text?.Replace("\n", " / ")}");
	Console.WriteLine("----------------");
}
