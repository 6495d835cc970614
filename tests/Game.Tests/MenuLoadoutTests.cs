using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Menu jobs J4-J16 from the _menu scene: the buttons' handlers called as the buttons call them, the menu
/// transitions run through the tweens' callbacks, the results read from Profile and again after a reload.</summary>
public class MenuLoadoutTests
{
	/// <summary>A returning player, past the tutorial and the first mission, whose saved profile also holds what setup
	/// sets; the program starts anew and shows the first page.</summary>
	static void Returning(Action setup = null)
	{
		Launch.Menu(true);
		Profile.isFirstStagePlayed = true;
		if (setup != null) setup();
		Profile.UpdateAll();
		Launch.Menu(false);
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.FIRSTPAGE && Menu.isTouchable, 100));
	}

	/// <summary>Sends a button's message to the menu shown, and runs until the menu asked for has shown.</summary>
	static void Go(string click, int menu)
	{
		Menu.INSTANCE.GetMenu(Menu.nowMenu).SendMessage(click);
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == menu && Menu.isTouchable, 100), click + " " + Menu.nowMenu + string.Join("\n", Engine.errors));
		Assert.True(Menu.INSTANCE.GetMenu(menu).gameObject.activeSelf);
	}

	static void Click(Component button) { button.SendMessage("OnClick"); Engine.Frames(20); }
	static void Escape() { Input.QueueKeys(KeyCode.Escape); Engine.Frames(2); }

	/// <summary>The title of the message box shown, or null.</summary>
	static string Box() { return MessageBox.INSTANCE.isHiding ? null : MessageBox.INSTANCE.titleLabel.text; }
	static void Answer(bool ok)
	{
		if (ok) MessageBox.INSTANCE.OKClick(); else MessageBox.INSTANCE.CancelClick();
		Engine.Frames(20);
		Assert.Null(Box());
	}

	/// <summary>Taps the first mission point on the globe and accepts it: the Ready screen shows.</summary>
	static void AcceptMission()
	{
		Array.Find(Menu.INSTANCE.missionMenu.points.points, p => p.gameObject.activeSelf).MissionClick();
		Engine.Frames(30);
		Go("AcceptClick", Menu.READY);
	}

	[Fact]
	public void J4_FirstPageOpensEachMenuAndComesBack()
	{
		Returning();
		foreach (int menu in new[] { Menu.WEAPON, Menu.MERCENARY })
		{
			Go(menu == Menu.WEAPON ? "WeaponClick" : "MercenaryClick", menu);
			Assert.False(Menu.INSTANCE.firstpageMenu.gameObject.activeSelf);
			Go("BackClick", Menu.FIRSTPAGE);
			Assert.False(Menu.INSTANCE.GetMenu(menu).gameObject.activeSelf);
			Assert.True(Menu.INSTANCE.missionMenu.points.gameObject.activeSelf);
		}
		Assert.True(Profile.helpShown[(int)HelpType.FPWeapon] && Profile.helpShown[(int)HelpType.FPMercenary]);
		Launch.Menu(false);
		Assert.True(Profile.helpShown[(int)HelpType.FPWeapon] && Profile.helpShown[(int)HelpType.FPMercenary]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J5_BackKeyGoesUpAMenuAndOnTheFirstPageAsksToQuit()
	{
		Returning();
		Menu.INSTANCE.firstpageMenu.SendMessage("WeaponClick");
		Escape(); // pressed during the change of menu: not taken
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.WEAPON && Menu.isTouchable, 100));
		Escape();
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.FIRSTPAGE && Menu.isTouchable, 100));

		AcceptMission();
		Go("Change1Click", Menu.WEAPON);
		Escape(); // the weapons menu opened from Ready goes back to Ready
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.READY && Menu.isTouchable, 100));
		Escape();
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.FIRSTPAGE && Menu.isTouchable, 100));

		Application.quitRequested = false;
		Escape();
		Assert.Equal("exit game", Box());
		Escape(); // a second back closes the question
		Engine.Frames(20);
		Assert.Null(Box());
		Assert.False(Application.quitRequested);
		Escape();
		Answer(true);
		Assert.True(Application.quitRequested);
		Assert.Empty(Engine.errors);
	}
}
