/// <summary>
/// The game's analytics tracker, shared by every script that sends a hit.
/// </summary>
public class Analytics {
	
	public static GoogleUniversalAnalytics gua {
		get { return GoogleUniversalAnalytics.Instance; }
	}
}
