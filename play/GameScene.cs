// The _game scene: InGameRoot and the components it looks up under itself.
using UnityEngine;

public static partial class Scenes
{
	static void BuildGame()
	{
		InGameRoot root = Add<InGameRoot>("InGameRoot", null);
	}

	static void WireGame()
	{
	}

	static void BuildMovie()
	{
		Add<MovieController>("MovieController", null);
	}
}
