/*
 * Each fact opens a mission through G.Mission or the map, then drives input with click, tilt, axis
 * and drag commands, teleports objects with move, and steps frames before checking components,
 * labels and saves. Positions, angles and counts are read after fixed frame counts, so the
 * expected values depend on those steps.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The mission scene and what runs in it.
public class MissionTests
{
	/// <summary>
	/// Builds a call line such as "call Controls.LayoutSetup SetLayout right", which runs that
	/// method of the LayoutSetup component on the Controls object.
	/// </summary>
	static void Control(string method, string value) => G.Run("call Controls.LayoutSetup " + method + " " + value);

	[Fact]
	public void ControlLayout() {
		// A new mission starts with gyro input on the left layout. Choosing button maps to
		// InputType.other with steer buttons, and hardware hides pedals and steering.
		G.Mission(1);
		var input = Singleton<MnInput>.ins;
		Assert.Equal(InputType.gyro, input.inputType);
		Assert.True(G.On("LeftLayout") && !G.On("RightLayout") && G.On("GyroControl") && !G.On("Steering") && G.On("Pedals"));
		Control("SetControlType", "button");
		Control("SetLayout", "right");
		Assert.Equal((InputType.other, "right"), (input.inputType, G.P.playerSave.layout));
		Assert.True(!G.On("LeftLayout") && G.On("RightLayout") && G.On("SteerButtons") && !G.On("SteeringWheel") && !G.On("GyroControl"));
		Control("SetControlType", "hardware");
		Assert.Equal(InputType.hardware, input.inputType);
		Assert.False(G.On("Pedals") || G.On("Steering"));
	}

	[Fact]
	public void MissionStart() {
		G.Boot();
		G.Car(0).lastColor = 2;
		G.Car(0).lastWheel = 2;
		G.Run("click LevelSelect", "frames 6", "click Level1", "frames 6");
		var car = G.Go("Sedan");
		Assert.True(G.On("Level1") && !G.On("Level0") && !G.On("Level2"));
		Assert.True(Singleton<MnAvatar>.ins.car == car && car.GetComponent<EffectsBody>().isMine);
		Assert.Equal(Color.blue, G.C<MeshRenderer>("Body").material.color);
		Assert.Equal("WheelChrome(Clone)", G.Go("WheelFL").transform.GetChild(0).name);
		Assert.Same(car.transform, Singleton<MnMainCam>.ins.target);
		Assert.Same(car.transform, G.Go("CarChilds").transform.parent);
		Assert.Equal("Mission_1", GoogleAnalytics.screenHits.Last());
		G.Run("call MnControlUI.UIHelper MapButton", "frames 6", "click Level2", "frames 6");
		Assert.True(G.On("Police") && !G.On("Sedan"));
	}

	[Fact]
	public void Driving() {
		G.Mission(1);
		var input = Singleton<MnInput>.ins;
		var car = G.Go("Sedan").transform;
		var driver = car.GetComponent<RacingCar>();
		// Vertical input is 1 while Gas is held and -1 after Reverse. Drive then gives forward
		// speed, and 50 frames of Brake stop the car.
		G.Run("click Gas", "frames 25");
		Assert.Equal(1f, input.vertical);
		G.Run("click Reverse");
		Assert.Equal(-1f, input.vertical);
		G.Run("click Drive");
		Assert.True(driver.speed > 0 && car.position.z > 0);
		// A tilt of 0.5 on x must reach MnGyro within two decimals and steer right, turning the
		// car more than one degree.
		G.Run("tilt 0.5 0 0", "frames 25");
		Assert.True(input.horizontal > 0.3f && car.eulerAngles.y > 1);
		Assert.Equal(0.5f, Singleton<MnGyro>.ins.curAc.x, 2);
		G.Run("click Brake", "frames 50");
		Assert.Equal(0f, driver.speed);
		Control("SetControlType", "hardware");
		G.Run("axis Horizontal -1", "frames 1");
		Assert.Equal(-1f, input.horizontal);
		Control("SetControlType", "button");
		G.Run("click SteerRight", "frames 10");
		Assert.True(input.horizontal > 0);
		Control("SetControlType", "steeringWheel");
		// A drag with an offset steers. A drag without one releases the wheel, which returns to 0
		// within 100 frames.
		G.Run("drag SteeringWheel 100 0");
		Assert.True(input.horizontal > 0.3f);
		G.Run("drag SteeringWheel", "frames 100");
		Assert.Equal(0f, input.horizontal);
	}

	[Fact]
	public void TrafficRulesAndGps() {
		G.Mission(1);
		var level = Singleton<MnLevel>.ins;
		var gps = Singleton<MnGPS>.ins;
		// Each move jumps the car and runs two frames. The first two moves add one penalty each,
		// reaching z 40 advances the GPS to point 2, and z 80 wins.
		G.Run("move Sedan 0 0 20", "frames 2");
		Assert.Equal(1, level.penalty);
		G.Run("move Sedan -6 0 60", "frames 2");
		Assert.Equal(2, level.penalty);
		G.Run("move Sedan 0 0 40", "frames 2");
		Assert.Equal("GpsPoint2", gps.curPoint.name);
		Assert.False(G.On("GpsPoint1"));
		var arrow = gps.gpsArrow;
		// A dot product above 0.99 means the arrow points at the current GPS point within about
		// eight degrees.
		Assert.True(Vector3.Dot(arrow.forward, (gps.curPoint.position - arrow.position).normalized) > 0.99f);
		Assert.False(G.On("WinPanel"));
		G.Run("move Sedan 0 0 80", "frames 2");
		Assert.True(G.On("WinPanel"));
	}

	[Fact]
	public void MissionEnd() {
		G.Mission(1);
		// With one penalty the expected panel reads base 500 + time reward 600 - penalty 100 =
		// 1000 reward, so money goes 5000 to 6000, and level 1 stores a score of 500.
		Singleton<MnLevel>.ins.penalty = 1;
		Singleton<MnScorePanel>.ins.SetWinPanel();
		G.Run("frames 300");
		var labels = new[] { "BaseReward", "Time", "TimeReward", "Penalty", "PenaltyPrice", "TotalReward", "TotalScore" };
		Assert.Equal(new[] { "500", "60.0 S", "600", "1", "-100", "1000", "500" }, labels.Select(G.Text));
		Assert.Equal((6000, 500), (G.Money, G.P.levelSave.score[1]));
		Assert.True(G.On("WinButtons") && G.On("VideoButton") && !G.On("Controls"));
		G.Boot();
		G.Run("click Start", "frames 6");
		// A fresh boot with Start enters the demo. Losing pauses the game, and winning there shows
		// DemoPanel and pays nothing, leaving 5000.
		Singleton<MnScorePanel>.ins.SetLosePanel();
		Assert.True(G.On("LosePanel") && !G.On("Controls") && MnApplication.isGamePaused);
		Assert.Same(Singleton<MnAssets>.ins.questCharacterSprite, G.C<UI2DSprite>("LoseCharacter").sprite2D);
		Singleton<MnScorePanel>.ins.SetWinPanel();
		Assert.True(G.On("DemoPanel") && !G.On("LosePanel"));
		Assert.Equal(5000, G.Money);
	}

	[Fact]
	public void Pause() {
		G.Mission(1);
		G.Run("click PauseButton");
		Assert.True(MnApplication.isGamePaused && G.On("Pause"));
		// Pausing sets timeScale to 0.0001 and the effects mixer to -80, and Resume restores 1 and
		// 0.
		Assert.Equal((0.0001f, -80f), (Time.timeScale, G.Mixer("effects")));
		G.Run("click Resume");
		Assert.False(MnApplication.isGamePaused || G.On("Pause"));
		Assert.Equal((1f, 0f), (Time.timeScale, G.Mixer("effects")));
		// Switched-off effects stay off after a resume.
		G.P.playerSave.effects = false;
		G.Run("click PauseButton", "click Resume");
		Assert.Equal(-80f, G.Mixer("effects"));
	}

	[Fact]
	public void Audio() {
		G.Boot();
		var audio = Singleton<MnGeneralAudio>.ins;
		var music = audio.musicSource.source;
		Assert.True(music.isPlaying && music.enabled);
		Assert.Contains(music.clip, audio.musics);
		Assert.InRange(music.volume, 0.0001f, 0.5f);
		Assert.Equal(0f, G.Mixer("music"));
		G.Run("click LevelSelect", "frames 6", "click Level1", "frames 6");
		Assert.Equal(-80f, G.Mixer("music"));
		Assert.False(music.enabled);
		var engine = G.C<AudioSourceX>("EngineSound");
		// Pitch 0.5 gives 1.5 and Pitch 3 gives 2. After Activate(false), Play leaves the source
		// silent.
		engine.Pitch(0.5f);
		Assert.Equal(1.5f, engine.source.pitch);
		engine.Pitch(3f);
		Assert.Equal(2f, engine.source.pitch);
		engine.Activate(false);
		engine.Play();
		Assert.False(engine.source.isPlaying);
	}

	[Fact]
	public void QualityObjectsAndDebug() {
		G.Boot();
		// Quality level 1 is set before the level loads, so the medium variants, exactly one of
		// three lamps and the "Q: 1" label are expected.
		Singleton<MnQuality>.ins.SetQualityLevelNow(1);
		G.Run("click LevelSelect", "frames 6", "click Level1", "frames 6");
		Assert.True(!G.On("HighDetail") && G.On("MediumDetail"));
		Assert.Single(new[] { "Lamp1", "Lamp2", "Lamp3" }, G.On);
		Assert.Contains("Q: 1", GUI.labels);
		var debug = Singleton<MnDebug>.ins;
		Assert.Equal("FPS: " + debug.curFPS.ToString("F0"), G.Text("Fps"));
		Assert.True(debug.curFPS > 50);
		debug.debugMode = true;
		MnDebug.Log("hello");
		Assert.EndsWith("\nhello", debug.debugLabel.text);
		// Sixty lines of ten characters plus newlines make 660 characters, so the 350 to 500 range
		// shows that the label is trimmed.
		for (int i = 0; i < 60; i++) MnDebug.Log("0123456789");
		Assert.InRange(debug.debugLabel.text.Length, 350, 500);
	}

	[Fact]
	public void Cameras() {
		G.Mission(1);
		var car = G.Go("Sedan").transform;
		var cam = Singleton<MnMainCam>.ins.transform;
		// The inner camera sits 1.2 up and 0.2 forward of the car. The outer camera, one frame
		// after the switch, sits 3 up and 7 behind.
		Assert.True(G.Near(car.position + new Vector3(0, 1.2f, 0.2f), cam.position));
		G.P.playerSave.cam = "outer";
		G.Run("frames 1");
		Assert.True(G.Near(car.position + new Vector3(0, 3, -7), cam.position));
		var sign = G.Go("Sign").transform;
		Assert.True(Vector3.Dot(sign.forward, (Camera.main.transform.position - sign.position).normalized) > 0.99f);
		var flare = G.C<FlareAngle>("StreetFlare").flare;
		float bright = flare.brightness;
		Assert.True(bright > 0);
		G.P.playerSave.cam = "inner";
		// At z 251 the camera collision must pull the camera within 1 unit, and the flare must
		// dim.
		G.Run("move Sedan 0 0 251", "frames 5");
		Assert.True(G.C<CameraCollision>("Camera").curDistance < 1 && G.Go("Camera").transform.localPosition.z > 0);
		Assert.True(flare.brightness < bright);
		G.Run("click PauseButton", "click PauseGarage", "frames 6", "call GarageCamera.RotateCam Rotate -10,100,0");
		Assert.True(G.Near(new Vector3(0, 350, 0), G.Go("GarageCamera").transform.localEulerAngles));
		// The drag area holds and turns the turntable, fading the panels until released.
		var pivot = G.Go("CamPivot").transform;
		float yaw = pivot.localEulerAngles.y;
		// Holding the drag for 20 frames pitches and turns the pivot by more than five degrees
		// each.
		G.Run("drag DragArea 100 0", "frames 20");
		Assert.True(pivot.localEulerAngles.x > 5 && Mathf.DeltaAngle(yaw, pivot.localEulerAngles.y) > 5);
		Assert.Equal((0.3f, 0.3f), (G.C<UIWidget>("GarageUI").alpha, G.C<UIWidget>("TopBar").alpha));
		G.Run("drag DragArea", "frames 20");
		Assert.Equal(1f, G.C<UIWidget>("GarageUI").alpha);
	}

	[Fact]
	public void FloatingLabels() {
		G.Mission(1);
		var car = G.Go("TrafficCar");
		var label = car.GetComponent<FloatingWorld>().floatingUI;
		Assert.Same(car.transform, label.target);
		Assert.Equal("FloatingLabels", label.transform.parent.name);
		// The label scale must shrink with distance, but not below 0.35. The label follows the
		// car's activity and is destroyed within two frames of the car.
		float near = label.transform.localScale.x;
		G.Run("move TrafficCar 4 0 100", "frames 1");
		Assert.True(near < 1 && label.transform.localScale.x < near && label.transform.localScale.x >= 0.35f);
		car.SetActive(false);
		Assert.False(label.gameObject.activeSelf);
		car.SetActive(true);
		Assert.True(label.gameObject.activeSelf);
		Object.Destroy(car);
		G.Run("frames 2");
		Assert.False(label);
	}

	[Fact]
	public void Mirror() {
		// The static sprite is cleared so the test sees a new 128-pixel one made. Two frames later
		// the first picture is destroyed.
		MnAssets.mirrorSprite = null;
		G.Mission(1);
		G.Run("frames 1");
		var picture = G.C<UI2DSprite>("Mirror").sprite2D;
		Assert.Equal(128, MnAssets.mirrorSprite.texture.width);
		Assert.Same(MnAssets.mirrorSprite.texture, picture.texture);
		G.Run("frames 2");
		Assert.False(picture);
	}

	[Fact]
	public void Traffic() {
		G.Mission(1);
		var car = G.Go("TrafficCar");
		var optimizer = car.GetComponent<TrafficOptimizer>();
		var body = car.GetComponent<Rigidbody>();
		// ActivateAI(false) must disable the AI and the anti-roll bar and make the body kinematic.
		// Unequal compressions of 0.3 and 0.1 then give forces of 1200 and -1200.
		optimizer.ActivateAI(false);
		Assert.True(!car.GetComponent<TSTrafficAI>().enabled && !car.GetComponent<TSAntiRollBar>().enabled && body.isKinematic);
		optimizer.ActivateAI(true);
		Assert.False(body.isKinematic);
		G.C<TSSimpleCar_Wheel>("WheelL").compression = 0.3f;
		G.C<TSSimpleCar_Wheel>("WheelR").compression = 0.1f;
		G.Run("frames 1");
		Assert.Equal((1200, -1200), (Mathf.RoundToInt(G.C<TSSimpleCar_Wheel>("WheelL").AntiRollBarForce), Mathf.RoundToInt(G.C<TSSimpleCar_Wheel>("WheelR").AntiRollBarForce)));
		// Kept invisible, the car is still active after 190 frames and switched off by 210. Moving
		// it 300 away also switches it off.
		G.C<MeshRenderer>("TrafficBody").isVisible = false;
		G.Run("frames 190");
		Assert.True(car.activeSelf);
		G.Run("frames 20");
		Assert.False(car.activeSelf);
		car.SetActive(true);
		G.C<MeshRenderer>("TrafficBody").isVisible = true;
		G.Run("move TrafficCar 4 0 300", "frames 2");
		Assert.False(car.activeSelf);
		var walker = G.Go("Pedestrian");
		Assert.Equal((1f, RigidbodyConstraints.FreezeRotation), (walker.GetComponent<Animator>().GetFloat("Speed"), walker.GetComponent<Rigidbody>().constraints));
		G.Run("call PedestrianSpawner.SpawnerHelper SetAmount 5", "call PedestrianSpawner.SpawnerHelper SetRefreshTime 2");
		var spawner = G.C<TSTrafficSpawner>("PedestrianSpawner");
		Assert.Equal((5, 2f), (spawner.Amount, spawner.refreshTime));
	}

	[Fact]
	public void DriverIK() {
		G.Mission(1);
		// Reads the Animator's private ik dictionary, keyed by goal and an index. Index 0 holds
		// the target position, and index 2 holds 1 for the right hand.
		var ik = (IDictionary)typeof(Animator).GetField("ik", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(G.C<Animator>("Driver"));
		Assert.Equal(G.Go("HandL").transform.position, ik[(AvatarIKGoal.LeftHand, 0)]);
		Assert.Equal(G.Go("FootR").transform.position, ik[(AvatarIKGoal.RightFoot, 0)]);
		Assert.Equal(1f, ik[(AvatarIKGoal.RightHand, 2)]);
	}

	[Fact]
	public void SceneryAndSmallUI() {
		G.Mission(1);
		var sprites = G.C<BillboardRandom>("Billboard").textures;
		Assert.Contains(G.C<SpriteRenderer>("Billboard").sprite, sprites);
		Assert.Same(sprites[1], G.C<SpriteRenderer>("BillboardSwap").sprite);
		var textures = G.C<BillboardSwapM>("PosterSwap").textures;
		Assert.Same(textures[1], G.C<MeshRenderer>("PosterSwap").material.mainTexture);
		Assert.Contains(G.C<MeshRenderer>("Poster").material.mainTexture, textures);
		Assert.Contains(G.C<SkinnedMeshRenderer>("Flag").material.mainTexture, textures);
		Assert.Contains(G.C<MeshRenderer>("House").sharedMaterial, G.C<RandomMaterial>("House").materials);
		Assert.InRange(G.Go("Sun").transform.eulerAngles.x, 15f, 90f);
		Assert.Equal(">> Mission <<", G.Text("MissionTitle"));
		var neon = G.C<NeonMaterials>("Neon");
		Assert.True(neon.neonArrow.mainTextureOffset.x > 0);
		Assert.InRange(neon.neonStop.GetColor("_TintColor").a, 0.05f, 0.15f);
		// LerpTo 20 must give 0.5, SetNormal 0.25 must put the needle at 60 degrees, and ResetPos
		// must zero the billboard's local position.
		G.Run("call Speedometer.NormalizeValue LerpTo 20", "call Needle.NormalizedAngle SetNormal 0.25", "call Billboard.TransformEx ResetPos");
		Assert.Equal(0.5f, G.C<NormalizeValue>("Speedometer").output);
		Assert.Equal(60f, G.Go("Needle").transform.localEulerAngles.z, 3);
		Assert.Equal(Vector3.zero, G.Go("Billboard").transform.localPosition);
		var city = G.Go("City").transform;
		// The blinker is found through the City children, and its activeSelf is sampled each frame
		// for 110 frames, expecting 2 to 5 changes.
		var blinker = Enumerable.Range(0, city.childCount).Select(city.GetChild).First(t => t.name == "Blinker").gameObject;
		Assert.True(G.On("RedLamp"));
		int flips = 0;
		for (int i = 0; i < 110; i++) {
			bool was = blinker.activeSelf;
			G.Run("frames 1");
			if (was != blinker.activeSelf) flips++;
		}
		Assert.InRange(flips, 2, 5);
		Assert.False(G.On("RedLamp"));
		G.Run("frames 100");
		Assert.True(G.On("RedLamp"));
		// Tunnel lights switch on at z 120 and off again at z 247.5.
		G.Run("move Sedan 0 0 120", "frames 2");
		Assert.True(G.On("TunnelLights"));
		G.Run("move Sedan 0 0 247.5", "frames 2");
		Assert.False(G.On("TunnelLights"));
		var sensor = G.C<SensorUI>("ParkSensors").sensors[0];
		Assert.Equal(Color.red, sensor.color);
		Assert.True(G.On("UICamera"));
	}

	[Fact]
	public void SlicedFillSprite() {
		G.Boot();
		var bar = (UISpritePlus)Singleton<MnLoader>.ins.sprite;
		// Half fill gives 24 vertices, six quads of four, none right of x 0. Full fill with the
		// center invisible gives 32 vertices, eight quads, reaching x 50.
		bar.fillAmount = 0.5f;
		var verts = new BetterList<Vector3>();
		bar.OnFill(verts, new BetterList<Vector2>(), new BetterList<Color32>());
		Assert.Equal((24, 0f), (verts.size, verts.buffer.Take(verts.size).Max(v => v.x)));
		bar.centerType = UIBasicSprite.AdvancedType.Invisible;
		bar.fillAmount = 1f;
		verts.Clear();
		bar.OnFill(verts, new BetterList<Vector2>(), new BetterList<Color32>());
		Assert.Equal((32, 50), (verts.size, Mathf.RoundToInt(verts.buffer.Take(verts.size).Max(v => v.x))));
	}
}
