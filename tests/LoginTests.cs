/*
 * Drives the login scene against a SignInServer on a fresh port, or with nothing listening there,
 * and checks the flag and message the login leaves in pubvar.
 */
using Xunit;

public class LoginTests
{
	void Login(string email, string password, bool serverRunning)
	{
		// A fresh free port, set before Start, so the scene posts there and no other test's
		// listener answers.
		pubvar.serverBaseAddr = SceneHost.FreeAddress();
		SignInServer server = serverRunning ? new SignInServer(pubvar.serverBaseAddr) : null;
		try
		{
			using SceneHost host = new SceneHost();
			host.Start();
			host.Submit(email, password, pubvar.StrTable[8]);
			// Throws where no label shows the final message.
			SceneHost.Drawn("Label", pubvar.myMsg);
		}
		finally
		{
			server?.Stop();
		}
	}

	[Fact]
	public void AKnownAccountLogsIn()
	{
		Login("ann@example.com", "shaker2026", true);
		Assert.Equal((1, pubvar.StrTable[11]), (pubvar.LoginSuccessFlag, pubvar.myMsg));
	}

	[Fact]
	public void AWrongPasswordIsRefused()
	{
		Login("ann@example.com", "shaker2025", true);
		Assert.Equal((-1, pubvar.StrTable[12]), (pubvar.LoginSuccessFlag, pubvar.myMsg));
	}

	[Fact]
	public void AServerThatIsDownCantBeReached()
	{
		Login("ann@example.com", "shaker2026", false);
		Assert.Equal(0, pubvar.LoginSuccessFlag);
		Assert.StartsWith(pubvar.StrTable[13], pubvar.myMsg);
		Assert.True(pubvar.myMsg.Length > pubvar.StrTable[13].Length);
	}
}
