/*
 * Starts the login scene and checks what Start loads, what one frame draws, what each side button
 * asks of Application, and that quitting is cancelled.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void StartFillsTheGlossaryAndRestoresTheSavedEmail()
	{
		using SceneHost host = new SceneHost();
		// A fresh glossary, so the entries checked below come from this Start and not from an
		// earlier test.
		pubvar.mydic = new dicdata();
		// Saved before Start, so Start and the first frame can show it.
		PlayerPrefs.SetString("PlayerEmail", "ann@example.com");

		host.Start();

		Assert.Equal((1, "a slice fresh root ginger", "(n.)一片嫩薑"), (pubvar.mydic.wid[1], pubvar.mydic.engword[1], pubvar.mydic.chnword[1]));
		Assert.Equal(("Anisette", "Pernod,Ricard", 1), (pubvar.mydic.fn[13], pubvar.mydic.avoiditems[13], pubvar.mydic.rankx[13]));
		Assert.Equal((360, "yeast", "(n.)酵母", ""), (pubvar.mydic.wid[360], pubvar.mydic.engword[360], pubvar.mydic.chnword[360], pubvar.mydic.preferitems[360]));
		Assert.Equal("ann@example.com", pubvar.stringOfEmail);
		Assert.Equal("ann@example.com", SceneHost.Drawn("TextField").text);
	}

	[Fact]
	public void OneFrameDrawsTheLoginScreen()
	{
		using SceneHost host = new SceneHost();
		host.Start();

		// Drawn throws where no such control was drawn, so these lines assert presence.
		SceneHost.Drawn("Label", pubvar.myTitle + pubvar.StrTable[57]);
		SceneHost.Drawn("TextField");
		SceneHost.Drawn("PasswordField");
		Assert.Equal(new[] { "Login", "Help", "Copyright", "Website" }, GUI.drawn.Where(c => c.kind == "Button").Select(c => c.text));
		// The footer is the last control drawn; the pattern takes any year from 2000 to 2099.
		string footer = GUI.drawn.Last().text;
		Assert.Matches(@"^Copyright © 2013~20\d\d All rights reserved\.\n", footer);
		Assert.EndsWith(pubvar.VerStr, footer);
	}

	[Fact]
	public void HelpOpensTheHelpPage()
	{
		using SceneHost host = new SceneHost();
		host.Start();
		// Empty fields; only the named button's effect is checked.
		host.Submit("", "", "Help");
		Assert.Equal(pubvar.HelpBaseAddr, Application.openedURL);
	}

	[Fact]
	public void CopyrightLoadsTheCopyrightScene()
	{
		using SceneHost host = new SceneHost();
		host.Start();
		host.Submit("", "", "Copyright");
		Assert.Equal("CopyrightScene", Application.loadedLevel);
	}

	[Fact]
	public void WebsiteOpensTheServersPage()
	{
		using SceneHost host = new SceneHost();
		host.Start();
		host.Submit("", "", "Website");
		Assert.Equal(pubvar.serverBaseAddr, Application.openedURL);
	}

	[Fact]
	public void QuittingIsCancelled()
	{
		using SceneHost host = new SceneHost();
		host.Start();
		// Sent straight to the scene, as the engine does on quit.
		host.scene.SendMessage("OnApplicationQuit");
		Assert.True(Application.quitCancelled);
	}
}
