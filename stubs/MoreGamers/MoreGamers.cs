// Stand-in for the MoreGamers house-banner SDK, a plain stand-in: each banner request delivers a
// new blank texture of the requested size and a placeholder store link to MoreGamersListener.
using UnityEngine;

namespace MG.Utils {
	public class Singleton<T> where T : new() {
		public static readonly T Instance = new T();
	}
}

namespace MG.Enums {
	public enum BannerSize { Small_320x50_Mobile_Banner }
}

namespace MG.Events {
	public class EventBannerArgs : System.EventArgs {
		public Texture2D Image;
		public string ClickURL;
	}
}

public class MoreGamers {
	public void banner(MG.Enums.BannerSize size) {
		MoreGamersListener.m_bannerTexture = new Texture2D(320, 50);
		MoreGamersListener.m_URLToOpen = "https://store.example/banner";
	}
}

public static class MoreGamersListener {
	public static Texture2D m_bannerTexture;
	public static string m_URLToOpen;
}
