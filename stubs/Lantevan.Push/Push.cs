// Stand-in for the maker's push-ad and local-notification services (PushAdController, NotificaitonController [sic]):
// nothing is scheduled or sent.
public static class PushAdController
{
	public static void setUserEnableResult(bool enabled) { }
}

public class NotificaitonController
{
	public static NotificaitonController INSTANCE = new NotificaitonController();
	public void PushAll() { }
}
