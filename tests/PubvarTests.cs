/*
 * Checks pubvar's helpers with worked screen sizes and addresses, and that a rejected e-mail or
 * empty password clears the kept password and leaves LoginSuccessFlag alone.
 */
using UnityEngine;
using Xunit;

public class PubvarTests
{
	[Fact]
	public void AdjScaleFitsTheDesignSizeToTheScreen()
	{
		pubvar helpers = new pubvar();
		try
		{
			(Screen.width, Screen.height) = (1024, 768);
			helpers.AdjScale();
			Assert.Equal((1f, 1f, 0f), (pubvar.scale.x, pubvar.scale.y, pubvar.deltaW));

			(Screen.width, Screen.height) = (1920, 1080);
			// 1920x1080: min(1.875, 1.40625) is 1.40625, and 1920/1.40625 is about 1365.33, so
			// deltaW is about 170.67; hence the tolerance of 3 places.
			helpers.AdjScale();
			Assert.Equal((1.40625f, 1.40625f), (pubvar.scale.x, pubvar.scale.y));
			Assert.Equal((1920 / 1.40625f - 1024) / 2, pubvar.deltaW, 3);

			(Screen.width, Screen.height) = (800, 800);
			// 800x800: min(0.78125, 1.0417) is 0.78125, and 800/0.78125 is exactly 1024, so
			// nothing is left to centre.
			helpers.AdjScale();
			Assert.Equal((0.78125f, 0.78125f, 0f), (pubvar.scale.x, pubvar.scale.y, pubvar.deltaW));
			Assert.Equal((0f, 0f), (pubvar.pivotPoint.x, pubvar.pivotPoint.y));
		}
		finally
		{
			(Screen.width, Screen.height) = (1024, 768);
		}
	}

	[Fact]
	public void ChkEmailPassesAPlainAddress()
	{
		Assert.False(new pubvar().chkEmail("ann@example.com"));
	}

	[Fact]
	public void ChkEmailFlagsAnAddressThatIsNoEmail()
	{
		// Each hits one rule: empty, no @, @ first, no dot after @, a space.
		string[] bad = { "", "annexample.com", "@example.com", "ann@example", "ann @example.com" };
		Assert.All(bad, address => Assert.True(new pubvar().chkEmail(address), address));
	}

	[Theory]
	[InlineData("annexample.com", "shaker2026")]
	[InlineData("ann@example.com", "")]
	public void LoginWithABadEmailOrNoPasswordStartsNoLogin(string email, string password)
	{
		using SceneHost host = new SceneHost();
		PlayerPrefs.SetString("stringOfPwd", "kept");
		pubvar.LoginSuccessFlag = 5;
		host.Start();

		host.Submit(email, password, pubvar.StrTable[8]);

		Assert.Equal(pubvar.StrTable[6], pubvar.myMsg);
		Assert.Equal(email, PlayerPrefs.GetString("PlayerEmail"));
		Assert.Equal("", PlayerPrefs.GetString("stringOfPwd"));
		Assert.Equal(5, pubvar.LoginSuccessFlag);
	}
}
