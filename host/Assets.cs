/*
 * MakeAssets builds every prefab and catalogue once, through Engine.Asset, and keeps them in
 * static fields. It also creates the blank texture and sprite that Picture and the scenery use, so
 * Register runs it before it registers any scene builder. Entry is the common step: it builds a
 * prefab, stamps its id and name, and returns its catalogue component. Car and Paint call Entry
 * and then set their own values on the returned component, and Db gathers entries into a DBM0.
 * Persistent in Scenes.cs later hands these fields to MnAssets.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Host;

// The project's assets: prefabs (cars, camera, car children, floating label) and the catalogues, with blank art.
static partial class Scenes
{
	static GameObject mainCam, carChilds, floatingLabel;
	static DB0 carSaves;
	static DBM0 dbCars, dbColors;
	static DBM1 dbParts;
	/// <summary>
	/// Built by Car like the catalogue cars but kept out of dbCars, so it is not one of the three
	/// buyable entries.
	/// </summary>
	static AssetBody policeCar;
	static UIAtlas atlas;

	static void MakeAssets() {
		blank = new Texture2D(2, 2);
		blank.name = "blank";
		// The rect covers the whole 2×2 texture, and the pivot (0.5, 0.5) puts the sprite's origin
		// at its centre.
		blankSprite = Sprite.Create(blank, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
		blankSprite.name = "blank";
		// The UI atlas: a blank bar sprite with borders, for the sliced fills.
		atlas = Engine.Asset(() => {
			var g = Go("Atlas");
			// With 10-pixel borders on a 100×100 sprite, only the middle 80 pixels stretch when
			// sliced, and the edges keep their size.
			Add<UIAtlas>(g, a => { a.texture = new Texture2D(100, 100); a.spriteList.Add(new UISpriteData { name = "Bar", width = 100, height = 100, borderLeft = 10, borderRight = 10, borderTop = 10, borderBottom = 10 }); });
			return g;
		}).GetComponent<UIAtlas>();

		// Each car's id follows its place in the array (0, 1, 2), and its tier rises with its
		// price: Sport costs 3000 at tier 1, Super 8000 at tier 2.
		dbCars = Db(Car("Sedan", 0, 0, 0, 0.2f, 0.3f, 0.4f), Car("Sport", 1, 3000, 1, 0.6f, 0.6f, 0.5f), Car("Super", 2, 8000, 2, 0.9f, 0.8f, 0.7f));
		policeCar = Car("Police", 0, 0, 0, 0.7f, 0.6f, 0.6f);
		dbParts = ScriptableObject.CreateInstance<DBM1>();
		dbParts.name = "Parts";
		// Slot 0 is null and the wheels sit in slot 1, which is the slot Garage reads; a reader of
		// slot 0 gets null.
		dbParts.db0 = new[] { null, Db(Entry<AssetWheel>("WheelBasic", 0), Entry<AssetWheel>("WheelSport", 1, 800), Entry<AssetWheel>("WheelChrome", 2, 1500)) };
		// White and Red cost nothing; Blue and Black are bought for 500 and 1000.
		dbColors = Db(Paint("White", 0, 0, Color.white), Paint("Red", 1, 0, Color.red), Paint("Blue", 2, 500, Color.blue), Paint("Black", 3, 1000, Color.black));
		carSaves = ScriptableObject.CreateInstance<DB0>();
		carSaves.name = "CarSaves";

		mainCam = Engine.Asset(() => {
			var g = Go("MainCam");
			Add<MnMainCam>(g);
			var cam = Go("Camera", g, tag: "MainCamera");
			Add<Camera>(cam);
			Add<AudioListener>(cam);
			// Go sets world position and rotation, but the parents are new objects at the origin,
			// so these yaws (-90, 90, 180) also hold as local ones.
			var rays = new[] { Go("RayLeft", cam, Vector3.zero, -90), Go("RayRight", cam, Vector3.zero, 90), Go("RayBack", cam, Vector3.zero, 180) };
			// Mask 1 holds only layer 0, so the rays pass through the car's layer-8 colliders and
			// the layer-2 trigger boxes.
			Add<CameraCollision>(cam, c => { c.dirs = rays.Select(r => r.transform).ToArray(); c.mask = 1; });
			// The target sits 7 units behind the rig, the same value given as the distance below.
			var behind = Go("CamTarget", g, new Vector3(0, 0, -7));
			Add<CamDistance>(g, d => { d.origin = g.transform; d.target = behind.transform; d.distance = 7; d.mask = 1; });
			return g;
		});

		carChilds = Engine.Asset(() => {
			var g = Go("CarChilds");
			Add<GpsArrow>(Go("GpsArrow", g, new Vector3(0, 2, 1)));
			var mirror = Go("MirrorCam", g, new Vector3(0, 1.3f, 0.5f), 180);
			// The mirror draws into its own 128×64 texture with a 16-bit depth buffer, not onto
			// the screen.
			Add<Camera>(mirror, c => c.targetTexture = new RenderTexture(128, 64, 16));
			Add<RenderToSprite>(mirror);
			return g;
		});

		floatingLabel = Engine.Asset(() => {
			var g = Go("FloatingLabel");
			Add<FloatingUI>(g, f => { f.label = Label("FloatingText", g, "Car"); f.sprite = Picture("FloatingIcon", g); });
			return g;
		});
	}

	static DBM0 Db(params AssetMainM[] assets) {
		var db = ScriptableObject.CreateInstance<DBM0>();
		db.assets = assets;
		return db;
	}

	// A catalogue entry: a prefab with its id, name and price.
	static T Entry<T>(string name, byte id, int price = 0, Action<GameObject> more = null) where T : AssetMainM {
		return Engine.Asset(() => {
			var g = Go(name);
			// Id and name are set in Add's callback, before more runs, so Car's extra setup sees a
			// stamped component.
			var a = Add<T>(g, e => { e.id = id; e.assetName = name; });
			// Only AssetBaseM entries carry a price; for any other T the price argument is
			// dropped.
			if (a is AssetBaseM b) b.price = price;
			more?.Invoke(g);
			return g;
		}).GetComponent<T>();
	}

	static AssetColor Paint(string name, byte id, int price, Color color) {
		// The colour is set on the component Entry returned, after the prefab is built.
		var paint = Entry<AssetColor>(name, id, price);
		paint.color = color;
		return paint;
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name, length = 60 };
	}

	// A car prefab: body, builder, effects, controller, physics, the trigger box and the driver. Layer 8 keeps it out
	// of its own sensor and camera rays.
	static AssetBody Car(string name, byte id, int price, int tier, float speed, float acceleration, float steer) {
		var body = Entry<AssetBody>(name, id, price, g => {
			g.layer = 8;
			Add<Rigidbody>(g);
			// A centre of 0.75 with a height of 1.5 puts the box's bottom at y 0, on the ground.
			Add<BoxCollider>(g, c => { c.center = new Vector3(0, 0.75f, 0); c.size = new Vector3(2, 1.5f, 4); });
			var paint = Render<MeshRenderer>("Body", g, Mat(name + "Paint", Color.white));
			// The four wheel points sit at x ±0.9 and z ±1.3; pointTypes below has one entry per
			// point and must keep the same length.
			var wheels = new[] { Go("WheelFL", g, new Vector3(-0.9f, 0.4f, 1.3f)), Go("WheelFR", g, new Vector3(0.9f, 0.4f, 1.3f)),
				Go("WheelRL", g, new Vector3(-0.9f, 0.4f, -1.3f)), Go("WheelRR", g, new Vector3(0.9f, 0.4f, -1.3f)) };
			Add<BuilderAll>(g, b => {
				b.parts = new byte[2];
				b.paints = new[] { Color.white };
				b.points = wheels.Select(w => w.transform).ToArray();
				b.pointTypes = new byte[] { 1, 1, 1, 1 };
				b.paintRenderers = new Renderer[] { paint };
			});
			var sensor = Go("ParkSensor", g);
			var park = Add<ParkSensor>(sensor, s => {
				s.front = Go("SensorFront", sensor, new Vector3(0, 0.5f, 2)).transform;
				// Yaw 180 turns the back sensor toward -z, so it faces the opposite way from the
				// front one.
				s.back = Go("SensorBack", sensor, new Vector3(0, 0.5f, -2), 180).transform;
				s.mask = 1;
			});
			Add<EffectsBody>(g, e => {
				e.handPoints = new[] { Go("HandL", g, new Vector3(-0.6f, 1, 0.6f)).transform, Go("HandR", g, new Vector3(-0.2f, 1, 0.6f)).transform };
				e.footPoints = new[] { Go("FootL", g, new Vector3(-0.5f, 0.3f, 1)).transform, Go("FootR", g, new Vector3(-0.3f, 0.3f, 1)).transform };
				e.frontLights = new[] { Go("FrontLightL", g, new Vector3(-0.7f, 0.6f, 2)), Go("FrontLightR", g, new Vector3(0.7f, 0.6f, 2)) };
				e.parkSensor = park;
			});
			Add<RacingCar>(g);
			var trigger = Go("BodyTrigger", g);
			trigger.layer = 8;
			// The trigger is 0.1 smaller than the body box on each axis and sits on layer 8 as
			// well, so the camera and sensor rays skip it too.
			Add<BoxCollider>(trigger, c => { c.isTrigger = true; c.center = new Vector3(0, 0.75f, 0); c.size = new Vector3(1.8f, 1.4f, 3.8f); });
			Add<BodyTrigger>(trigger);
			var driver = Go("Driver", g, new Vector3(-0.4f, 0.6f, 0));
			Add<Animator>(driver);
			Add<AnimatorIK>(driver);
			var engine = Go("EngineSound", g);
			Add<AudioSource>(engine, s => s.loop = true);
			Add<AudioSourceX>(engine);
			Add<AssetAudio>(engine, a => { a.assetName = "Engine"; a.clip = Clip("Engine"); a.pitch = 1; });
		});
		// The stats are set on the returned component after Entry builds the prefab; Sedan, for
		// example, gets tier 0, speed 0.2, acceleration 0.3 and steering 0.4.
		body.tier = tier;
		body.speed = speed;
		body.acceleration = acceleration;
		body.steerSpeed = steer;
		return body;
	}
}
