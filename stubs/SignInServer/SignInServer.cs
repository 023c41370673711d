// A plain stand-in for the program's sign-in server, which can't be had here: a small HTTP server
// on this machine. A POST to "login" with the form fields email and pwd is answered "1" where they
// belong to an account in accounts.txt (shipped beside this file, read at each request), else "0";
// anything else is answered 404.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public class SignInServer
{
	static readonly string accountsFile = Path.Combine(AppContext.BaseDirectory, "accounts.txt");
	readonly HttpListener listener = new HttpListener();
	readonly string loginPath;

	// baseAddress: the server's address with a closing slash, such as http://localhost:8765/
	public SignInServer(string baseAddress)
	{
		loginPath = new Uri(baseAddress).AbsolutePath + "login";
		listener.Prefixes.Add(baseAddress);
		listener.Start();
		Task.Run(Serve);
	}

	public void Stop()
	{
		listener.Close();
	}

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await listener.GetContextAsync();
			}
			catch (Exception) when (!listener.IsListening)
			{
				return;
			}
			Answer(context);
		}
	}

	void Answer(HttpListenerContext context)
	{
		using HttpListenerResponse response = context.Response;
		if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != loginPath)
		{
			response.StatusCode = 404;
			return;
		}
		string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
		var form = HttpUtility.ParseQueryString(body);
		string account = form["email"] + " " + form["pwd"];
		bool known = File.ReadLines(accountsFile).Any(line => !line.StartsWith("#") && line.Trim() == account);
		byte[] answer = Encoding.UTF8.GetBytes(known ? "1" : "0");
		response.OutputStream.Write(answer, 0, answer.Length);
	}
}
