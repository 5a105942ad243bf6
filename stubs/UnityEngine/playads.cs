// Stand-in of the Java ad plugin com.example.googleplayplugin.playads (an ad service, not rebuilt):
// a requested interstitial counts as loaded at once, and showing it prints "ad shown" and uses it up.
using System;

namespace com.example.googleplayplugin
{
	public class playads
	{
		bool loaded;

		public void playintads(string unitId)
		{
			Console.WriteLine("ad request " + unitId);
			loaded = true;
		}

		public bool isInterstitialLoaded() => loaded;

		public void displayInterstitial()
		{
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine("ad shown");
		}
	}
}
