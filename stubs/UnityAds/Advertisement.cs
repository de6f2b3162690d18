// Stand-in for Unity Ads: it shows nothing and counts the ads it was asked to show.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static int shown;
		public static void Initialize (string gameId, bool testMode) { }
		public static void Show () { shown++; }
	}
}
