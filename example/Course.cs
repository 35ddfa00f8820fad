// The course scene, built in code as the engine would load it: each object with its inspector
// values, blank placeholders for art and sound. The start and the tests both load it from here.
using UnityEngine;
using TouchScript.Gestures;

public static class Course {
	/// <summary>
	/// Layers 8 and 9 become the masks 1 &lt;&lt; 8 = 256 and 1 &lt;&lt; 9 = 512 below;
	/// Physics.RaycastAll keeps a box only when its layer's bit is set in the mask, so these
	/// numbers must match the layer given to each ground and wall.
	/// </summary>
	public const int GroundLayer = 8, WallLayer = 9, HoleCount = 30;

	/// <summary>Begins a fresh world and loads the course into it; no frame has run yet.</summary>
	public static void Load() {
		// Begin empties the world's object list and coroutines and resets time, PlayerPrefs ints,
		// audio volume, fog, ads and analytics, so a second Load starts from nothing; it must run
		// before any object is made here.
		Driver.Begin();
		var course = Make("Course").AddComponent<CourseController>();
		course.gameObject.AddComponent<AudioSource>();
		course.gameObject.AddComponent<DragGesture>();
		course._AudioClips = new[] { new AudioClip("Title", 10), new AudioClip("Music1", 10), new AudioClip("Music2", 10) };
		course._GroundLayerMask = 1 << GroundLayer;

		course._Holes = new HoleController[HoleCount];
		// Holes sit 50 apart along x, so hole 29 is at x = 1450; each ground is only 10 wide, so
		// neighbouring holes never touch.
		for (int i = 0; i < HoleCount; i++) course._Holes[i] = Hole(i);
		var chute = Make("Chute", course._Holes[0].transform, new Vector3(-3, 0.5f, 12));
		Box(chute, new Vector3(2, 2, 2), true);
		// The exit hangs under the chute's parent, hole 0, not under the chute, so its local (0,
		// 0.5, 20) is measured from hole 0.
		chute.AddComponent<ChuteController>()._ExitTransform = Make("ChuteExit", chute.transform.parent, new Vector3(0, 0.5f, 20)).transform;

		var ball = Make("Ball", null, new Vector3(0, 0.5f, -10));
		Box(ball, new Vector3(1, 1, 1), false);
		ball.AddComponent<AudioSource>();
		var body = ball.AddComponent<Rigidbody>();
		// Each 0.02 s physics step multiplies the velocity by 1 - 1 * 0.02 = 0.98, so after one
		// second about 0.98^50 ≈ 0.36 of the speed is left.
		body.drag = 1;

		var rig = Make("Rig").AddComponent<BallAttachmentController>();
		rig.gameObject.AddComponent<AudioSource>();
		rig._BallTransform = ball.transform;
		rig._BallRigidBody = body;
		rig._BallHit = new AudioClip("Hit", 0.2f);
		rig._BallInGoal = new AudioClip("InGoal", 1);
		rig._Ah = new AudioClip("Ah", 1);
		rig._Applause = new AudioClip("Applause", 2);
		// As a child of the rig, the camera keeps its offset of 30 up and 40 back as the rig
		// moves.
		var camera = Make("Camera", rig.transform, new Vector3(0, 30, -40));
		camera.AddComponent<Camera>();
		course._CameraShake = camera.AddComponent<CameraShake>();
		var clearSight = camera.AddComponent<ClearSight>();
		clearSight._Walls = 1 << WallLayer;
		clearSight.DistanceToPlayer = 60;
		var hide = camera.AddComponent<HideObjects>();
		hide.WatchTarget = ball.transform;
		hide.OccluderMask = 1 << WallLayer;
		course._Arrow = Make("Arrow");
		course._Arrow.AddComponent<ArrowController>();
		course._MenuCamera = Make("MenuCamera");
		course._MenuCamera.AddComponent<Camera>();

		course._TitlePanel = Make("TitlePanel");
		course._LevelSelectionPanel = Make("LevelSelectionPanel");
		var list = course._LevelSelectionPanel.transform;
		course._LevelSelectionArrowLeft = Make("LevelArrowLeft", list);
		course._LevelSelectionArrowRight = Make("LevelArrowRight", list);
		// These four arrays share one index: entry i of each holds level button i's number, par,
		// best score and lock.
		course._LevelNrLabels = new UILabel[10];
		course._LevelParLabels = new UILabel[10];
		course._LevelBestLabels = new UILabel[10];
		course._LevelIcons = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			course._LevelNrLabels[i] = Label("LevelNr" + i, list);
			course._LevelParLabels[i] = Label("LevelPar" + i, list);
			course._LevelBestLabels[i] = Label("LevelBest" + i, list);
			course._LevelIcons[i] = Make("LevelLock" + i, list);
		}
		course._GamePanel = Make("GamePanel");
		var game = course._GamePanel.transform;
		course._HitsLabel = Label("HitsLabel", game);
		course._HoleLabel = Label("HoleLabel", game);
		course._HitBallLabel = Label("HitBallLabel", game);
		course._GamePowerPanel = Make("GamePowerPanel", game);
		course._PowerLabel = Label("PowerLabel", course._GamePowerPanel.transform);
		course._PowerBar = Make("PowerBar", course._GamePowerPanel.transform).AddComponent<UISlider>();
		course._GameDirectionPanel = Make("GameDirectionPanel", game);
		course._MenuPanel = Make("MenuPanel");
		course._MenuLabel = Label("MenuLabel", course._MenuPanel.transform);
		// Report prints only labels with text, so these two show from the start, while the others
		// stay silent until a script fills them.
		course._MenuLabel.text = "Menu";
		course._SoundLabel = Label("SoundLabel", course._MenuPanel.transform);
		course._SoundLabel.text = "Sound On";
		course._InfoLabel = Label("InfoLabel", null);
		course._TutorialObject0 = Make("Tutorial0");
		course._TutorialObject1 = Make("Tutorial1");
		course._TutorialObject2 = Make("Tutorial2");

		Make("Title").AddComponent<MenuThings>();
		course._advertInfo = Make("Advert");
		var advert = course._advertInfo.AddComponent<loadAd>();
		advert.AdvertTexture = course._advertInfo.AddComponent<UITexture>();

		// Scenery comes before Driver.Load so that every object already exists when Awake and
		// OnEnable run; Start waits for the first Driver.Frame.
		Scenery();
		Driver.Load();
	}

	// A ground box on the ground layer from behind _Start to past _End, a goal trigger at _End, a
	// wall on the right side; the left side is open.
	static HoleController Hole(int i) {
		var hole = Make("Hole" + i, null, new Vector3(i * 50, 0, 0)).AddComponent<HoleController>();
		hole._Start = Make("Start" + i, hole.transform, new Vector3(0, 0.5f, 0)).transform;
		hole._End = Make("End" + i, hole.transform, new Vector3(0, 0.5f, 30)).transform;
		// Start and end differ only in z (0 to 30), so the start is turned to face +z.
		hole._Start.LookAt(hole._End);
		Box(hole._End.gameObject, new Vector3(3, 2, 3), true);
		hole._End.gameObject.AddComponent<GoalController>();
		// Ground centred at local z 15, 40 long and 1 thick: its top is at y = 0 and it spans z -5
		// to 35 and x -5 to 5.
		var ground = Make("Ground" + i, hole.transform, new Vector3(0, -0.5f, 15));
		ground.layer = GroundLayer;
		Box(ground, new Vector3(10, 1, 40), false);
		// Centred at x 7 and 4 wide, the wall spans x 5 to 9, flush with the ground's right edge,
		// and rises from y 0 to 10.
		var wall = Make("Wall" + i, hole.transform, new Vector3(7, 5, 15));
		wall.layer = WallLayer;
		Box(wall, new Vector3(4, 10, 40), false);
		wall.AddComponent<MeshRenderer>();
		wall.AddComponent<CollisionController>();
		return hole;
	}

	static void Scenery() {
		var clouds = Make("Clouds");
		clouds.AddComponent<MeshRenderer>();
		clouds.AddComponent<CloudFlow>();
		var sprite = Make("Sprite");
		sprite.AddComponent<MeshRenderer>();
		var scroller = sprite.AddComponent<UVScroller>();
		scroller._LoopForever = false;
		scroller._RepeatsMax = 2;
		Make("Swarm").AddComponent<SwarmCenter>().speed = 30;
		// The spline runs through Point0, Point1 and Point2 in child order: 20 along x, then 20
		// along z, 40 in all.
		var path = Make("Path", null, new Vector3(0, 0, -100)).AddComponent<Spline>();
		Make("Point0", path.transform, new Vector3(0, 0, 0));
		Make("Point1", path.transform, new Vector3(20, 0, 0));
		Make("Point2", path.transform, new Vector3(20, 0, 20));
		var boat = Make("Boat").AddComponent<SplineAnimator>();
		boat.spline = path;
		boat.wrapMode = WrapMode.PingPong;
		boat.speed = 0.1f;
		var rocks = Make("Rocks", null, new Vector3(0, 0, -50));
		rocks.AddComponent<MeshRenderer>();
		rocks.AddComponent<MeshFilter>();
		rocks.AddComponent<CombineMeshes>();
		for (int i = 0; i < 2; i++) {
			var rock = Make("Rock" + i, rocks.transform, new Vector3(10 * i, 0, 0));
			rock.AddComponent<MeshRenderer>();
			rock.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up } };
		}
		var flag = Make("Flag");
		var animation = flag.AddComponent<Animation>();
		animation.AddClip("Wave");
		animation.AddClip("Idle");
		flag.AddComponent<AnimationSpeedController>()._AnimationSpeed = 0.5f;
	}

	/// <summary>
	/// The parent is set before the local position, so the position counts from the parent; with no
	/// parent it is a world position, and the default places the object at the origin.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, Vector3 position = default) {
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}

	static void Box(GameObject go, Vector3 size, bool trigger) {
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
	}

	static UILabel Label(string name, Transform parent) {
		return Make(name, parent).AddComponent<UILabel>();
	}
}
