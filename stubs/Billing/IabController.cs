// Stand-in for the game's Google Play in-app billing wrapper. A purchase is never paid: nothing is charged or given.
public class IabController
{
	public static IabController INSTANCE = new IabController();
	public void Purchase(System.Enum type) { }
}
