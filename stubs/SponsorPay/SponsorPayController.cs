// Stand-in for the game's SponsorPay (Fyber) offer-wall wrapper: the offer wall opens nothing and no new coins come.
public class SponsorPayController
{
	public static SponsorPayController INSTANCE = new SponsorPayController();
	public void Show() { }
	public void requestNewCoins() { }
}
