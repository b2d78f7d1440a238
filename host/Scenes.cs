/*
 * Register runs MakeAssets and then gives Engine one builder per build index, from 0 to 4. The
 * builders only create objects; Engine runs them when a scene loads. Scene 1 runs Persistent
 * before Menu, and scene 2 runs Menu alone, so the persistent singletons are made only by scene 1.
 * Init's singletons are kept across loads but not tagged, while Keep tags Persistent's singletons
 * with the shared tag. Init ends with a loader pointing at index 1.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

namespace Host;

// The scenes by build index: 0 the detecting singletons, 1 the persistent singletons and the menu, the map, the
// garage and the mission.
static partial class Scenes
{
	/// <summary>
	/// This tag is shared by Keep and by the UI camera.
	/// </summary>
	const string Persist = "Singleton";

	// A persistent singleton, tagged for the settings' reset.
	static T Keep<T>() where T : Singleton<T> {
		// keep true sets dontDestroy, and the tag marks the object for the settings' reset.
		return Single<T>(true, Persist);
	}

	// The scene's music and effects settings.
	static void Sound(bool music) {
		var sound = Single<MnSceneAudio>();
		// Menu and Garage play music and the mission does not; effects are always on.
		sound.music = music;
		sound.effects = true;
	}

	public static void Register() {
		// This runs first because the builders read the static assets and the blank sprite.
		MakeAssets();
		Engine.AddScene(0, "0_Init", Init);
		// Persistent must run before Menu; scene 2 builds the menu without making them again.
		Engine.AddScene(1, "1_Menu", () => { Persistent(); Menu(); });
		Engine.AddScene(2, "2_LevelSelect", Menu);
		Engine.AddScene(3, "3_Garage", Garage);
		Engine.AddScene(4, "4_Mission", Mission);
	}

	//**** 0: they survive every load, and a reset leaves them
	static void Init() {
		Single<MnQuality>(true);
		Single<MnApplication>(true).targetFPS = 60;
		var debug = Single<MnDebug>(true);
		debug.debugParent = Go("DebugPanel", debug.gameObject);
		debug.debugLabel = Label("DebugLog", debug.debugParent);
		debug.fpsText = Label("Fps", debug.gameObject);
		Single<MnClient>(true);
		Single<MnRoom>(true);
		Single<MnPhoton>(true);
		// The loader points at index 1, the scene that makes the persistent singletons.
		Add<LoaderHelper>(Go("Loader"), l => l.levelNo = 1);
	}

	//**** 1: the persistent singletons, each on its own object, tagged for the reset
	static void Persistent() {
		var assets = Keep<MnAssets>();
		assets.mainCam = mainCam;
		assets.floatingUI = floatingLabel;
		assets.carChilds = carChilds;
		assets.carSaves = carSaves;
		assets.dbCars = dbCars;
		assets.policeCar = policeCar;
		assets.dbParts = dbParts;
		assets.dbColors = dbColors;
		// The default sprite and the quest character sprite both get the blank sprite.
		assets.defaultSprite = assets.questCharacterSprite = blankSprite;

		Keep<MnPlayer>();

		var popup = Keep<MnPopup>();
		// The window starts hidden; its tween grows it from half size to full in 0.2 seconds and
		// starts disabled.
		var window = popup.popUpMenu = Go("Popup", popup.gameObject, false);
		popup.tweenScale = Add<TweenScale>(window, t => { t.from = Vector3.one * 0.5f; t.to = Vector3.one; t.duration = 0.2f; t.enabled = false; });
		popup.bgSprite = Picture("PopupBg", window);
		popup.bgColor = popup.headerColor = Color.white;
		popup.headerLabel = Label("Header", window);
		popup.infoLabel = Label("Info", window);
		popup.sprite = Picture("PopupPicture", window);
		popup.defaultSprite = blankSprite;
		var accept = Go("Accept", window);
		// The Accept object carries the trigger, the sprite and the label together.
		popup.acceptButton = Add<UIEventTrigger>(accept);
		popup.acceptSprite = Add<UISprite>(accept);
		popup.acceptColor = Color.green;
		popup.acceptLabel = Label("AcceptLabel", accept);
		var decline = Go("Decline", window);
		popup.declineButton = Add<UIEventTrigger>(decline);
		Label("DeclineLabel", decline, "X");
		// After the caller's handlers, either button closes the popup.
		Add<UIEventTrigger>(accept).onClick.Add(Del(popup, "DisableAll"));
		Add<UIEventTrigger>(decline).onClick.Add(Del(popup, "DisableAll"));

		var loader = Keep<MnLoader>();
		var screen = loader.loadingScreens = Go("LoadingScreen", loader.gameObject, false);
		loader.label = Label("Progress", screen);
		// "Bar" is the sliced sprite in the atlas from Assets.cs; the fill meter drives this bar
		// and the label.
		loader.sprite = Add<UISpritePlus>(Go("ProgressBar", screen), s => { s.type = UIBasicSprite.Type.Filled; s.atlas = atlas; s.spriteName = "Bar"; });
		Add<FillMeter>(screen, f => { f.fill = loader.sprite; f.label = loader.label; });

		// The billing answers fail; the store shows it.
		var purchase = Keep<MnPurchase>();
		// Note returns a ToggleObjects, so the delegate calls its True to show the message; the
		// purchase object gets two of them.
		purchase.onFail.Add(Del(Note(purchase.gameObject, "PurchaseFailed", "Purchase failed"), "True"));
		purchase.onRestoreFail.Add(Del(Note(purchase.gameObject, "RestoreFailed", "Nothing to restore"), "True"));

		var ui = Keep<MnGameUI>();
		var help = Add<UIHelper>(ui.gameObject);
		var bar = Go("TopBar", ui.gameObject);
		ui.moneyLabel = Label("Money", bar);
		ui.nameLabel = Label("PlayerName", bar);
		ui.profileSprite = Picture("ProfilePicture", bar);
		Add<UIWidget>(bar);
		ui.panelAlpha = Add<TweenAlpha>(bar, t => { t.from = 1; t.to = 0.3f; t.duration = 0.3f; t.enabled = false; });
		ui.mapButton = Button("MapButton", bar, help, "MapButton");
		Button("SettingsButton", bar, help, "SettingsButton");
		Button("StoreButton", bar, help, "Store");
		Button("FreeButton", bar, help, "FreesMenu");
		var frees = ui.freesUI = Go("FreeCoins", ui.gameObject, false);
		Button("WatchVideo", frees, help, "WatchVideo");
		ui.likeButton = Button("FacebookLike", frees, help, "FacebookLike");
		ui.tweetButton = Button("TweetUs", frees, help, "TweetUs");
		Button("CloseFree", frees, ui, "Clean");
		var store = ui.storeUI = Go("Store", ui.gameObject, false);
		// Each buy button passes its product id string to PurchaseItem.
		Button("BuyCoins", store, purchase, "PurchaseItem", "coins_5000");
		Button("Restore", store, help, "RestorePurchase");
		Button("CloseStore", store, help, "Store");
		var unlock = ui.unlockAllCarsUI = Go("UnlockAllCarsWindow", ui.gameObject, false);
		Button("BuyUnlock", unlock, purchase, "PurchaseItem", "unlock_all_cars");
		Button("CloseUnlock", unlock, ui, "Clean");

		var settings = Keep<MnSettings>();
		var win = settings.settingsWindow = Go("SettingsWindow", settings.gameObject, false);
		var sw = Add<SettingsWindow>(win);
		// The toggle's own handler runs first, then the window's, as Toggle adds them.
		sw.music = Toggle("Music", win, sw, "Music");
		sw.effects = Toggle("Effects", win, sw, "Effects");
		sw.facebook = Toggle("FacebookLogin", win, sw, "Facebook");
		sw.cam = Popup("Cam", win, sw, "Cam");
		sw.control = Popup("Control", win, sw, "Control");
		sw.layout = Popup("Layout", win, sw, "Layout");
		sw.language = Popup("Language", win, sw, "Language");
		// The language popup carries LanguageSelection as well as the window's handler.
		Add<LanguageSelection>(sw.language.gameObject);
		sw.quality = Popup("Quality", win, sw, "Quality");
		Button("ResetGame", win, sw, "ResetGame");
		Button("Quit", win, loader, "Quit");
		Button("CloseSettings", win, ui, "Clean");

		var audio = Keep<MnGeneralAudio>();
		audio.musics = new[] { Clip("Music0"), Clip("Music1") };
		audio.musicSource = Source("Music", audio.gameObject);
		Add<VolumeLerp>(audio.musicSource.gameObject);
		audio.coinShot = Source("CoinShot", audio.gameObject);
		audio.coinLoop = Source("CoinLoop", audio.gameObject);
		// The mixer singleton gets a fresh AudioMixer.
		Keep<MnMixer>().audioMixer = new AudioMixer();

		Keep<MnUltimate>();
		Keep<MnUnity>();
		Keep<MnFacebook>();
		Keep<MnGameService>();
		Keep<MnOneSignal>();
		Keep<MnGyro>();

		// The UI camera is not a singleton: it stays alive through DontDestroy and carries the
		// same tag, so the reset treats it like Keep's objects.
		var cam = Go("UICamera", null, new Vector3(0, 0, -10));
		cam.tag = Persist;
		Add<Camera>(cam);
		Add<DontDestroy>(cam);
	}

	// A label shown by a ToggleObjects' True.
	static ToggleObjects Note(GameObject parent, string name, string text) {
		var note = Label(name, parent, text).gameObject;
		// The label starts hidden, which matches status false.
		note.SetActive(false);
		return Add<ToggleObjects>(parent, t => { t.true_ = new[] { note }; t.status = false; });
	}

	// A settings switch: a tap flips its marks and runs the window's handler.
	static ToggleObjects Toggle(string name, GameObject parent, SettingsWindow window, string method) {
		var g = Go(name, parent);
		// The On mark starts active and the Off mark starts hidden; the status is left at its
		// default.
		var toggle = Add<ToggleObjects>(g, t => { t.true_ = new[] { Go(name + "On", g) }; t.false_ = new[] { Go(name + "Off", g, false) }; });
		var trigger = Add<UIEventTrigger>(g);
		trigger.onClick.Add(Del(toggle, "Toggle"));
		trigger.onClick.Add(Del(window, method));
		return toggle;
	}

	static AudioSourceX Source(string name, GameObject parent) {
		var g = Go(name, parent);
		// playOnAwake is off, so nothing plays until it is started.
		Add<AudioSource>(g, s => s.playOnAwake = false);
		return Add<AudioSourceX>(g);
	}

	//**** 1 and 2: the main menu and the map
	static void Menu() {
		Sound(true);
		var g = Go("LevelMap");
		var help = Add<UIHelper>(g);
		var garage = Add<LoaderHelper>(g, l => l.levelName = "3_Garage");
		var map = Add<MnLevelMap>(g, m => m.helper = help);
		var main = map.mainMenu = Go("MainMenu", g);
		Button("Start", main, map, "MenuStart");
		Button("LevelSelect", main, help, "LevelSelect");
		Button("Garage", main, garage, "LoadLevelName");
		Button("Settings", main, help, "SettingsButton");
		Button("FacebookConnect", main, help, "FacebookConnect");
		var levels = map.map = Go("Map", g);
		// The map gets buttons for levels 1 and 2, and each stores its level number and a score
		// label.
		map.levelButtons = new[] { MissionButton(levels, 1), MissionButton(levels, 2) };
		map.freeModeButton = Add<FreeLevelButton>(Go("FreeMode", levels));
		Button("MapGarage", levels, garage, "LoadLevelName");
		Button("Back", levels, help, "BackButton");
		map.unlockAllCars = Button("UnlockAllCars", g, help, "UnlockAllCarsMenu");
	}

	static LevelButton MissionButton(GameObject map, int level) {
		var g = Go("Level" + level, map);
		return Add<LevelButton>(g, b => { b.level = level; b.scoreLabel = Label("Level" + level + "Score", g); });
	}

	//**** 3: the garage
	static void Garage() {
		Sound(true);
		var sun = Go("Sun", null, new Vector3(0, 10, 0));
		Add<MnLighting>(Go("Lighting"), l => l.directionalLight = sun);
		var pivot = Go("CamPivot");
		// The turntable turns slowly by itself, 0.2 in yaw, with pitch kept between -10 and 40 and
		// yaw between -360 and 360.
		var turntable = Add<RotateTarget>(pivot, r => { r.autoSpeed = new Vector3(0, 0.2f, 0); r.min = new Vector2(-10, -360); r.max = new Vector2(40, 360); });
		var cam = Go("GarageCamera", pivot, tag: "MainCamera");
		cam.transform.localPosition = new Vector3(0, 1.5f, -7);
		Add<Camera>(cam);
		Add<RotateCam>(cam, r => { r.min = new Vector2(0, -360); r.max = new Vector2(30, 360); });

		var g = Go("GarageUI");
		var ui = Add<MnGarageUI>(g);
		// The spawn point is a new object at the origin.
		ui.spawnPoint = Go("SpawnPoint").transform;
		ui.cam = turntable;
		Add<UIWidget>(g);
		ui.panelAlpha = Add<TweenAlpha>(g, t => { t.from = 1; t.to = 0.3f; t.duration = 0.3f; t.enabled = false; });
		var menu = ui.garageMenu = Go("GarageMenu", g);
		Button("ColorShop", menu, ui, "ColorShop");
		Button("WheelShop", menu, ui, "WheelShop");
		Button("RepairShop", menu, ui, "RepairShop");
		var scroll = Go("ScrollMenu", g);
		ui.scrollMenu = Add<UIScrollView>(scroll);
		// The wheel shop lists slot 1 of the parts catalogue, the one MakeAssets fills.
		ui.wheelButtons = Shop<WheelSelect>(scroll, "Wheels", dbParts.db0[1], "SelectWheel", (s, l, m) => { s.priceLabels = l; s.ownedMarks = m; });
		ui.colorButtons = Shop<ColorSelect>(scroll, "Paints", dbColors, "SelectColor", (s, l, m) => { s.priceLabels = l; s.ownedMarks = m; });
		var repair = ui.repairButtons = Go("RepairButtons", scroll);
		Button("Fuel", repair, ui, "FuelButton");
		Button("Repair", repair, ui, "RepairButton");
		ui.selectButton = Button("Select", g, ui, "SelectButtonClick");
		ui.buyButton = Button("Buy", g, ui, "BuyButtonClick");
		ui.priceObject = Go("Price", g);
		ui.priceLabel = Label("PriceLabel", ui.priceObject);
		// SwapCar gets the int 1 or -1, meaning next or previous.
		Button("NextCar", g, ui, "SwapCar", 1);
		Button("PrevCar", g, ui, "SwapCar", -1);
		var powers = Go("Powers", g);
		ui.powersPanel = Add<PowersPanel>(powers, p => {
			p.infos = new[] { Label("CarName", powers) };
			p.sprites = new[] { Bar("SpeedBar", powers), Bar("AccelerationBar", powers), Bar("SteeringBar", powers) };
			p.labels = new[] { Label("Speed", powers), Label("Acceleration", powers), Label("Steering", powers) };
		});
		var status = Go("Status", g);
		// The damage bar is shown in red and the fuel bar in green.
		ui.statusPanel = Add<StatusPanel>(status, s => { s.sprites = new[] { Bar("DamageBar", status), Bar("FuelBar", status) }; s.colors = new[] { Color.red, Color.green }; });
		// A press fades the panels and holds the turntable, a drag turns it (horizontal the yaw, vertical the pitch).
		var drag = Add<UIEventTrigger>(Go("DragArea", g));
		var panels = Add<PanelsAlpha>(drag.gameObject);
		drag.onPress.Add(Del(panels, "PlayForward"));
		drag.onPress.Add(Del(turntable, "Selected", true));
		// The touch's vertical delta is negated and drives the pitch, and the horizontal delta
		// drives the yaw.
		drag.onDrag.Add(new EventDelegate(() => turntable.Rotate(new Vector3(-UICamera.currentTouch.delta.y, UICamera.currentTouch.delta.x, 0))));
		drag.onRelease.Add(Del(panels, "PlayReverse"));
		drag.onRelease.Add(Del(turntable, "Selected", false));
	}

	// A garage list: a button per catalogue entry (named after it) with its price label and owned mark.
	static T Shop<T>(GameObject parent, string name, DBM0 db, string method, Action<T, UILabel[], GameObject[]> set) where T : MonoBehaviour {
		var shop = Add<T>(Go(name, parent));
		// Both arrays match the catalogue's length. Paints, for example, gives 4 buttons, White to
		// Black, whose taps pass ids 0 to 3.
		var labels = new UILabel[db.assets.Length];
		var marks = new GameObject[db.assets.Length];
		for (int i = 0; i < labels.Length; i++) {
			var entry = db.assets[i];
			// The argument is the entry's byte id, not its index.
			var button = Button(entry.assetName, shop.gameObject, shop, method, entry.id);
			labels[i] = Label(entry.assetName + "Price", button);
			marks[i] = Go(entry.assetName + "Owned", button);
		}
		set(shop, labels, marks);
		return shop;
	}
}
