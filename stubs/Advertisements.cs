// A plain stand-in for the Unity Ads service, written for these scripts: not Unity's code.
// No ad is fetched or played: it records the placements shown and reports each one finished.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed , Skipped , Finished }

	public class ShowOptions {

		public Action<ShowResult> resultCallback ;
	}

	public static class Advertisement {

		public static bool Initialized ;
		public static readonly List<string> Shown = new List<string>();

		public static void Initialize (string gameId , bool testMode) => Initialized = true;

		public static bool IsReady () => Initialized;

		public static void Show (string placementId) => Show(placementId , new ShowOptions());

		public static void Show (string placementId , ShowOptions showOptions) {
			Shown.Add(placementId);
			showOptions.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
