// The rules, branches and error paths that play rests on, related cases grouped.
using UnityEngine;
using Xunit;

/// <summary>
/// Tests below build on one another's flows; each still starts from a freshly loaded course.
/// </summary>
public class Rules : Play {
	[Fact]
	public void LockedSlotIsIgnored() {
		// Slot 1 is locked on a fresh course, so picking it leaves the list open, loads no ad and
		// never starts the rig, even after the 3 s overview would have ended.
		Tap("Course", "PlayButtonPressed");
		Tap("Course", "Level1Selected");
		Assert.Equal(CourseState.LevelSelection, Game._CourseState);
		Assert.DoesNotContain("Ad loaded", Log.ToString());
		Driver.Run(3.1f);
		Assert.False(Rig.gameObject.activeSelf);
	}

	[Fact]
	public void PagesAreHeldBetween0And20() {
		Tap("Course", "PlayButtonPressed");
		Assert.False(Game._LevelSelectionArrowLeft.activeSelf);
		// Pages go 1 → 11 → 21, and a third right tap stays on 21 with the right arrow hidden.
		Tap("Course", "LevelSelectionRightPressed");
		Assert.True(Game._LevelSelectionArrowLeft.activeSelf && Game._LevelSelectionArrowRight.activeSelf);
		Tap("Course", "LevelSelectionRightPressed");
		Tap("Course", "LevelSelectionRightPressed");
		Assert.Equal("21", Game._LevelNrLabels[0].text);
		Assert.False(Game._LevelSelectionArrowRight.activeSelf);
		// Three left taps from 21 go 11 → 1, and the third is held at 1.
		Tap("Course", "LevelSelectionLeftPressed");
		Tap("Course", "LevelSelectionLeftPressed");
		Tap("Course", "LevelSelectionLeftPressed");
		Assert.Equal("1", Game._LevelNrLabels[0].text);
		Assert.False(Game._LevelSelectionArrowLeft.activeSelf);
	}

	[Fact]
	public void PowerBarTurnsAt100AndAt1() {
		StartHole();
		float top = 0, bottom = 100;
		// The top tracks the running maximum; Until stops once power falls below it, so the top is
		// the turning point.
		Until(() => (top = System.Math.Max(top, Game._PowerValue)) > Game._PowerValue);
		Assert.Equal(100, top);
		Until(() => (bottom = System.Math.Min(bottom, Game._PowerValue)) < Game._PowerValue);
		Assert.Equal(1, bottom);
		// The power bar shows power divided by 100, for example 50 as 0.5.
		Assert.Equal(Game._PowerValue / 100, Game._PowerBar.value);
	}

	[Fact]
	public void FinishKeepsALowerBestAndAHigherUnlock() {
		// A stored best of 0 and 5 unlocked levels survive a one-hit finish, because only a lower
		// best or a higher unlock count replaces the stored value.
		PlayerPrefs.SetInt("levelbest0", 0);
		PlayerPrefs.SetInt("levelsUnlocked", 5);
		StartHole();
		Driver.Run(0.8f);
		Shoot();
		Tap("Course", "clickControl");
		Assert.Equal(0, PlayerPrefs.GetInt("levelbest0"));
		Assert.Equal(5, PlayerPrefs.GetInt("levelsUnlocked"));
	}

	[Fact]
	public void LastHoleLeadsToTitle() {
		PlayerPrefs.SetInt("levelsUnlocked", 30);
		Tap("Course", "PlayButtonPressed");
		Tap("Course", "LevelSelectionRightPressed");
		Tap("Course", "LevelSelectionRightPressed");
		// Two page turns put slot 9 on hole 20 + 9 = 29, the last hole, and finishing it returns
		// to the title with the rig off.
		StartHole(9);
		Assert.Equal(29, Game._HoleIndex);
		Driver.Run(0.8f);
		Shoot();
		Tap("Course", "clickControl");
		Assert.True(Game._TitlePanel.activeSelf);
		Assert.False(Rig.gameObject.activeSelf);
	}

	[Fact]
	public void OutOfBoundsReturnsTheBallToItsShot() {
		StartHole();
		// A hard left aim with 0.3 s of power leaves the course: OOB screen, advert info and the
		// "Ah" sound.
		Drag(-450);
		Driver.Run(0.3f);
		Shoot();
		Assert.Equal(CourseState.OOB, Game._CourseState);
		Assert.Equal("Out\nOf\nBounds\n\nTap To\nContinue", Game._InfoLabel.text);
		Assert.True(Game._advertInfo.activeSelf);
		Assert.Contains("Ball plays Ah", Log.ToString());
		Tap("Course", "clickControl");
		// Continuing after out of bounds puts the ball back where the shot was taken.
		Assert.Equal(Game._Holes[0]._Start.position, Ball.position);
		Assert.Equal(CourseState.WaitingToHit, Game._CourseState);
	}

	[Fact]
	public void IsOutOfBoundsShowsTheScreenUnlessInTheGoal() {
		StartHole();
		Tap("Course", "HitBallButton");
		// IsOutOfBounds sent directly mid-shot shows the OOB screen, but after the ball is holed
		// it leaves InGoal unchanged.
		Tap("Course", "IsOutOfBounds");
		Assert.Equal(CourseState.OOB, Game._CourseState);
		Assert.Equal("Out\nOf\nBounds\n\nTap To\nContinue", Game._InfoLabel.text);
		Tap("Course", "clickControl");
		Driver.Run(0.8f);
		Shoot();
		Tap("Course", "IsOutOfBounds");
		Assert.Equal(CourseState.InGoal, Game._CourseState);
	}

	[Fact]
	public void NineHitRuleAfterOutOfBounds() {
		StartHole();
		for (int i = 0; i < 8; i++) Shoot();
		// The ninth hit goes out of bounds, and on continue the nine-hit rule wins: the ball goes
		// to the cup, not back to its shot.
		Tap("Course", "HitBallButton");
		Tap("Course", "IsOutOfBounds");
		Assert.Equal(CourseState.OOB, Game._CourseState);
		Tap("Course", "clickControl");
		Assert.Equal(CourseState.InGoal, Game._CourseState);
		Assert.Equal(Game._Holes[0]._End.position, Ball.position);
	}

	[Fact]
	public void MenuIsBlockedOnAResultScreen() {
		StartHole();
		Tap("Course", "IsOutOfBounds");
		// While a result screen is up the menu tap is ignored and time keeps running; after
		// continuing, the menu opens.
		Tap("Course", "MenuButton");
		Assert.False(Game._MenuPanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Tap("Course", "clickControl");
		Tap("Course", "MenuButton");
		Assert.True(Game._MenuPanel.activeSelf);
	}

	[Fact]
	public void SoundTogglesBothWays() {
		Tap("Course", "SoundButton");
		// Sound toggles the listener volume between 0 and 1 and relabels the button each time.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("Sound Off", Game._SoundLabel.text);
		Tap("Course", "SoundButton");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("Sound On", Game._SoundLabel.text);
	}

	[Fact]
	public void RestartReplaysTheHoleAndQuitLeaves() {
		StartHole();
		Driver.Run(0.4f);
		Tap("Course", "HitBallButton");
		Driver.Run(0.5f);
		// Restarting mid-shot resets the hit count, puts the ball back on the start and replays
		// the roughly 3 s overview.
		Tap("Course", "RestartButton");
		Assert.Equal("Hits: 0", Game._HitsLabel.text);
		Assert.Equal(Game._Holes[0]._Start.position, Ball.position);
		Assert.Equal(3, Until(() => Game._CourseState == CourseState.WaitingToHit), 1);
		Tap("Course", "QuitButton");
		Assert.Equal(CourseState.Title, Game._CourseState);
		Assert.True(Game._TitlePanel.activeSelf && !Rig.gameObject.activeSelf);
	}

	[Fact]
	public void MusicFollowsTheHoleGroup() {
		// Setting the hole index directly shows the music choice: index 15 picks Music2 and 25
		// picks Title, each after the next 10 s.
		Game._HoleIndex = 15;
		Driver.Run(10.1f);
		Assert.Equal("Music2", Game.audio.clip.name);
		Game._HoleIndex = 25;
		Driver.Run(10);
		Assert.Equal("Title", Game.audio.clip.name);
	}

	[Fact]
	public void DragIsIgnoredWhileShakingAndOutsideAiming() {
		Tap("Course", "PlayButtonPressed");
		Tap("Course", "Level0Selected");
		// Drags during the overview are dropped, and so are drags while the camera shake flag is
		// set.
		Drag(100);
		Assert.Equal(0, Heading, 2);
		Until(() => Game._CourseState == CourseState.WaitingToHit);
		Game._CameraShake.Shaking = true;
		Drag(100);
		Assert.Equal(0, Heading, 2);
	}

	[Fact]
	public void HideObjectsShowsAgainTheNextFrame() {
		StartHole();
		Drag(-450);
		Driver.Frame();
		// Re-aiming away and running another frame shows Wall0 again, so hiding lasts only while
		// it keeps being triggered.
		Drag(450);
		Driver.Frame();
		Assert.True(GameObject.Find("Wall0").renderer.enabled);
	}

	[Fact]
	public void UVScrollerHidesAfterItsRepeats() {
		Renderer sprite = GameObject.Find("Sprite").renderer;
		// The sprite is still shown at 1.5 s and hidden by 1.7 s, once its repeats are done.
		Driver.Run(1.5f);
		Assert.True(sprite.enabled);
		Driver.Run(0.2f);
		Assert.False(sprite.enabled);
	}

	[Fact]
	public void SplineAnimatorWrapModes() {
		var boat = GameObject.Find("Boat").GetComponent<SplineAnimator>();
		// Zero speed and zero passed time pin the boat at offSet 1.25, past the end of the
		// spline's range, and each wrap mode maps that to a different point.
		boat.speed = 0;
		boat.passedTime = 0;
		boat.offSet = 1.25f;
		foreach (var (mode, expected) in new[] {
			(WrapMode.Once, new Vector3(20, 0, -80)), (WrapMode.Loop, new Vector3(10, 0, -100)), (WrapMode.PingPong, new Vector3(20, 0, -90)) }) {
			boat.wrapMode = mode;
			Driver.Frame();
			Near(expected, boat.transform.position);
		}
		Assert.Equal(0, boat.transform.rotation.x);
	}

	[Fact]
	public void FailedInterstitialIsRetried() {
		// The first ad load fails and is logged; the ad is still shown after the hole, so loading
		// was tried again.
		AdmobAdLib.AdmobAd.Instance().FailNextLoad();
		StartHole();
		Assert.Contains("Ad loaded\nFailed to load Ad", Log.ToString().ReplaceLineEndings("\n"));
		Driver.Run(0.8f);
		Shoot();
		Assert.Contains("Ad shown on screen", Log.ToString());
	}

	[Fact]
	public void BannerTapBeforeAnyLinkDoesNothing() {
		// Reloading without running a frame lets the banner be tapped before it has a link, and no
		// URL is opened.
		Course.Load();
		Tap("Advert", "visitStore");
		Assert.DoesNotContain("OpenURL", Log.ToString());
	}
}
