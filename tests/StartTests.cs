/*
 * Boots a first start, then checks that the profile page shows its avatar buttons and that the
 * host returns null after quit.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartShowsTheProfilePageAndItsButtons ()
	{
		string shown = host.Boot (1);
		Assert.Contains ("scene loaded: MenuScene", shown);
		Assert.Contains ("shown: UserData", shown);
		Assert.Contains ("Avatar1 Avatar2 Avatar3 Avatar4", Run ("buttons"));
		Assert.Null (host.Run ("quit"));
		Assert.Equal (0, Engine.exceptionCount);
	}
}
