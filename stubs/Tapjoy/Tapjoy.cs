// Stand-in for the Tapjoy Unity plugin (TapjoyPlugin, TapjoyEvent, TapjoyEventRequest; ITapjoyEvent and the enums are
// the game's copy in src/Assets/Scripts/ThirdSdk/Tapjoy) and the game's TapjoyController offer-wall wrapper. The offer
// wall opens nothing and gives no points.
public static class TapjoyPlugin
{
	public static void GetTapPoints() { }
}

public class TapjoyEvent { }

public class TapjoyEventRequest { }

public class TapjoyController
{
	public static TapjoyController INSTANCE = new TapjoyController();
	public void Show() { }
}
