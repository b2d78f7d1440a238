/*
 * Mission builds scene 4 in a single pass, and the order matters wherever one object is handed to
 * another. Level1 and Level2 exist before scene.levels takes them, the gyro before MnInput,
 * LayoutSetup before the pause buttons that call it, the enabler before QualityEvent's listener,
 * and the tunnel's ToggleObjects before the trigger that flips it. Each level object is created
 * inactive with its spawn point and its GPS trigger boxes. The two control sides share one
 * builder, and each side sits under a LayoutListener. Game code reaches the panels through the
 * singletons' fields that are set here.
 */
using System.Linq;
using UnityEngine;

namespace Host;

// Scene 4, the mission: a straight road along +z with the levels' GPS points, a red light and a one-way lane,
// the controls and panels, traffic, a pedestrian and the scenery.
static partial class Scenes
{
	static void Mission() {
		var scene = Single<MnScene>();
		// Level1 and Level2 are kept in variables so their red lights and lane box can be added
		// before the array is built; Level0 has neither.
		var level1 = Level(scene.gameObject, "Level1", 500, QuestType.normal, new Vector3(0, 0, 40), new Vector3(0, 0, 80));
		RedLight(level1, 20);
		Trigger("WayObj", level1, new Vector3(-6, 0, 60), 180);
		var level2 = Level(scene.gameObject, "Level2", 800, QuestType.police, new Vector3(0, 0, 50), new Vector3(0, 0, 100), new Vector3(0, 0, 150));
		RedLight(level2, 25);
		// Index 0 is Level0, then Level1 and Level2, in the order given here.
		scene.levels = new[] { Level(scene.gameObject, "Level0", 100, QuestType.normal, new Vector3(0, 0, 30)), level1, level2 };
		// The free mode gets a reward of 0 and two GPS points, at z 100 and z 200.
		scene.freeMode = Level(scene.gameObject, "FreeMode", 0, QuestType.normal, new Vector3(0, 0, 100), new Vector3(0, 0, 200));

		Single<MnAvatar>();
		Sound(false);
		var input = Go("Input");
		// The gyro comes first because MnInput's field takes it.
		var gyro = Add<Gyro>(input, g => g.autoCalibrate = true);
		var mnInput = Add<MnInput>(input, i => i.gyro = gyro);
		var floating = Single<MnFloatingUI>();
		floating.floatingCam = Add<Camera>(Go("FloatingCam", floating.gameObject));
		floating.parent = Go("FloatingLabels", floating.gameObject).transform;
		floating.prefab = floatingLabel;

		//**** controls, pause and score panels
		var control = Single<MnControlUI>();
		var help = Add<UIHelper>(control.gameObject);
		// The level name matches the name Register gives scene 3.
		var garage = Add<LoaderHelper>(control.gameObject, l => l.levelName = "3_Garage");
		var controls = control.controlUI = Go("Controls", control.gameObject);
		// Kept because the pause panel's control and layout buttons call it.
		var layout = Add<LayoutSetup>(controls);
		Button("PauseButton", controls, control, "PauseButton");
		// Both sides get the same controls; the "left" and "right" keys decide which side
		// LayoutSetup shows.
		Controls(Listen(Go("LeftLayout", controls), "Layout", "left"), mnInput);
		Controls(Listen(Go("RightLayout", controls), "Layout", "right"), mnInput);
		// The argument true is passed to ResetAxes when Calibrate is tapped.
		Button("Calibrate", Listen(Go("GyroControl", controls), "Control", "gyro"), gyro, "ResetAxes", true);
		Add<AddString>(Label("MissionTitle", controls, "Mission").gameObject, a => { a.front = ">>"; a.end = "<<"; });
		var sensors = Go("ParkSensors", controls);
		// Two colours and two sprites, front then back.
		Add<SensorUI>(sensors, s => { s.colors = new[] { Color.green, Color.red }; s.sensors = new UISprite[] { Add<UISprite>(Go("SensorFront", sensors)), Add<UISprite>(Go("SensorBack", sensors)) }; });
		var mirror = Picture("Mirror", controls);
		Add<TextureToGUI>(mirror.gameObject, t => t.spriteRenderer = mirror);
		var gauge = Go("Speedometer", controls);
		Add<NormalizeValue>(gauge, n => { n.maxIn = 40; n.maxOut = 1; });
		Add<NormalizedAngle>(Go("Needle", gauge), n => n.minMax = new Vector2(120, -120));

		// The pause panel starts hidden, and Resume calls the same PauseButton handler as the
		// button above.
		var pause = control.pauseUI = Go("Pause", control.gameObject, false);
		Button("Resume", pause, control, "PauseButton");
		Button("Restart", pause, help, "Again");
		Button("PauseMap", pause, help, "MapButton");
		Button("PauseGarage", pause, garage, "LoadLevelName");
		Button("PauseSettings", pause, help, "SettingsButton");
		// These strings match the Listen keys used in Controls, so each Use_ button picks one of
		// the control groups.
		foreach (var type in new[] { "gyro", "steeringWheel", "button", "hardware" }) {
			Button("Use_" + type, pause, layout, "SetControlType", type);
		}
		Button("Use_left", pause, layout, "SetLayout", "left");
		Button("Use_right", pause, layout, "SetLayout", "right");

		var score = Single<MnScorePanel>();
		// All three result panels start hidden.
		var demo = score.demoPanel = Go("DemoPanel", score.gameObject, false);
		Button("DemoMap", demo, help, "MapButton");
		var lose = score.losePanel = Go("LosePanel", score.gameObject, false);
		Button("LoseAgain", lose, help, "Again");
		Button("LoseMap", lose, help, "MapButton");
		var win = score.winPanel = Go("WinPanel", score.gameObject, false);
		// The order is demo, lose, win, one character picture per panel.
		score.characterSprites = new[] { Picture("DemoCharacter", demo), Picture("LoseCharacter", lose), Picture("WinCharacter", win) };
		score.baseReward = Label("BaseReward", win);
		score.timeLabel = Label("Time", win);
		score.timeReward = Label("TimeReward", win);
		score.penaltyLabel = Label("Penalty", win);
		score.penaltyPrice = Label("PenaltyPrice", win);
		score.totalReward = Label("TotalReward", win);
		score.totalScore = Label("TotalScore", win);
		score.videoButton = Button("VideoButton", win, help, "WatchVideo");
		// Button returns the GameObject, so the video button can be hidden here right after it is
		// made.
		score.videoButton.SetActive(false);
		var buttons = score.buttonsMenu = Go("WinButtons", win, false);
		Button("WinAgain", buttons, help, "Again");
		Button("WinMap", buttons, help, "MapButton");
		Button("WinGarage", buttons, garage, "LoadLevelName");

		//**** traffic: a car with the traffic AI and its optimizer, the despawn box, a pedestrian and its spawner
		var car = Go("TrafficCar", null, new Vector3(4, 0, 30));
		car.tag = "TrafficCar";
		Add<Rigidbody>(car);
		Add<BoxCollider>(car, c => { c.center = new Vector3(0, 0.75f, 0); c.size = new Vector3(2, 1.5f, 4); });
		Add<TSNavigation>(car);
		Add<TSTrafficAI>(car);
		Add<TSSimpleCar>(car);
		var wheels = new[] { Add<TSSimpleCar_Wheel>(Go("WheelL", car)), Add<TSSimpleCar_Wheel>(Go("WheelR", car)) };
		// The anti-roll bar links the two wheels made above.
		Add<TSAntiRollBar>(car, a => { a.wheel1 = wheels[0]; a.wheel2 = wheels[1]; });
		Add<TrafficOptimizer>(car);
		Add<FloatingWorld>(car);
		Add<TrafficOptimizerRenderer>(Render<MeshRenderer>("TrafficBody", car, Mat("TrafficPaint", Color.yellow)).gameObject);
		// The despawn box at z 300 lies past the farthest GPS point (z 200) and past the wall at z
		// 250.
		Add<SpawnDestroyer>(Trigger("SpawnDestroyer", null, new Vector3(4, 0, 300)));

		var walker = Go("Pedestrian", null, new Vector3(8, 0, 10));
		Add<Rigidbody>(walker);
		Add<Animator>(walker);
		Add<TSNavigation>(walker);
		Add<TSTrafficAI>(walker);
		Add<PedestrianController>(walker);
		var spawner = Go("PedestrianSpawner", null, new Vector3(8, 0, 0));
		// The spawner component is created inside the callback and handed straight to the helper.
		Add<SpawnerHelper>(spawner, h => h.tsTrafficSpawner = Add<TSTrafficSpawner>(spawner));

		//**** scenery
		var city = Go("City");
		// The second sprite takes a 1×1 corner of the blank texture, with its pivot at the bottom
		// left.
		var sprites = new[] { blankSprite, Sprite.Create(blank, new Rect(0, 0, 1, 1), Vector2.zero) };
		var textures = new Texture[] { blank, new Texture2D(4, 4) };
		var wall = Go("Wall", city, new Vector3(0, 0, 250));
		// The wall is a solid layer-0 collider across the road at z 250.
		Add<BoxCollider>(wall, c => c.size = new Vector3(20, 10, 1));
		var ad = Go("Billboard", city, new Vector3(-8, 5, 40));
		Add<SpriteRenderer>(ad);
		Add<BillboardRandom>(ad, b => b.textures = sprites);
		Add<TransformEx>(ad);
		Add<BillboardSwap>(Add<SpriteRenderer>(Go("BillboardSwap", city, new Vector3(-8, 5, 80))).gameObject, b => b.textures = sprites);
		Add<BillboardRandomM>(Render<MeshRenderer>("Poster", city, Mat("Poster", Color.white)).gameObject, b => b.textures = textures);
		Add<BillboardSwapM>(Render<MeshRenderer>("PosterSwap", city, Mat("PosterSwap", Color.white)).gameObject, b => b.textures = textures);
		// The house starts with its own red Brick material; the list holds two new materials to
		// choose from.
		Add<RandomMaterial>(Render<MeshRenderer>("House", city, Mat("Brick", Color.red)).gameObject, r => r.materials = new[] { Mat("Brick", Color.red), Mat("Plaster", Color.gray) });
		Add<RandomTexture>(Render<SkinnedMeshRenderer>("Flag", city, Mat("Flag", Color.white)).gameObject, r => r.textures = textures);
		var lamps = Go("StreetLamps", city);
		var enabler = Add<RandomEnabler>(lamps, r => r.objs = new[] { Go("Lamp1", lamps), Go("Lamp2", lamps), Go("Lamp3", lamps) });
		// The enabler was created first so its RandomEnable can be added as the listener.
		Add<QualityEvent>(lamps, q => { q.qualityLevel = 3; q.condition = QualityCondition.Less; q.onCall.AddListener(enabler.RandomEnable); });
		Add<RandomToggle>(Go("Blinker", city), r => r.min = 0.5f);
		var neonStop = Mat("NeonStop", Color.white);
		neonStop.SetColor("_TintColor", Color.red);
		Add<NeonMaterials>(Go("Neon", city), n => { n.neonArrow = Mat("NeonArrow", Color.white); n.neonArrowSpeed = new Vector2(0.5f, 0); n.neonStop = neonStop; });
		Add<MnLighting>(city, l => l.directionalLight = Go("Sun", city));
		Add<QualityEqual>(Go("HighDetail", city), q => q.qualityLevel = 2);
		Add<QualityMinimum>(Go("MediumDetail", city), q => q.qualityLevel = 1);
		Add<FpsTest>(Go("FpsTest", city), f => f.style = new GUIStyle());
		var flare = Go("StreetFlare", city, new Vector3(-3, 4, 60), 180);
		// The LensFlare is added inside the callback and stored on the FlareAngle.
		Add<FlareAngle>(flare, f => { f.minDot = 0.8f; f.flare = Add<LensFlare>(flare); });
		Add<LookAtCam>(Go("Sign", city, new Vector3(6, 3, 50)));
		// The tunnel lights start inactive, which matches status false below.
		var tunnelLights = Go("TunnelLights", city, false);
		var lights = Add<ToggleObjects>(city, t => { t.true_ = new[] { tunnelLights }; t.status = false; });
		Add<OnTrigger>(Trigger("Tunnel", city, new Vector3(0, 0, 120)), t => {
			// Checks by name against the car's "BodyTrigger" child in Assets.cs; entering the box
			// calls True on the lights and leaving it calls False.
			t.otherName = "BodyTrigger";
			t.onEnter.AddListener(lights.True);
			t.onExit.AddListener(lights.False);
		});
	}

	// A mission: its reward, quest and spawn point, and its GPS points in order.
	static GameObject Level(GameObject parent, string name, float reward, QuestType quest, params Vector3[] points) {
		// The level starts inactive. Every level gets 60 seconds, 10 per second of reward and a
		// top speed of 30.
		var g = Go(name, parent, false);
		var level = Add<MnLevel>(g, l => { l.baseReward = reward; l.levelTime = 60; l.rewardForSecond = 10; l.questType = quest; l.maxSpeed = 30; });
		level.spawnPoint = Go("SpawnPoint", g).transform;
		// Points are numbered from 1 and tagged "gpsPoint". For Level2 this gives GpsPoint1 at z
		// 50, GpsPoint2 at z 100 and GpsPoint3 at z 150. The parents sit at the origin, so these
		// world positions are also local.
		Add<MnGPS>(g, gps => gps.points = points.Select((p, i) => Trigger("GpsPoint" + (i + 1), g, p, 0, "gpsPoint").transform).ToArray());
		return g;
	}

	// A blinking red lamp over the stop line: the line's trigger is under the lamp, so it counts only while red.
	static void RedLight(GameObject level, float z) {
		var lamp = Go("RedLamp", Go("TrafficLight", level, new Vector3(3, 3, z), 180));
		Add<ToggleCoroutine>(lamp, t => { t.toggleTime = 2; t.startState = true; });
		// Trigger sets a world position, so the stop line lands at (0, 0, z) on the road, not at
		// the lamp's (3, 3, z). As the lamp's child, it is active only while the lamp is.
		Trigger("StopObj", lamp, new Vector3(0, 0, z), 180);
	}

	// One side's steering and pedals, each shown by the control type.
	static void Controls(GameObject side, MnInput input) {
		// "!gyro" shows the steering for every control type except gyro.
		var steering = Listen(Go("Steering", side), "Control", "!gyro");
		var buttons = Listen(Go("SteerButtons", steering), "Control", "button");
		var dir = Add<ButtonDir>(buttons, d => d.speed = 2);
		// Del stores each argument in the delegate's parameter, so the values are floats to match
		// SetHorizontal; a plain 1 would be stored as an int.
		Button("SteerLeft", buttons, dir, "SetHorizontal", -1f);
		Button("SteerRight", buttons, dir, "SetHorizontal", 1f);
		Button("SteerCenter", buttons, dir, "SetHorizontal", 0f);
		var wheel = Listen(Go("SteeringWheel", steering), "Control", "steeringWheel");
		var call = Add<CallEventTrigger>(wheel);
		// The wheel turns between -180 and 180, and each change fires the trigger wired below.
		var ui = Add<UIWheel>(wheel, w => { w.pivot = Go("WheelPivot", wheel).transform; w.isLerp = true; w.min = -180; w.max = 180; w.trigger = call; });
		// The wheel's value is the parameter, as the inspector binds it.
		call.onCall.Add(new EventDelegate(() => input.SetHorizontal(ui.value)));
		var pedals = Listen(Go("Pedals", side), "Control", "!hardware");
		// The direction starts at 1; Reverse sets it to 0 and Drive back to 1.
		var cor = Add<InputCor>(pedals, c => c.dir = 1);
		Button("Gas", pedals, cor, "SetGas", 1f);
		Button("GasOff", pedals, cor, "SetGas", 0f);
		Button("Reverse", pedals, cor, "SetDir", 0f);
		Button("Drive", pedals, cor, "SetDir", 1f);
		// The brake pedals press and release through SetJump.
		Button("Brake", pedals, input, "SetJump", 1f);
		Button("BrakeOff", pedals, input, "SetJump", 0f);
	}
}
