// Stand-in for the Chartboost SDK (ad service): remembers which interstitials were cached and prints those shown.
using System.Collections.Generic;
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		static readonly HashSet<string> cached = new HashSet<string>();

		/// Caches an interstitial for the location; it is ready at once.
		public static void cacheInterstitial(string location)
		{
			Host.Log?.WriteLine("Chartboost: cache interstitial \"" + location + "\"");
			cached.Add(location ?? "");
		}

		public static bool hasCachedInterstitial(string location)
		{
			return cached.Contains(location ?? "");
		}

		/// Shows the location's interstitial; a cached one is used up by the showing.
		public static void showInterstitial(string location)
		{
			bool wasCached = cached.Remove(location ?? "");
			Host.Log?.WriteLine("Chartboost: show interstitial \"" + location + "\"" + (wasCached ? "" : " (not cached)"));
		}
	}
}
