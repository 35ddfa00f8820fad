/*
 * Runs the flow of a golf course game as a state machine kept in _CourseState. SetCourseState does
 * the entry work for each state, and Update drives two things: the swinging power value while
 * waiting to hit, and detecting when the ball has come to rest. UI button handlers and
 * clickControl, the tap handler, move between states. SetHole resets the per-hole fields and
 * starts HoleOverview, which enters WaitingToHit after three seconds. PlayerPrefs keeps the
 * unlocked level count under "levelsUnlocked" and a best score per hole under "levelbest" plus the
 * hole index.
 */
using System.Collections;
using Gamelogic;
using UnityEngine;
using System.Collections.Generic;
using TouchScript.Gestures;
using AdmobAdLib;

public class CourseController : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so other components such as GoalController can reach the controller
	/// statically.
	/// </summary>
	public static CourseController Instance;
	/// <summary>
	/// Static and shared by all instances; entering LevelSelection replaces it with the stored
	/// value, which defaults to 1.
	/// </summary>
	public static int _LevelsUnlocked = 12;
	
	public HoleController[] _Holes;
	public int _HoleIndex;
	public LayerMask _GroundLayerMask;

	/// <summary>
	/// The ball goes back here after out of bounds. It is set before each hit and whenever the ball
	/// comes to rest over ground, and SetHole resets it to (-999,-999,-999).
	/// </summary>
	public Vector3 _LastPosition		= new Vector3(-999,-999,-999);
	public Transform _LastTransform;
	public bool _ShouldUpdate		= true;
	public bool _ShowingTutorial	= false;

	/// <summary>
	/// Seconds the ball has stayed slow during BallMoving; above 1.5 the shot ends.
	/// </summary>
	public float _IdleTimer			= 0;
	/// <summary>
	/// Held between 1 and 100 while waiting to hit and passed to HitBall.
	/// </summary>
	public float _PowerValue		= 0;
	public float _DownTimer			= 0;
	
	private bool _IsPlacingBall;
	private bool _IsOutOfBounds;
	private bool _IsInGoal;
	private bool _IsCourseOver;
	private bool _IsOutOfBoundsCoroutine = false;
	
	/// <summary>
	/// Change in power per second, with its sign flipped at each bound; at 50 a sweep from 1 to 100
	/// takes about two seconds.
	/// </summary>
	private float _PowerModifier	= 50;
	
	public GameObject _GamePowerPanel;
	public GameObject _GameDirectionPanel;
	public GameObject _GamePanel;
	public GameObject _MenuPanel;
	public GameObject _LeftArrowButton;
	public GameObject _RightArrowButton;
	
	public GameObject _advertInfo;
	
	public UILabel _InfoLabel;
	public UILabel _PowerLabel;
	public UILabel _HitBallLabel;
	public UILabel _HitsLabel;
	public UILabel _HoleLabel;
	public UILabel _MenuLabel;
	public UILabel _SoundLabel;
	
	private Quaternion _OriginalOrientation;
	
	private int _Direction;
	private int _PowerDirection;
	
	/// <summary>
	/// Hits on the current hole; it is also the score saved as a best.
	/// </summary>
	private int _Score;

	public GameObject _Laser;
	public GameObject _Pointer;
	public GameObject _Arrow;
	
	public AudioClip[] _AudioClips;
	private AudioSource _MusicAudioSource;
	
	public GameObject _TutorialObject0;
	public GameObject _TutorialObject1;
	public GameObject _TutorialObject2;
	
	public UISlider _PowerBar;
	
	public CourseState _CourseState;
	
	public GameObject _TitlePanel;
	public GameObject _LevelSelectionPanel;
	public GameObject _LevelSelectionArrowLeft;
	public GameObject _LevelSelectionArrowRight;
	private int _LevelSelectionIndex = 0;
	
	public UILabel[] _LevelNrLabels;
	public UILabel[] _LevelParLabels;
	public UILabel[] _LevelBestLabels;
	public GameObject[] _LevelIcons;

	public GameObject _MenuCamera;
	
	public CameraShake _CameraShake;
	/// <summary>
	/// Start sets this to a whole number from 15 to 29, because integer Random.Range excludes its
	/// upper bound.
	/// </summary>
	public float _CameraShakeTimer = 0.0f;
	
	/// <summary>
	/// Returns early when the state is unchanged, so entry work never runs twice in a row.
	/// _CourseState is assigned only after the switch, so code inside the switch still sees the
	/// previous state.
	/// </summary>
	private void SetCourseState(CourseState state) {
		if (_CourseState == state) return;
		
		switch (state) {
			case CourseState.Title:
				_TitlePanel.SetActive(true);
				_LevelSelectionPanel.SetActive(false);
				_GamePanel.SetActive(false);
				_MenuPanel.SetActive(false);
				BallAttachmentController.Instance.gameObject.SetActive(false);
				_MenuCamera.SetActive(true);
				RenderSettings.fogDensity = 0.001f;
				break;
			case CourseState.LevelSelection:
				_LevelsUnlocked = PlayerPrefs.GetInt("levelsUnlocked",1);
				_TitlePanel.SetActive(false);
				_LevelSelectionPanel.SetActive(true);
				UpdateLevelSelection();
				break;
			case CourseState.WaitingToHit:
				_GamePowerPanel.SetActive(true);
				_GameDirectionPanel.SetActive(true);
				_Arrow.SetActive(true);
				_InfoLabel.gameObject.SetActive(false);
				_advertInfo.gameObject.SetActive(false);
				BallAttachmentController.Instance._IsOverView = false;
				BallAttachmentController.Instance._BallRigidBody.isKinematic = true;
				// The modifier may be negative from the last sweep, so this makes power rise again
				// from 1.
				_PowerModifier = Mathf.Abs(_PowerModifier);
				_PowerValue = 1;
				BallAttachmentController.Instance.InitCamera();
				
				// After the first hit, the view is aligned toward the hole's end; before the first
				// hit, the setup from SetBall is kept.
				if (_Score > 0) {
					BallAttachmentController.Instance.AlignToHole(_Holes[_HoleIndex]._End);
				}
				break;
			case CourseState.BallMoving:
				// Saved before the hit, so going out of bounds on this shot returns the ball to
				// where it was struck.
				_LastPosition = BallAttachmentController.Instance._BallTransform.position;
				_ShouldUpdate = true;
				// The hit is counted before the ball moves, so the InGoal text and best score
				// include it.
				AddPutt();
				BallAttachmentController.Instance.HitBall(_PowerValue);
				_GamePowerPanel.SetActive(false);
				_GameDirectionPanel.SetActive(false);
				_IdleTimer = 0;
				_Arrow.SetActive(false);
				break;
			case CourseState.OOB:
				_ShouldUpdate = false;
				_IsOutOfBounds = true;
				BallAttachmentController.Instance._BallRigidBody.isKinematic = true;
				_GamePowerPanel.SetActive(false);
				_GameDirectionPanel.SetActive(false);
				_InfoLabel.gameObject.SetActive(true);
				_advertInfo.gameObject.SetActive(true);
				_InfoLabel.text = "Out\nOf\nBounds\n\nTap To\nContinue";
				BallAttachmentController.Instance.OutOfBounds();
				break;
			case CourseState.InGoal:
				_Arrow.SetActive(false);
				BallAttachmentController.Instance._BallRigidBody.isKinematic = true;
				_GamePowerPanel.SetActive(false);
				_GameDirectionPanel.SetActive(false);
				_InfoLabel.gameObject.SetActive(true);
				if(!_advertInfo.activeSelf)
				{
					_advertInfo.gameObject.SetActive(true);
				}
				if (_Score == 1) {
					_InfoLabel.text = "Hole In One!\n\nTap To\nContinue";
				}
				else {
					_InfoLabel.text = "Hole In\n" + _Score + " Hits\n\nTap To\nContinue";
				}

				_ShouldUpdate = false;
				BallAttachmentController.Instance.InGoal( _Score == 1 );
				_IsInGoal = true;
				// 99 stands in when no best is stored, so a first finish below 99 is always saved;
				// lower is better. For example, hole index 3 uses the key "levelbest3".
				int bestScore = 99;
				if(PlayerPrefs.HasKey("levelbest" + _HoleIndex ))
				{
					bestScore = PlayerPrefs.GetInt( "levelbest" + _HoleIndex );
				}
				if(_Score < bestScore)
				{
					PlayerPrefs.SetInt( "levelbest" + _HoleIndex, _Score );
					PlayerPrefs.Save();
				}
				break;
			case CourseState.TooManyHits:
				_ShouldUpdate = false;
				_IsOutOfBounds = true;
				BallAttachmentController.Instance._BallRigidBody.isKinematic = true;
				_GamePowerPanel.SetActive(false);
				_GameDirectionPanel.SetActive(false);
				_InfoLabel.gameObject.SetActive(true);
				_advertInfo.gameObject.SetActive(true);
				// A tap here reaches RestartButton through clickControl, which replays the same
				// hole.
				_InfoLabel.text = "Too\nMany\nHits\n\nTap To\nRestart";
				break;
		}
		_CourseState = state;
	}

	/// <summary>
	/// Shows pages of ten levels, with the page start clamped to 0..20, which gives levels 1-10,
	/// 11-20 and 21-30. An icon is active when its level is not yet unlocked. For example, with 12
	/// unlocked on page 10, slots 0 and 1 hide their icons and slots 2 to 9 show theirs. GetInt
	/// returns 0 when no key is stored, so unplayed levels read "BEST: 0".
	/// </summary>
	private void UpdateLevelSelection() {
		if(_LevelSelectionIndex <= 0) {
			_LevelSelectionIndex = 0;
			_LevelSelectionArrowLeft.SetActive(false);
		} else if(_LevelSelectionIndex >=20) {
			_LevelSelectionIndex = 20;
			_LevelSelectionArrowRight.SetActive(false);
		} else {
			_LevelSelectionArrowLeft.SetActive(true);
			_LevelSelectionArrowRight.SetActive(true);
		}
		for(int i = 0; i < 10; i++) {
			if(i+_LevelSelectionIndex < _LevelsUnlocked) {
				_LevelIcons[i].SetActive(false);
			} else {
				_LevelIcons[i].SetActive(true);
			}
		}
		for(int i = 0; i < 10; i++) {
			_LevelNrLabels[i].text   = ""+(i+_LevelSelectionIndex+1);
			_LevelBestLabels[i].text = "BEST: "+ PlayerPrefs.GetInt( "levelbest" + (i+_LevelSelectionIndex) );
		}
	}

	/// <summary>
	/// Writing the state directly skips LevelSelection's entry work. Because the state is no longer
	/// WaitingToHit, the later WaitingToHit from HoleOverview is not skipped.
	/// </summary>
	public void RestartButton() {
		_CameraShake.StopShake();
		_CourseState = CourseState.LevelSelection;
		SetHole();
	}
	
	public void QuitButton() {
		_CameraShake.StopShake();
		SetCourseState(CourseState.Title);
	}
	
	/// <summary>
	/// Toggles the pause menu, and timeScale 0 freezes Update's time-based changes. Ignored while
	/// out of bounds, in the goal, course over or placing the ball.
	/// </summary>
	public void MenuButton() {	
		
		if (_IsOutOfBounds || _IsInGoal || _IsCourseOver || _IsPlacingBall) return;
		
		if (_MenuPanel.activeSelf) {
			_GamePanel.SetActive(true);
			_MenuPanel.SetActive(false);
			Time.timeScale = 1;
		}
		else {
			_GamePanel.SetActive(false);
			_MenuPanel.SetActive(true);
			Time.timeScale = 0;
		}
	}
	
	public void SoundButton() {
		// Only an exact volume of 1 counts as on; any other volume is switched to 1.
		if (AudioListener.volume == 1) {
			AudioListener.volume = 0;
			_SoundLabel.text = "Sound Off";
		}
		else {
			AudioListener.volume = 1;
			_SoundLabel.text = "Sound On";
		}
	}
	
	public void HitBallButton() {
		if (_PowerValue > 0) SetCourseState(CourseState.BallMoving);
	}
		
	/// <summary>
	/// Shows three tutorial objects for three seconds each, nine seconds in all, then brings back
	/// the arrow and updating.
	/// </summary>
	private IEnumerator ShowTutorialCoroutine() {
		_GamePowerPanel.SetActive(true);
		_GameDirectionPanel.SetActive(true);
		_Arrow.SetActive(false);
		_ShowingTutorial = true;
		_TutorialObject0.SetActive(true);
		_TutorialObject1.SetActive(false);
		yield return new WaitForSeconds(3);
		
		_TutorialObject0.SetActive(false);
		_TutorialObject1.SetActive(true);
		yield return new WaitForSeconds(3);
		
		_TutorialObject1.SetActive(false);
		_TutorialObject2.SetActive(true);
		yield return new WaitForSeconds(3);
				
		_TutorialObject2.SetActive(false);
		_ShowingTutorial = false;
		_Arrow.SetActive(true);
		_ShouldUpdate = true;
		yield return null;
	}
	
	/// <summary>
	/// A new press resets the hold timer.
	/// </summary>
	public void LeftButton() {
		_Direction = -1;
		_DownTimer = 0;
	}
	
	public void RightButton() {
		_Direction = 1;
		_DownTimer = 0;
	}
	
	public void DirectionButtonRelease() {
		_Direction = 0;
	}
	
	public void PlusButton() {
		_PowerDirection = 1;
		_DownTimer = 0;
	}
	
	public void MinusButton() {
		_PowerDirection = -1;
		_DownTimer = 0;
	}
	
	public void PowerButtonRelease() {
		_PowerDirection = 0;
	}                      

	void OnApplicationPause(bool pauseStatus) {
	
	}
	
	private void Awake() {
		Instance = this;
	}
	
	/// <summary>
	/// The state is forced to None first, so the Title transition isn't skipped if the serialized
	/// field already holds Title. Clip 0 plays until Update picks the next clip.
	/// </summary>
	private void Start() {
		addEvents();
		
		_MusicAudioSource = audio;
		_MusicAudioSource.clip = _AudioClips[0];
		_MusicAudioSource.Play();
		_CourseState = CourseState.None;
		SetCourseState(CourseState.Title);
		_CameraShakeTimer = Random.Range(15,30);
	}

	private void addEvents()
	{
		// Both the shown and present-interstitial events go to adShown.
		AdmobAdAgent.OnAdShown += new AdmobAdAgent.OnAdShown_Delegate(adShown);
		AdmobAdAgent.OnPresentScreenInterstitial += new AdmobAdAgent.OnPresentScreenInterstitial_Delegate(adShown);
		AdmobAdAgent.OnDismissScreenInterstitial += new AdmobAdAgent.OnDismissScreenInterstitial_Delegate(dismissAd);
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += new AdmobAdAgent.OnFailedToReceiveAdInterstitial_Delegate(adFailed);
		AdmobAdAgent.OnReceiveAdInterstitial += new AdmobAdAgent.OnReceiveAdInterstitial_Delegate(adLoaded);
		
	}

	/// <summary>
	/// Removal with new delegate instances still works, because delegates compare equal when their
	/// target and method match.
	/// </summary>
	private void OnDestroy()
	{
		AdmobAdAgent.OnAdShown -= new AdmobAdAgent.OnAdShown_Delegate(adShown);
		AdmobAdAgent.OnPresentScreenInterstitial -= new AdmobAdAgent.OnPresentScreenInterstitial_Delegate(adShown);
		AdmobAdAgent.OnDismissScreenInterstitial -= new AdmobAdAgent.OnDismissScreenInterstitial_Delegate(dismissAd);
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= new AdmobAdAgent.OnFailedToReceiveAdInterstitial_Delegate(adFailed);
		AdmobAdAgent.OnReceiveAdInterstitial -= new AdmobAdAgent.OnReceiveAdInterstitial_Delegate(adLoaded);
	}

	private void adLoaded(){
		Debug.Log("Ad loaded");
	}
	
	private void adFailed(string err){
		// A failed load immediately requests another interstitial.
		AdmobAd.Instance().LoadInterstitialAd(true);
		Debug.Log("Failed to load Ad");
	}
	
	private void adShown(){
		Debug.Log("Ad shown on screen");
	}

	public void unPauseGame()
	{
		_GamePanel.SetActive(true);
		_MenuPanel.SetActive(false);
	}

	/// <summary>
	/// Restores the game panel, preloads the next interstitial and sends an analytics event for the
	/// dismissal.
	/// </summary>
	private void dismissAd(){
		unPauseGame();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Debug.Log("Ad dismissed");

		Analytics.gua.beginHit( GoogleUniversalAnalytics.HitType.Event );
		Analytics.gua.addEventCategory("External Advertisement");
		Analytics.gua.addScreenName("AdDismissed");
		Analytics.gua.addSessionControl(false);
		Analytics.gua.sendHit();
	}

	/// <summary>
	/// Resets per-hole state for _HoleIndex; an index past _Holes loads scene 0 instead. The power
	/// of 10 set here is shown during the overview; entering WaitingToHit resets it to 1.
	/// </summary>
	public void SetHole() {
		
		BallAttachmentController.Instance._BallRigidBody.isKinematic = true;
		AdmobAd.Instance().LoadInterstitialAd(true);
		_GamePanel.SetActive(true);
		_MenuPanel.SetActive(false);
		_ShouldUpdate = false;
		_ShowingTutorial = false;
		_Score = 0;
		_IdleTimer = 0;
		_HitsLabel.text = "Hits: 0";
		
		if (_HoleIndex < _Holes.Length) {
			
			_IsOutOfBounds			= false;
			_IsOutOfBoundsCoroutine = false;
			_IsInGoal				= false;
			_InfoLabel.gameObject.SetActive(false);
			_advertInfo.gameObject.SetActive(false);
			
			BallAttachmentController.Instance.SetBall(_Holes[_HoleIndex]);
			
			Time.timeScale = 1;
			_HitBallLabel.text  = "Hit Ball";
			_IsPlacingBall		= false;
			_IdleTimer			= 1.5f;
			_Direction			= 0;
			_PowerDirection		= 0;
			_PowerValue			= 10;
			_Arrow.SetActive(true);
			_PowerBar.value 	= _PowerValue/100f;
			_PowerLabel.text	= "Power: " + Mathf.RoundToInt(_PowerValue);
			_LastPosition = new Vector3(-999, -999, -999);
			
			// The overview returns control after three seconds by entering WaitingToHit.
			StartCoroutine( HoleOverview() );
			
		} else {
			_InfoLabel.text = "Loading Menu";
			Application.LoadLevel(0);
			CourseOver();
		}
	}
	
	/// <summary>
	/// Places the camera 100 units above the start and half the start-to-end distance behind it,
	/// looking at the midpoint. For example, start (0,0,0) and end (0,0,40) give dir (0,0,1), a
	/// half distance of 20, a camera at (0,100,-20) and a look point of (0,0,20).
	/// </summary>
	private IEnumerator HoleOverview() {
		
		_TitlePanel.SetActive(false);
		_LevelSelectionPanel.SetActive(false);
		BallAttachmentController.Instance.gameObject.SetActive(true);
		_MenuCamera.SetActive( false );
		_GamePanel.SetActive(false);
		_Arrow.SetActive(false);
		
		// A near plane of 50 is used during the overview and 15 afterwards.
		BallAttachmentController.Instance._Camera.nearClipPlane = 50;
		BallAttachmentController.Instance._IsOverView = true;
		RenderSettings.fogDensity = 0.001f;
		Vector3 pos = _Holes[_HoleIndex]._Start.position;
		Vector3 dir = ( _Holes[_HoleIndex]._End.position - pos ).normalized;
		float halfDistance = Vector3.Distance( pos, _Holes[_HoleIndex]._End.position ) / 2;
		pos = new Vector3(pos.x, pos.y + 100, pos.z);
		pos = pos + dir * -halfDistance;
		BallAttachmentController.Instance._Transform.position = pos;
		
		pos = _Holes[_HoleIndex]._Start.position;
		pos = pos + dir * halfDistance;
		BallAttachmentController.Instance._Camera.transform.LookAt( pos );
		
		yield return new WaitForSeconds(3);
		_GamePanel.SetActive(true);
		BallAttachmentController.Instance._IsOverView = false;
		BallAttachmentController.Instance._Camera.nearClipPlane = 15;
		_Arrow.SetActive(true);
		SetCourseState( CourseState.WaitingToHit );
		yield return null;
	}
	
	public void CourseOver() {
		Debug.Log("CourseOver");
		_IsCourseOver = true;
		_InfoLabel.text = "Game Over";
		MenuButton();
	}
	
	public void IsOutOfBounds(GameObject g) {
		// Ignored once the ball is in the goal, so a later boundary contact cannot replace the
		// result.
		if (_CourseState == CourseState.InGoal) return;
		SetCourseState(CourseState.OOB);
	}
	
	public void IsInGoal() {
		// The interstitial is requested on every call, even when the InGoal transition itself is
		// skipped as a repeat.
		AdmobAd.Instance().ShowInterstitialAd();
		SetCourseState(CourseState.InGoal);
	}
	
	private void AddPutt()  {
		_Score ++;
		_HitsLabel.text = "Hits: " + _Score;
	}
	
	private void Update() {
		// When a clip ends, the next is chosen by hole index: 0-9 uses clip 1, 10-19 clip 2, and
		// others clip 0.
		if(!_MusicAudioSource.isPlaying)
		{
			if(_HoleIndex < 10)
			{
				_MusicAudioSource.clip = _AudioClips[1];
				_MusicAudioSource.Play();
			}else if(_HoleIndex < 20)
			{
				_MusicAudioSource.clip = _AudioClips[2];
				_MusicAudioSource.Play();
			}else
			{
				_MusicAudioSource.clip = _AudioClips[0];
				_MusicAudioSource.Play();
			}
		}
		switch (_CourseState) {
			case CourseState.WaitingToHit:
				// For example, at 98 with a modifier of 50 and a 0.1 s frame, power reaches 103,
				// is clamped to 100, and the modifier becomes -50.
				_PowerValue += _PowerModifier * Time.deltaTime;
				if (_PowerValue > 100) {
					_PowerModifier *= -1;
					_PowerValue = 100;
				}
				else if (_PowerValue < 1) {
					_PowerModifier *= -1;
					_PowerValue = 1;
				}
				
				_PowerBar.value = _PowerValue / 100;
				break;
			
			case CourseState.BallMoving:
				// A squared speed of 4 means 2 units per second or slower.
				if( BallAttachmentController.Instance._BallRigidBody.velocity.sqrMagnitude <= 4f )
				{
					_IdleTimer += Time.deltaTime;
				}
				else
				{
					_IdleTimer = 0;
				}
				if (_IdleTimer > 1.5f) {
					// At nine or more hits, the ball is moved to the hole's end and counted as
					// holed.
					if(_Score >= 9)
					{
						BallAttachmentController.Instance._BallTransform.position = _Holes[_HoleIndex]._End.position;
						SetCourseState(CourseState.InGoal);
					}
					else
					{
						RaycastHit hit;
						// Casts down from one unit above the ball, up to 100 units, against ground
						// layers only; a miss means no ground under the ball.
						if(!Physics.Raycast( BallAttachmentController.Instance._BallTransform.position + Vector3.up, Vector3.down, out hit, 100, _GroundLayerMask )) {
							SetCourseState(CourseState.OOB);
						} else {
							_LastPosition = BallAttachmentController.Instance._BallTransform.position;
							SetCourseState(CourseState.WaitingToHit);
						}
					}					
				}
				break;
			case CourseState.OOB:
				break;
			case CourseState.InGoal:
				break;
			case CourseState.TooManyHits:
				break;
		}		
	}
	
	/// <summary>
	/// Handles a tap on the result screens; other states ignore it.
	/// </summary>
	public void clickControl() {
		switch ( _CourseState ) {
			case CourseState.InGoal:
				_HoleIndex++;
				if ( _HoleIndex < 30 ) {
					// For example, finishing index 4 makes _HoleIndex 5 and stores 6 levels
					// unlocked. The static count refreshes only when level selection is next
					// entered.
					if( _LevelsUnlocked < _HoleIndex+1) {
						PlayerPrefs.SetInt("levelsUnlocked",(_HoleIndex+1));
					}
					SetHole();
					// Set after SetHole, so a second tap no longer sees InGoal and cannot skip
					// another hole.
					_CourseState = CourseState.LevelSelection;
				} else {
					SetCourseState(CourseState.Title);
				}
				break;
			case CourseState.OOB:
				if(_Score >= 9)
				{
					BallAttachmentController.Instance._BallTransform.position = _Holes[_HoleIndex]._End.position;
					SetCourseState(CourseState.InGoal);
				}
				else
				{
					BallAttachmentController.Instance._BallTransform.position = _LastPosition;
					_IsOutOfBounds = false;
					SetCourseState( CourseState.WaitingToHit );
				}
				break;
			case CourseState.TooManyHits:
				RestartButton();
				break;
		}
	}

	void OnDrag( DragGesture gesture ) {
		// Drags are ignored while the camera shakes.
		if(_CameraShake.Shaking)
			{
				return;
			}
		if ( _CourseState == CourseState.WaitingToHit || _CourseState == CourseState.BallMoving ) {
			if ( gesture.DeltaMove.x < 0 ) {
				// Rotates by deltaX*10*deltaTime degrees about Y; for example, -30 over a 0.02 s
				// frame gives -6 degrees.
				BallAttachmentController.Instance._Transform.Rotate(0, (gesture.DeltaMove.x * 10 * Time.deltaTime), 0);
			} else if ( gesture.DeltaMove.x > 0 ) {
				BallAttachmentController.Instance._Transform.Rotate(0, (gesture.DeltaMove.x * 10 * Time.deltaTime), 0);
			}	
		}

	}

	public void Level0Selected()
	{
		// Slot 0 of the current page; locked levels are ignored. For example, on page 10 with 12
		// unlocked, slot 0 plays index 10.
		if( _LevelsUnlocked <= _LevelSelectionIndex) return;
		_HoleIndex = _LevelSelectionIndex;
		SetHole();
	}

	public void Level1Selected()
	{
		if( _LevelsUnlocked <= _LevelSelectionIndex+1) return;
		_HoleIndex = _LevelSelectionIndex+1;
		SetHole();
	}

	public void Level2Selected()
	{
		if( _LevelsUnlocked <= _LevelSelectionIndex+2) return;
		_HoleIndex = _LevelSelectionIndex+2;
		SetHole();
	}
	
	public void Level3Selected()
	{
		if( _LevelsUnlocked <= _LevelSelectionIndex+3) return;
		_HoleIndex = _LevelSelectionIndex+3;
		SetHole();
	}
	

	public void Level4Selected()
	{
		if( _LevelsUnlocked <= _LevelSelectionIndex+4) return;
		_HoleIndex = _LevelSelectionIndex+4;
		SetHole();
	}
	
	public void Level5Selected()
	{
		if( _LevelsUnlocked <= _LevelSelectionIndex+5) return;
		_HoleIndex = _LevelSelectionIndex+5;
		SetHole();
	}
	
	public void Level6Selected()
	{
		if( _LevelsUnlocked <= _LevelSelectionIndex+6) return;
		_HoleIndex = _LevelSelectionIndex+6;
		SetHole();
	}
	
	public void Level7Selected()
	{
		if( _LevelsUnlocked <= _LevelSelectionIndex+7) return;
		_HoleIndex = _LevelSelectionIndex+7;
		SetHole();
	}
	
	public void Level8Selected()
	{
		if( _LevelsUnlocked <= _LevelSelectionIndex+8) return;
		_HoleIndex = _LevelSelectionIndex+8;
		SetHole();
	}
	
	public void Level9Selected()
	{
		if( _LevelsUnlocked <= _LevelSelectionIndex+9) return;
		_HoleIndex = _LevelSelectionIndex+9;
		SetHole();
	}

	public void LevelSelectionLeftPressed()
	{
		// Moves one page; UpdateLevelSelection clamps the result to 0..20.
		_LevelSelectionIndex-=10;
		UpdateLevelSelection();
	}

	public void LevelSelectionRightPressed()
	{
		_LevelSelectionIndex+=10;
		UpdateLevelSelection();
	}

	public void PlayButtonPressed()
	{
		SetCourseState(CourseState.LevelSelection);
	}
	
}
