// Stand-in for the AdmobAdLib interstitial ad service, a plain stand-in: no ads are fetched or
// shown. A load readies one at once; showing one presents it and the player closes it at once.
// A load fails only when a test has asked that the next one fail.
namespace AdmobAdLib {
	public class AdmobAdAgent {
		public delegate void OnAdShown_Delegate();
		public delegate void OnPresentScreenInterstitial_Delegate();
		public delegate void OnDismissScreenInterstitial_Delegate();
		public delegate void OnReceiveAdInterstitial_Delegate();
		public delegate void OnFailedToReceiveAdInterstitial_Delegate(string error);

		#pragma warning disable CS0414 // banner ads: nothing here shows one
		public static event OnAdShown_Delegate OnAdShown;
		#pragma warning restore CS0414
		public static event OnPresentScreenInterstitial_Delegate OnPresentScreenInterstitial;
		public static event OnDismissScreenInterstitial_Delegate OnDismissScreenInterstitial;
		public static event OnReceiveAdInterstitial_Delegate OnReceiveAdInterstitial;
		public static event OnFailedToReceiveAdInterstitial_Delegate OnFailedToReceiveAdInterstitial;

		internal static void Reset() {
			OnAdShown = null;
			OnPresentScreenInterstitial = null;
			OnDismissScreenInterstitial = null;
			OnReceiveAdInterstitial = null;
			OnFailedToReceiveAdInterstitial = null;
		}

		internal static void Loaded(string error) {
			if (error == null) OnReceiveAdInterstitial?.Invoke();
			else OnFailedToReceiveAdInterstitial?.Invoke(error);
		}

		internal static void Shown() {
			OnPresentScreenInterstitial?.Invoke();
			OnDismissScreenInterstitial?.Invoke();
		}
	}

	public class AdmobAd {
		static AdmobAd _Instance = new AdmobAd();
		bool _Ready, _FailNext;

		public static AdmobAd Instance() { return _Instance; }

		internal static void Reset() {
			_Instance = new AdmobAd();
			AdmobAdAgent.Reset();
		}

		/// <summary>For tests: the next load fails.</summary>
		public void FailNextLoad() { _FailNext = true; }

		public void LoadInterstitialAd(bool isTesting) {
			bool fail = _FailNext;
			_FailNext = false;
			_Ready = !fail;
			AdmobAdAgent.Loaded(fail ? "no fill" : null);
		}

		public void ShowInterstitialAd() {
			if (!_Ready) return;
			_Ready = false;
			AdmobAdAgent.Shown();
		}
	}
}
