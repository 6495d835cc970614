// The prefabs of the _game scene: the enemies (the scene's LevelResourceLoader.Enemys) and the effects the game loads by
// path (LanrinixResourceManager: prefab/newEnemyPrefab/<name>), each with what its scripts find on it: the pool's
// UniqueKey, the sprite nodes "node1"/"node2" of its SeperateAnimation, the enemy's "bloodbar", "headArea" and "bodyArea",
// and the frame sequences its code plays. An enemy's sequences are the frames of the shipped trimpic data, in the
// order of its hit borders (BorderManager), which the code indexes by frame; the effects have no shipped art and
// play one blank frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Every enemy type a level or a boss may bring.</summary>
	static readonly EnemyType[] enemyTypes = { EnemyType.Husk1, EnemyType.Husk2, EnemyType.Husk3, EnemyType.Locust, EnemyType.Burster,
		EnemyType.Hellion, EnemyType.Wraith, EnemyType.Goliath, EnemyType.Thumper, EnemyType.HuskPrime, EnemyType.Acolyte, EnemyType.Meredith };

	static void RegisterGamePrefabs()
	{
		foreach (EnemyType type in enemyTypes) { EnemyType t = type; Resources.RegisterPrefab(EnemyPath(t), () => Enemy(t)); }
		for (GunType gun = GunType.EvoStriker; gun <= GunType.TalosElectra; gun++) Resources.RegisterPrefab(gun.ToString(), Gun);
		Effect("bulletland", typeof(BulletLandEffect));
		Effect("bulletair", typeof(BulletAirEffect));
		Effect("grenadeland", typeof(GrenadeLand));
		Effect("grenadeair", typeof(GrenadeAir));
		Effect("grenadelandspecial", typeof(GrenadeLand));
		Effect("grenadeairspecial", typeof(GrenadeAir));
		Effect("rock", typeof(Rock));
		Effect("blood", typeof(Blood));
		Effect("headshot", typeof(HeadShot), typeof(Sprite));
		Effect("bingo", typeof(HeadShot), typeof(Sprite));
		Effect("bloodText", typeof(BloodText), typeof(UILabel));
		Effect("attackblood", typeof(AttackBlood));
		Effect("attackmarkblood", typeof(AttackMarkBlood));
		Effect("lighteffect", typeof(LightEffect));
		Effect("faraway", typeof(LightFlowEffect), typeof(ParticleSystem));
		Effect("nearby", typeof(LightFlowEffect), typeof(ParticleSystem));
		Effect("bulletLine", typeof(BulletLine));
		foreach (MercenaryType type in new[] { MercenaryType.Leila, MercenaryType.Gurney, MercenaryType.Jagota, MercenaryType.Hereiti })
		{
			MercenaryType t = type;
			Resources.RegisterPrefab(LanrinixResourceManager.pathOfMercenary + "Mercenary" + (t == MercenaryType.Leila ? "Leilia" : t.ToString()), () => Companion(t));
		}
	}

	/// <summary>A companion (GameControllItem places it): its type, its hit and headshot chances (the editor's values, not
	/// shipped: the hire-level proficiency and headshot rate of the data), its sprite animation, gun flash and HUD bar place.</summary>
	static GameObject Companion(MercenaryType type)
	{
		GameObject go = Figure("mercenary", typeof(SeperateAnimation), Blank("idle", "shoot", "hurt", "die", "revive"));
		Mercenary mercenary = go.AddComponent<Mercenary>();
		mercenary.type = type;
		mercenary.accur = 0.5f;
		mercenary.headShootAccur = 0.05f;
		mercenary.ani = go.GetComponent<SeperateAnimation>();
		mercenary.gunFireAni = Add<Sprite>("gunFire", go.transform);
		Obj("barPosition", go.transform);
		return go;
	}

	static string EnemyPath(EnemyType type) { return "enemy/" + Constant.getEnemyUniKey(type); }

	/// <summary>An enemy: its class (named as its type), the sprite nodes, the blood bar and the head and body areas.</summary>
	static GameObject Enemy(EnemyType type)
	{
		GameObject go = Figure(Constant.getEnemyUniKey(type), typeof(AbsEnemy).Assembly.GetType(type.ToString()), Frames(BorderManager.INSTANCE.getEnemyBorder(type), "d", "dieback"));
		go.GetComponent<AbsEnemy>().enemyType = type;
		BloodBar bar = Add<BloodBar>("bloodbar", go.transform);
		bar.spritebg = Add<Sprite>("bg", bar);
		bar.spritefg = Add<Sprite>("fg", bar);
		Add<Rectangle>("headArea", go.transform);
		Add<Rectangle>("bodyArea", go.transform);
		return go;
	}

	/// <summary>An effect the game loads by path (its pool key is the name in lower case), with the parts its script reads.</summary>
	static void Effect(string name, params Type[] scripts)
	{
		Resources.RegisterPrefab(LanrinixResourceManager.path + name, () =>
		{
			GameObject go = Figure(name.ToLower(), scripts[0], scripts[0] == typeof(Rock) ? Frames(BorderManager.INSTANCE.rockBorder, "b") : Blank("r"));
			for (int i = 1; i < scripts.Length; i++) go.AddComponent(scripts[i]);
			Blood blood = go.GetComponent<Blood>();
			if (blood != null) { blood.subBlood = Obj("subBlood", go.transform); Single(go, "r"); Single(blood.subBlood, "h", "v"); }
			AttackMarkBlood mark = go.GetComponent<AttackMarkBlood>();
			if (mark != null) { mark.knifeMark = Obj("knifeMark", go.transform); mark.batMark = Obj("batMark", go.transform); }
			BulletLine line = go.GetComponent<BulletLine>();
			if (line != null) { line.render = go.AddComponent<TrailRenderer>(); line.render.sharedMaterial = new Material((Shader)null); }
			return go;
		});
	}

	/// <summary>A gun of the asset bundles (CBundleResourcesManager.CreateGunFromBundle): its model "root" with the animations
	/// GunController plays and the points it finds by name.</summary>
	static GameObject Gun()
	{
		GameObject go = new GameObject("gun");
		Transform model = Obj("root", go.transform).transform;
		Animation animation = model.gameObject.AddComponent<Animation>();
		foreach (string clip in new[] { "idle", "shoot", "equip", "unequip" })
			animation.AddClip(new AnimationClip { name = clip, length = 0.3f }, clip);
		model.gameObject.AddComponent<Light>();
		foreach (string point in new[] { "lightNode", "bulletPosition", "bulletDest", "cameraPosition" }) Obj(point, model);
		Add<MeshRenderer>("gunFire", Obj("gunFireNode", model).transform);
		Obj("lookPosition", model).transform.localPosition = Vector3.forward;
		Add<ParticleSystem>("gunSmoke", model, typeof(ParticleRenderer));
		Add<ParticleSystem>("gunfireparticle", model, typeof(ParticleRenderer));
		return go;
	}

	/// <summary>The frames of the shipped trimpic data, named and ordered as the object's hit borders, and a blank frame for
	/// each sequence whose art is not shipped (the deaths, the rock's break).</summary>
	static FrameSequences Frames(AbsObjectBorder border, params string[] unshipped)
	{
		FrameSequences sequences = Blank(unshipped);
		Material atlas = new Material((Shader)null);
		foreach (KeyValuePair<string, Borders> action in border.actions)
			sequences.Add(action.Key, action.Value.borders.ConvertAll(b => new TextureRegion(FileReader.stringTrimPicData[b.borderName], atlas)).ToArray());
		return sequences;
	}

	static void Single(GameObject go, params string[] names)
	{
		SeperateAnimationSingle single = go.AddComponent<SeperateAnimationSingle>();
		single.sequences = Blank(names);
		single.sprite1 = Add<Sprite>("sprite", go.transform);
	}

	/// <summary>A pooled object: its script, its pool key and, for a sprite-layer script, the animation's two sprite nodes.</summary>
	static GameObject Figure(string key, Type script, FrameSequences sequences)
	{
		GameObject go = new GameObject(key);
		go.AddComponent(script);
		go.AddComponent<UniqueKey>().key = key;
		SeperateAnimation ani = go.GetComponent<SeperateAnimation>();
		if (ani == null) return go;
		go.AddComponent<BoxCollider>();
		ani.sequences = sequences;
		ani.spriteNode1 = Add<Sprite>("node1", go.transform).gameObject;
		ani.spriteNode2 = Add<Sprite>("node2", go.transform).gameObject;
		return go;
	}

	/// <summary>Sequences of one blank frame each, for art that is not shipped.</summary>
	static FrameSequences Blank(params string[] names)
	{
		FrameSequences sequences = ScriptableObject.CreateInstance<FrameSequences>();
		foreach (string name in names)
			sequences.Add(name, new TextureRegion { name = name, width = 100, height = 100, sourceHeight = 100, materials = new[] { new Material((Shader)null) } });
		return sequences;
	}
}
