using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

// The scene's statics and the engine stand-in's records are shared: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Does the engine's part for a test through the example program's SceneRunner, with PlayerPrefs in a file of its own.
class SceneHost : SceneRunner, IDisposable
{
	public SceneHost()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid() + ".json");
		Application.openedURL = Application.loadedLevel = null;
		Application.quitCancelled = false;
		pubvar.myMsg = "";
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.path);
	}

	// Types the e-mail and the password, clicks the button, and draws frames until the coroutines are done.
	public void Submit(string email, string password, string caption)
	{
		GUI.Type(Drawn("TextField"), email);
		GUI.Type(Drawn("PasswordField"), password);
		GUI.Click(Drawn("Button", caption));
		for (int i = 0; Frame() && i < 1000; i++)
			Thread.Sleep(10);
		Frame();
	}

	// An address on this machine that nothing listens on now.
	public static string FreeAddress()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return "http://localhost:" + port + "/";
	}
}
