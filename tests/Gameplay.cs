// One short test for each thing the game does, played from the loaded course.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts where the Play constructor leaves it: course loaded, one frame run and the
/// console captured in a fresh Log, so log assertions see only what this test wrote.
/// </summary>
public class Gameplay : Play {
	[Fact]
	public void TitleScreen() {
		// Right after loading, the title clip is already playing.
		Assert.Equal("Title", Game.audio.clip.name);
		Assert.True(Game.audio.isPlaying);
		// On the title screen only the title panel and menu camera are active; the ball rig stays
		// off until a hole starts.
		Assert.True(Game._TitlePanel.activeSelf && Game._MenuCamera.activeSelf);
		Assert.False(Game._LevelSelectionPanel.activeSelf || Game._GamePanel.activeSelf || Game._MenuPanel.activeSelf);
		Assert.False(Rig.gameObject.activeSelf);
	}

	[Fact]
	public void LevelList() {
		// Prefs keys use the zero-based slot, so "levelbest1" shows on _LevelBestLabels[1], whose
		// number label reads "2".
		PlayerPrefs.SetInt("levelbest1", 4);
		Tap("Course", "PlayButtonPressed");
		Assert.True(Game._LevelSelectionPanel.activeSelf);
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }, Game._LevelNrLabels.Select(l => l.text));
		Assert.Equal("BEST: 4", Game._LevelBestLabels[1].text);
		// Among the first three slots only slot 0 has its icon hidden.
		Assert.Equal(new[] { false, true, true }, Game._LevelIcons.Take(3).Select(i => i.activeSelf));
		// One right tap moves a whole page of ten, so the first label goes from "1" to "11".
		Tap("Course", "LevelSelectionRightPressed");
		Assert.Equal("11", Game._LevelNrLabels[0].text);
	}

	[Fact]
	public void StartAHole() {
		// The rig is turned 40° first, so the later zero heading shows that starting a hole resets
		// the aim.
		Rig._Transform.Rotate(0, 40, 0);
		Tap("Course", "PlayButtonPressed");
		Tap("Course", "Level0Selected");
		Assert.Equal(Game._Holes[0]._Start.position, Ball.position);
		Assert.Equal(0, Heading, 2);
		// Starting a hole requests an interstitial ad, seen only as a log line.
		Assert.Contains("Ad loaded", Log.ToString());
		Assert.Equal("Hits: 0", Game._HitsLabel.text);
		Assert.Equal(100.5f, Rig._Transform.position.y, 2);
		// Precision 1 rounds both values, so the overview must take about 3 s of game time before
		// aiming opens.
		Assert.Equal(3, Until(() => Game._CourseState == CourseState.WaitingToHit), 1);
		float power = Game._PowerValue;
		Driver.Run(0.5f);
		// Power climbs 25 in 0.5 s, which is 50 per second while it is below the top of the bar.
		Assert.Equal(power + 25, Game._PowerValue, 1);
	}

	[Fact]
	public void AimByDrag() {
		StartHole();
		Drag(100);
		// A 100-unit horizontal drag turns the rig 20°, for example from heading 0 to heading 20.
		Assert.Equal(20, Heading, 1);
	}

	[Fact]
	public void Hit() {
		StartHole();
		Drag(100);
		// Power is read after 0.4 s of build-up, just before the tap, because it keeps changing
		// every frame.
		Driver.Run(0.4f);
		float power = Game._PowerValue;
		Tap("Course", "HitBallButton");
		Assert.Equal("Hits: 1", Game._HitsLabel.text);
		// The launch velocity is the rig's forward direction scaled by the power value at the
		// moment of the hit.
		Near(Rig._Transform.forward * power, Rig._BallRigidBody.velocity);
		Assert.False(Game._GamePowerPanel.activeSelf || Game._GameDirectionPanel.activeSelf || Game._Arrow.activeSelf);
	}

	[Fact]
	public void BallComesToRest() {
		StartHole();
		Drag(100);
		Shoot();
		// Shoot waits until the ball stops moving; the hole then goes back to waiting for the next
		// hit.
		Assert.Equal(CourseState.WaitingToHit, Game._CourseState);
		Vector3 toHole = Game._Holes[0]._End.position - Ball.position;
		// Once the ball rests, the rig turns to face the cup: expected heading is atan2(x, z) of
		// the ball-to-cup vector.
		Assert.Equal(System.Math.Atan2(toHole.x, toHole.z) * Mathf.Rad2Deg, Heading, 1);
	}

	[Fact]
	public void HoleTheBall() {
		StartHole();
		// With the straight start heading, 0.8 s of power sinks hole 0 on this course in one hit.
		Driver.Run(0.8f);
		Shoot();
		Assert.Equal(CourseState.InGoal, Game._CourseState);
		Assert.Equal("Hole In One!\n\nTap To\nContinue", Game._InfoLabel.text);
		// The cup and applause sounds follow within 1.1 s of sinking.
		Driver.Run(1.1f);
		Assert.Contains("Ball plays InGoal", Log.ToString());
		Assert.Contains("Rig plays Applause", Log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("levelbest0"));
		// Continuing saves the best, raises the unlock count to 2 and places the ball on hole 1's
		// start.
		Tap("Course", "clickControl");
		Assert.Equal(1, Game._HoleIndex);
		Assert.Equal(2, PlayerPrefs.GetInt("levelsUnlocked"));
		Assert.Equal(Game._Holes[1]._Start.position, Ball.position);
	}

	[Fact]
	public void NineHitRule() {
		StartHole();
		// Nine shots without aiming or waiting never reach the cup, but the ninth hit ends the
		// hole anyway.
		for (int i = 0; i < 9; i++) Shoot();
		Assert.Equal(CourseState.InGoal, Game._CourseState);
		// The nine-hit rule moves the ball onto the cup and reports the count in the label.
		Assert.Equal(Game._Holes[0]._End.position, Ball.position);
		Assert.Equal("Hole In\n9 Hits\n\nTap To\nContinue", Game._InfoLabel.text);
	}

	[Fact]
	public void PauseMenu() {
		StartHole();
		Tap("Course", "MenuButton");
		Assert.True(Game._MenuPanel.activeSelf && !Game._GamePanel.activeSelf);
		// A time scale of 0 makes Time.Advance add nothing, so game time stops while the menu is
		// open.
		Assert.Equal(0, Time.timeScale);
		Tap("Course", "MenuButton");
		Assert.True(!Game._MenuPanel.activeSelf && Game._GamePanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Chute() {
		StartHole();
		// A short left drag plus 0.4 s of power sends the ball into the chute entry.
		Drag(-70);
		Driver.Run(0.4f);
		Tap("Course", "HitBallButton");
		Until(() => !Ball.gameObject.activeSelf);
		Assert.Contains("Ball plays InGoal", Log.ToString());
		// The ball reappears about 1 s after vanishing, at ChuteExit, moving 10 along +z.
		Assert.Equal(1, Until(() => Ball.gameObject.activeSelf), 2);
		Assert.Equal(GameObject.Find("ChuteExit").transform.position, Ball.position);
		Assert.Equal(new Vector3(0, 0, 10), Rig._BallRigidBody.velocity);
	}

	[Fact]
	public void Walls() {
		StartHole();
		// Hard right aim with little power makes the ball bounce back and forth between walls.
		Drag(450);
		Driver.Run(0.1f);
		Tap("Course", "HitBallButton");
		Driver.Run(2);
		// Splitting on the sound line gives one more piece than matches, so this counts exactly
		// two wall hits.
		Assert.Equal(2, Log.ToString().Split("Ball plays Hit").Length - 1);
		Assert.True(Rig._BallRigidBody.velocity.x < 0);
	}

	[Fact]
	public void CameraAndArrow() {
		StartHole();
		Driver.Run(0.5f);
		Transform camera = Rig._Camera.transform;
		// The camera stays 20 to 500 above the ball and looks at a point 7 above it.
		Assert.InRange(camera.position.y - Ball.position.y, 20, 500);
		Near((Ball.position + new Vector3(0, 7, 0) - camera.position).normalized, camera.forward);
		// With this aim Wall0 gets hidden after one frame, and its material alpha reads 0.8.
		Drag(-450);
		Driver.Frame();
		Assert.Equal(Ball.position, Game._Arrow.transform.position);
		Assert.Equal(Rig._Transform.rotation, Game._Arrow.transform.rotation);
		Renderer wall = GameObject.Find("Wall0").renderer;
		Assert.False(wall.enabled);
		Assert.Equal(0.8f, wall.material.color.a);
	}

	[Fact]
	public void Music() {
		// On the title screen the music changes after 10 s; with hole index 0 it becomes Music1.
		Driver.Run(10.1f);
		Assert.Equal("Music1", Game.audio.clip.name);
	}

	[Fact]
	public void MoreGames() {
		// Each button logs an analytics event and then opens its link; the trailing empty entry
		// comes from the final newline.
		foreach (var (button, category, url) in new[] {
			("MoreGames", "More Games", "http://m.publisher.example"),
			("MoreAps", "More Apps", "https://play.google.com/store/apps/developer?id=PUBLISHER_ID"),
			("moreGolf", "Ultimate Golf", "https://play.google.com/store/apps/details?id=com.examplepublisher.MiniGolfIslands") }) {
			// Clearing the log keeps earlier buttons' lines out of this comparison.
			Log.GetStringBuilder().Clear();
			Tap("Title", button);
			Assert.Equal(new[] { "Analytics hit: type=Event, category=" + category + ", screen=Clicked, session=end", "OpenURL " + url, "" },
				Log.ToString().Split(System.Environment.NewLine));
		}
	}

	[Fact]
	public void HouseBanner() {
		var shown = GameObject.Find("Advert").GetComponent<UITexture>();
		Texture first = shown.mainTexture;
		// The first banner texture is 320 wide and its display is logged during loading.
		Assert.Equal(320, first.width);
		Assert.Contains("screen=AdShown", Log.ToString());
		Tap("Advert", "visitStore");
		// The link opens on the tap, but the texture only changes after the next frame.
		Driver.Frame();
		Assert.Contains("OpenURL https://store.example/banner", Log.ToString());
		Assert.NotSame(first, shown.mainTexture);
		Assert.Contains("category=In House Adverts, action=Advert clicked by User", Log.ToString());
		Assert.Contains("screen=AdClicked", Log.ToString());
	}

	[Fact]
	public void InterstitialAds() {
		StartHole();
		Driver.Run(0.8f);
		// The game panel is turned off before the sinking shot to show that dismissing the
		// interstitial turns it back on.
		Game._GamePanel.SetActive(false);
		Log.GetStringBuilder().Clear();
		Shoot();
		// Line endings are normalized so the multi-line match works whatever newline the console
		// uses.
		Assert.Contains("Ad shown on screen\nAd loaded\nAd dismissed\nAnalytics hit: type=Event, category=External Advertisement, screen=AdDismissed",
			Log.ToString().ReplaceLineEndings("\n"));
		Assert.True(Game._GamePanel.activeSelf);
	}

	[Fact]
	public void Scenery() {
		Transform swarm = GameObject.Find("Swarm").transform;
		Quaternion before = swarm.rotation;
		Driver.Run(1);
		// The cloud texture scrolls 0.1 per second of game time.
		Assert.Equal(Time.time * 0.1f, GameObject.Find("Clouds").renderer.material.mainTextureOffset.x, 3);
		Assert.Equal(new Vector2(0.25f, 0.25f), GameObject.Find("Sprite").renderer.material.mainTextureScale);
		// After 1 s the swarm has turned 30° about the vertical axis.
		Near(before * Quaternion.Euler(0, 30, 0) * Vector3.forward, swarm.forward, 0.02f);
		// The boat sits on the path at parameter time × 0.1.
		Near(GameObject.Find("Path").GetComponent<Spline>().GetPositionOnSpline(Time.time * 0.1f), GameObject.Find("Boat").transform.position);
		Assert.Equal(new[] { new Vector3(0, 0, -50), new Vector3(0, 1, -50), new Vector3(10, 0, -50), new Vector3(10, 1, -50) },
			GameObject.Find("Rocks").GetComponent<MeshFilter>().mesh.vertices);
		Assert.False(GameObject.Find("Rock0").activeSelf);
		Assert.All(GameObject.Find("Flag").GetComponent<Animation>().Cast<AnimationState>(), s => Assert.Equal(0.5f, s.speed));
	}
}
