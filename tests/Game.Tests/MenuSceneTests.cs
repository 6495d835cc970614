/*
 * Covers a first menu launch and the relaunch that follows it. The first launch starts the
 * tutorial and asks about notifications. The test answers that question by touch, then checks that
 * the relaunch keeps the saved cash and the notification choice.
 */
using UnityEngine;
using Xunit;

public class MenuSceneTests
{
	static void Tap(float x, float yFromTop)
	{
		// Unity counts screen y from the bottom, so the height from the top is flipped; with a
		// 800-high screen, 600 from the top gives y 200.
		Vector2 p = new Vector2(x, Screen.height - yFromTop);
		Input.QueueTouches(new Touch { position = p, phase = TouchPhase.Began });
		Input.QueueTouches(new Touch { position = p, phase = TouchPhase.Ended });
	}

	[Fact]
	public void J1_FirstLaunchMakesTheProfileAsksAboutNotificationsAndSecondLaunchLoadsIt()
	{
		Launch.Menu(true);
		Assert.True(Profile.isTutorial);
		Assert.True(Menu.INSTANCE.userEnableDialog.collider.enabled);
		Engine.Frames(30);
		Tap(300, 600);   // "no" on the notification question
		Engine.Frames(2);
		Assert.False(Menu.INSTANCE.userEnableDialog.collider.enabled);
		Assert.False(Profile.notificationEnable);
		Assert.True(Menu.INSTANCE.firstpageMenu.gameObject.activeSelf);
		Profile.cash += 777;
		Profile.UpdateCash(0);
		int cash = Profile.cash;

		// A false launch reloads the profile saved by the first launch instead of making a new
		// one, so the changed cash must come back unchanged.
		Launch.Menu(false);
		Assert.Equal(cash, Profile.cash);
		Assert.False(Profile.notificationEnable);
		Assert.False(Menu.INSTANCE.userEnableDialog.collider.enabled);
		Engine.Frames(30);
		Assert.Empty(Engine.errors);
	}
}
