// Stand-in for the ad SDK: shows no ads, it prints what it would show or hide.
using System;

namespace AlneZo
{
	public class PhoenixAds
	{
		public static PhoenixAds Instance = new PhoenixAds();

		public void InterstitialForNormalUser()
		{
			Console.WriteLine("Ad: interstitial");
		}
	}

	public class MitaNia
	{
		public static MitaNia Instance = new MitaNia();

		public void RemoveAds()
		{
			Console.WriteLine("Ad: banner hidden");
		}
	}
}
