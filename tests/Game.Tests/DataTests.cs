/*
 * Checks that the game's data files load with the expected values: the mission list and its
 * random-line descriptions, the weapon table and recoil angles, a level file's wave curves, and an
 * enemy's hit polygons. Each test reads through the game's shared singleton managers.
 */
using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void NewProfileGetsTheFirstMissionFromGameword()
	{
		// Puts the profile at the first main stage before reading the first mission, so the query
		// for the next mission is expected to give 1.
		LanrinixProfile.currentMainStageIndex = 0;
		GameWordItem first = GameWordManger.INSTANCE.GetItemByIndex(0);
		Assert.Equal("1", first.missionIndex);
		Assert.Equal(LevelLineType.LEVEL_MAIN_LINE, first.storyType);
		Assert.Equal((int)LevelMode.LEVEL_RESCUE, first.levelMode);
		Assert.True(first.killEnemy > 0);
		Assert.Equal(1, GameWordManger.INSTANCE.QueryNextCreate());
		foreach (LevelMode mode in new[] { LevelMode.LEVEL_BOSS, LevelMode.LEVEL_RESCUE, LevelMode.LEVEL_SURVIVE })
			Assert.Equal(LevelLineType.LEVEL_RANDOM_LINE, GameWordManger.INSTANCE.GetWordDescription(mode).storyType);
	}

	[Fact]
	public void GunDataAndRecoilAnglesLoad()
	{
		Weapons weapons = BaseGameData.INSTANCE().weapon;
		Assert.Equal(14, weapons.weapons.Length);
		WeaponProperty striker = weapons.property((int)GunType.EvoStriker, 1);
		Assert.Equal(30, striker.dmg);
		Assert.Equal(1000, striker.price);
		Assert.True(weapons.property((int)GunType.EvoStriker, 6).dmg > striker.dmg);
		Assert.Equal((int)GunType.TalosSpark, weapons.weapons[(int)GunType.EvoStriker].luckWeapon);
		DataItem angles = GunPositionXml.INSTANCE.getItem("TalosSpark");
		Assert.Equal(6.0, angles.maxAngle);
		Assert.Equal(-4.0, angles.minAngle);
	}
}

public class LevelAndBorderDataTests
{
	[Fact]
	public void J40_ALevelFileGivesItsWaveCurves()
	{
		StageFileData data = new StageFileData();
		FileReader.read("line_1", data, null);
		Assert.Equal(5, data.baseWaveNum);
		// Curve values are compared to three decimal places: the enemy-number curve gives 0.5 at 0
		// and 0.75 at 0.5.
		Assert.Equal(0.5f, data.enemyNumLine.getHigherSum(0f), 3);
		Assert.Equal(0.75f, data.enemyNumLine.getHigherSum(0.5f), 3);
		EnemyItem husk = data.enemyTypes[0];
		Assert.Equal((int)EnemyType.Husk1, husk.getType());
		Assert.Equal(1f, husk.getHigherSum(1f), 3);
	}

	[Fact]
	public void J42_AnEnemysBorderPolygonAnswersAHit()
	{
		// Uses the first walk frame of Husk1's borders. A random head point must lie inside the
		// head polygon, not the body polygon, and 5000 units to its right it lies outside the
		// head.
		Borders walk = BorderManager.INSTANCE.getBorder(GeneralCategory.ENEMY, (int)EnemyType.Husk1).getBorders(Constant.IAWalk);
		SingleBorder frame = walk.getBorder(0);
		Vector2 head = frame.getRandomHead();
		Assert.True(frame.head.contain(head.x, head.y));
		Assert.False(frame.body.contain(head.x, head.y));
		Assert.False(frame.head.contain(head.x + 5000, head.y));
	}
}
