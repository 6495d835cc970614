// _menu: the Ready screen, the weapons menu and the mercenaries menu.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the Ready, weapons and mercenaries menus in two passes. BuildLoadout, before the
	/// blank fill, makes each menu with its controller on the same object, along with the indexed
	/// children it needs. WireLoadout, after the fill, collects those children into the arrays
	/// their menus read, sets the tweens' finish callbacks and gives the message box's upgrade bars
	/// their places.
	/// </summary>
	static partial void BuildLoadout(Menu menu)
	{
		ReadyMenu ready = Add<ReadyMenu>("ReadyMenu", menu, typeof(ReadyMenuController));
		ReadyMenuInfo info = Add<ReadyMenuInfo>("info", ready);
		// Five medal boxes, indexed 0 to 4, which WireLoadout collects into info.medalEquips.
		for (int i = 0; i < 5; i++) Add<ReadyMenuMedalEquip>("box" + i, info).boxIndex = i;
		info.gun1 = Add<ReadyMenuGun>("gun1", info); // two of a kind: set here, or the fill would point both at one
		info.gun2 = Add<ReadyMenuGun>("gun2", info);
		info.gun2.index = 1;
		ReadyMenuMedals medals = Add<ReadyMenuMedals>("medals", ready);
		// Eight medals, indexed 0 to 7, gathered into medals.medals when wired.
		for (int i = 0; i < 8; i++) Add<ReadyMenuMedal>("medal" + i, medals).index = i;
		Add<ReadyMenuArmorEffect>("armorEffect", ready, typeof(ParticleSystem), typeof(ParticleRenderer)); // its material fades
		Add<ReadyMenuLightning>("lightning", ready, typeof(MeshRenderer));

		WeaponMenu weapon = Add<WeaponMenu>("WeaponMenu", menu, typeof(WeaponMenuController));
		// Fourteen items, each given the GunType whose value is its index: item "gun3" gets
		// (GunType)3.
		for (int i = 0; i < 14; i++) Add<WeaponMenuItem>("gun" + i, weapon).gunType = (GunType)i;
		WeaponMenuAmmoEffect ammo = Add<WeaponMenuAmmoEffect>("ammoEffect", Add<WeaponMenuInfo>("info", weapon));
		WeaponMenuAmmoLabel label = Add<WeaponMenuAmmoLabel>("ammoLabel", ammo, typeof(UILabel), typeof(TweenPosition), typeof(TweenColor));
		label.label = label.GetComponent<UILabel>(); // the colour tween colours the label on its own object
		label.posTweener = label.GetComponent<TweenPosition>();
		label.colorTweener = label.GetComponent<TweenColor>();
		ammo.ammoLabels = new WeaponMenuAmmoLabel[] { label };

		MercenaryMenu mercenary = Add<MercenaryMenu>("MercenaryMenu", menu, typeof(MercenaryMenuController));
		// Four items, collected into itemControllers when wired.
		for (int i = 0; i < 4; i++) Add<MercenaryMenuItemController>("mercenary" + i, mercenary);
	}

	static partial void WireLoadout(Menu menu)
	{
		ReadyMenu ready = menu.readyMenu;
		Wire(ready.panelTweener, ready, "FadeEnd");
		ready.contentTweeners = new UITweener[] { Tween<TweenPosition>(ready, "BackFadeEnd") };
		// Children come back in hierarchy order, so box0 comes first and each array index matches
		// its boxIndex.
		ready.info.medalEquips = ready.info.GetComponentsInChildren<ReadyMenuMedalEquip>(true);
		ready.medals.medals = ready.medals.GetComponentsInChildren<ReadyMenuMedal>(true);

		WeaponMenu weapon = menu.weaponMenu;
		weapon.contentTweeners = new UITweener[] { Tween<TweenPosition>(weapon, "FadeEnd") };
		Wire(weapon.info.panelTweener, weapon.info, "FadeEnd");
		foreach (WeaponMenuAmmoLabel label in weapon.info.ammoEffect.ammoLabels)
		{
			Wire(label.posTweener, label, "AnimEnd");
			// Wire disables only the position tween; the colour tween is not wired, so it is
			// disabled here and waits until played.
			label.colorTweener.enabled = false;
		}

		// the message box's stat bars, now and after the upgrade, for a weapon or a mercenary (5) and the armor (1)
		foreach (MessageUpgradeBars bars in Object.FindObjectOfType<MessageBox>().GetComponentsInChildren<MessageUpgradeBars>(true))
		{
			// Five of each, made for every bars object under the message box, hidden ones
			// included.
			bars.baseTrans = new Transform[5];
			bars.upgradeTrans = new Transform[5];
			for (int i = 0; i < 5; i++)
			{
				bars.baseTrans[i] = Obj("base" + i, bars).transform;
				bars.upgradeTrans[i] = Obj("upgrade" + i, bars).transform;
			}
		}

		MercenaryMenu mercenary = menu.mercenaryMenu;
		mercenary.itemControllers = mercenary.GetComponentsInChildren<MercenaryMenuItemController>(true);
		mercenary.contentTweeners = new UITweener[] { Tween<TweenPosition>(mercenary, "BackFadeEnd") };
		Wire(mercenary.info.panelTweener, mercenary.info, "FadeEnd");
	}
}
