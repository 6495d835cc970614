/*
 * Checks Line's y-for-x, its length and its offset, and how LanrinixProfile.GetGunType splits gun
 * ids into tiers.
 */
using UnityEngine;
using Xunit;

public class GeometryTests
{
	[Fact]
	public void LineThroughTwoPointsGivesYForX()
	{
		Line line = new Line(new Vector2(0, 1), new Vector2(4, 3));
		// Slope (3-1)/4 = 0.5 gives y = 1 + 0.5·2 = 2, and the length is √(4²+2²) = √20.
		Assert.Equal(2f, line.caly(2), 4);
		Assert.Equal(Mathf.Sqrt(20), line.Length(), 4);
		line.offset(0, 1);
		Assert.Equal(3f, line.caly(2), 4);
	}

	[Fact]
	public void GunIdsSplitIntoEvoAndTalosTiers()
	{
		Assert.Equal(0, LanrinixProfile.GetGunType((int)GunType.EvoNova));
		Assert.Equal(1, LanrinixProfile.GetGunType((int)GunType.TalosSpark));
	}
}
