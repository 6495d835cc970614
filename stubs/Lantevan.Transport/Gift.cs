// Stand-in for the maker's ad-server transport (Lantevan.Transport: AdsTransport, GiftRemote;
// Lantevan.Transport.Data: Gift). The gift server refuses every code: no gift ever comes back.
using System.Collections;

namespace Lantevan.Transport
{
	public class GiftRemote
	{
		public static GiftRemote Create(string appId, string userId, string code) { return new GiftRemote(); }
	}

	public static class AdsTransport
	{
		public static Data.Gift gift;
		public static IEnumerator StartGetGift(GiftRemote remote)
		{
			gift = null;
			yield break;
		}
	}
}

namespace Lantevan.Transport.Data
{
	public class Gift
	{
		public int count;
		public int type;
	}
}
