/*
 * Each fact boots the host, drives it with clicks, frame steps, set and call commands or direct
 * method calls, and then checks scene indices, labels, singleton state and what the save classes
 * load back. Reboots with G.Boot(G.dir) test persistence on the same folder, while a plain G.Boot
 * starts empty, where the expected starting money is 5000. Most money checks are sums from that
 * start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Boot, saves, menus, garage, popup, loader, settings and the services.
public class MenuTests
{
	[Fact]
	public void Boot() {
		// These values are set before booting, so the assert shows that Boot replaces them with 60
		// fps, NeverSleep and vSync 0.
		Application.targetFrameRate = -1; Screen.sleepTimeout = 0; QualitySettings.vSyncCount = 3;
		G.Boot();
		Assert.Equal((1, 60, SleepTimeout.NeverSleep, 0), (Application.loadedLevel, Application.targetFrameRate, Screen.sleepTimeout, QualitySettings.vSyncCount));
		var player = G.P;
		var quality = Singleton<MnQuality>.ins;
		var popup = G.Popup;
		// A second copy of the popup singleton is created. One frame later only one root whose
		// name starts with MnPopup is expected, so the copy must be removed.
		Object.Instantiate(popup.gameObject);
		G.Run("frames 1");
		Assert.Single(Engine.Roots(), g => g.name.StartsWith("MnPopup"));
		G.Run("click Garage", "frames 6");
		Assert.Equal(3, Application.loadedLevel);
		// Unity objects convert to false once destroyed, so this checks that the same player,
		// quality and popup instances survive the garage scene load.
		Assert.True(player && quality && player == G.P && popup == G.Popup);
	}

	[Fact]
	public void PlayerData() {
		G.Boot();
		G.P.playerSave.money = 1234;
		G.P.playerSave.cam = "outer";
		G.P.levelSave.demoPlayed = true;
		G.P.levelSave.Save();
		G.Car(1).fuel = 0.5f;
		G.Car(1).Save();
		G.Run("quit");
		G.Boot(G.dir);
		Assert.Equal((1234, "outer", true, 0.5f), (G.Money, G.P.playerSave.cam, G.P.levelSave.demoPlayed, G.Car(1).fuel));
		// The resetGame flag makes the next boot return to defaults (5000 money, "inner" camera,
		// demo unplayed, full fuel) and clear the flag to 0.
		PlayerPrefs.SetInt("resetGame", 1);
		G.Boot(G.dir);
		Assert.Equal((5000, "inner", false, 1f), (G.Money, G.P.playerSave.cam, G.P.levelSave.demoPlayed, G.Car(1).fuel));
		Assert.Equal(0, PlayerPrefs.GetInt("resetGame"));
	}

	[Fact]
	public void FirstLanguage() {
		try {
			Environment.SetEnvironmentVariable("UNITY_LANGUAGE", "Turkish");
			G.Boot();
			Assert.Equal("TURKISH", Localization.language);
			Environment.SetEnvironmentVariable("UNITY_LANGUAGE", "English");
			// The reboot on the same folder keeps TURKISH although the variable now says English,
			// so the stored choice wins. A fresh boot with German then expects ENGLISH to be
			// stored.
			G.Boot(G.dir);
			Assert.Equal("TURKISH", Localization.language);
			Environment.SetEnvironmentVariable("UNITY_LANGUAGE", "German");
			G.Boot();
			Assert.Equal("ENGLISH", PlayerPrefs.GetString("Language"));
		} finally {
			// Cleared in finally so later facts do not boot with a forced language.
			Environment.SetEnvironmentVariable("UNITY_LANGUAGE", null);
		}
	}

	[Fact]
	public void AutoQuality() {
		G.Boot();
		var q = Singleton<MnQuality>.ins;
		Assert.Equal(SystemInfo.processorCount, q.cpus);
		// Huge scores for levels 1 and 2 drive the automatic pick down to level 0, "low", with a
		// low-end popup. All-zero scores give level 2, "high", and no popup.
		q.defaultScores = new[] { 0f, 1e9f, 1e9f };
		// Start is sent again so that MnQuality rereads the replaced scores.
		G.Go("MnQuality").SendMessage("Start");
		G.P.SetQualityLevel();
		Assert.Equal((0, 0, "low"), (q.autoLevel, QualitySettings.GetQualityLevel(), G.P.playerSave.quality));
		Assert.True(G.On("Popup"));
		Assert.Equal("Low-end device", G.Text("Header"));
		G.Popup.DisableAll();
		q.defaultScores = new[] { 0f, 0f, 0f };
		G.Go("MnQuality").SendMessage("Start");
		G.P.SetQualityLevel();
		Assert.Equal((2, 2, "high"), (q.autoLevel, QualitySettings.GetQualityLevel(), G.P.playerSave.quality));
		Assert.False(G.On("Popup"));
		// With qualitySet at 1, SetQualityLevel is expected to apply the saved "medium", level 1,
		// instead of the automatic level.
		PlayerPrefs.SetInt("qualitySet", 1);
		G.P.playerSave.quality = "medium";
		G.P.SetQualityLevel();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void MainMenuAndMap() {
		G.Boot();
		Assert.True(G.On("MainMenu") && !G.On("Map") && G.On("MapButton"));
		// The first Start plays the demo, scene 4 with curLevel 0, and saves demoPlayed. After
		// that, the second Start opens the map, scene 2.
		G.Run("click Start", "frames 6");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(0, G.P.levelSave.curLevel);
		Assert.True(new LevelSave().Load().demoPlayed);
		G.Run("click MapButton", "frames 6");
		Assert.True(G.On("Map") && !G.On("MainMenu") && !G.On("MapButton"));
		G.Run("click Back");
		Assert.True(G.On("MainMenu") && !G.On("Map"));
		G.Run("click Start", "frames 6");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(G.On("Map"));
	}

	[Fact]
	public void PickMission() {
		G.Boot();
		// Scores are indexed by level number, so index 1 feeds the Level1Score label.
		G.P.levelSave.score = new[] { 0, 700 };
		G.Run("click LevelSelect", "frames 6");
		Assert.Equal("700", G.Text("Level1Score"));
		G.Run("click Level2", "frames 6");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(2, new LevelSave().Load().nextLevel);
		Assert.True(G.On("Level2"));
		// The call command names an object and a component joined by a dot, then a method, here
		// MapButton on the UIHelper of MnControlUI.
		G.Run("call MnControlUI.UIHelper MapButton", "frames 6", "click FreeMode", "frames 6");
		Assert.True(G.P.levelSave.freeMode && G.On("FreeMode") && !G.On("Level2"));
		Assert.Equal("Free Mode", GoogleAnalytics.screenHits.Last());
	}

	[Fact]
	public void GarageBrowse() {
		G.Boot();
		G.Run("click Garage", "frames 6");
		Assert.Equal(("Sedan", 0.2f, "120 Km/h"), (G.Text("CarName"), G.C<UISprite>("SpeedBar").fillAmount, G.Text("Speed")));
		Assert.True(G.On("Select") && !G.On("Buy"));
		// These settings on car 1 are made before NextCar, so the Sport view should show paint
		// index 1 (red), the sport wheel and a quarter-full fuel bar.
		G.Car(1).lastColor = 1;
		G.Car(1).lastWheel = 1;
		G.Car(1).fuel = 0.25f;
		// The pivot yaw is captured so the final assert can show that switching cars turned the
		// turntable.
		float yaw = G.Go("CamPivot").transform.localEulerAngles.y;
		G.Run("click NextCar", "frames 5");
		Assert.Equal(("Sport", "3000", 0.25f), (G.Text("CarName"), G.Text("PriceLabel"), G.C<UISprite>("FuelBar").fillAmount));
		Assert.True(G.On("Buy") && !G.On("Select") && !G.On("Sedan"));
		Assert.Equal(Color.red, G.C<MeshRenderer>("Body").material.color);
		var point = G.Go("WheelFL").transform;
		Assert.Equal((1, "WheelSport(Clone)"), (point.childCount, point.GetChild(0).name));
		Assert.NotEqual(yaw, G.Go("CamPivot").transform.localEulerAngles.y);
	}

	[Fact]
	public void GarageShop() {
		G.Boot();
		// Blue costs 500: 5000 - 500 = 4500, and lastColor becomes 2. The chrome wheel then costs
		// 1500: 4500 - 1500 = 3000, and lastWheel becomes 2.
		G.Run("click Garage", "frames 6", "click ColorShop", "click Blue");
		Assert.Equal(Color.blue, G.C<MeshRenderer>("Body").material.color);
		Assert.True(G.On("Buy") && !G.On("BlueOwned"));
		Assert.Equal("500", G.Text("PriceLabel"));
		G.Run("click Buy");
		Assert.Equal((4500, 2), (G.Money, (int)G.Car(0).lastColor));
		Assert.True(G.On("BlueOwned") && !G.On("BluePrice"));
		// A freshly loaded save shows paint 2 owned, so the purchase is written at once.
		var saved = new AssetCarSave();
		saved.Load();
		Assert.True(saved.paints[2]);
		G.Run("click WheelShop", "click WheelChrome", "click Buy", "frames 1");
		Assert.Equal((3000, 2), (G.Money, (int)G.Car(0).lastWheel));
		Assert.Equal("WheelChrome(Clone)", G.Go("WheelFL").transform.GetChild(0).name);
	}

	[Fact]
	public void FuelAndRepair() {
		G.Boot();
		G.Run("click Garage", "frames 6");
		var car = Singleton<MnAssets>.ins.currentCarSave;
		// Fuel 0.3 is refilled for 200 (5000 to 4800), and damage 0.2 is repaired for 1000 (4800
		// to 3800). Both values end at 1 and are reloaded from disk.
		car.fuel = 0.3f;
		car.damage = 0.2f;
		car.Save();
		G.Run("click RepairShop", "click Fuel");
		Assert.Equal((4800, 1f, 1f), (G.Money, car.fuel, G.C<UISprite>("FuelBar").fillAmount));
		G.Run("click Repair");
		Assert.Equal((3800, 1f, 1f), (G.Money, car.damage, G.C<UISprite>("DamageBar").fillAmount));
		var saved = new AssetCarSave();
		saved.Load();
		Assert.Equal((1f, 1f, 3800), (saved.fuel, saved.damage, new PlayerSave().Load().money));
	}

	[Fact]
	public void DriveChosenCar() {
		G.Boot();
		// With premium set, Select on the Sport car works although GarageBrowse shows it needs Buy
		// otherwise.
		G.P.playerSave.premium = 1;
		G.Run("click Garage", "frames 6", "click NextCar", "click Select", "frames 6");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, new PlayerSave().Load().lastCar);
		Assert.True(G.On("Sport") && G.On("Level0"));
		var scene = Singleton<MnScene>.ins;
		// nextLevel is set to 2 before Again, yet the rebuilt scene still shows Level0 and saves
		// nextLevel 0, so Again replays the current level. The old MnScene is destroyed and a new
		// one created.
		G.P.levelSave.nextLevel = 2;
		G.Run("call MnControlUI.UIHelper Again", "frames 6");
		Assert.True(!scene && Singleton<MnScene>.ins && G.On("Level0"));
		Assert.Equal(0, new LevelSave().Load().nextLevel);
	}

	[Fact]
	public void Money() {
		G.Boot();
		// 5000 + 250 = 5250 must appear in the field, the label and the save, with the coin sound
		// and a popup.
		Assert.True(G.P.AddMoney(250, true));
		Assert.Equal((5250, "5250", 5250), (G.Money, G.Text("Money"), new PlayerSave().Load().money));
		Assert.True(G.C<AudioSource>("CoinShot").isPlaying);
		Assert.Equal(("You got money!", "+$250"), (G.Text("Header"), G.Text("Info")));
	}

	[Fact]
	public void Popup() {
		G.Boot();
		int yes = 0, no = 0;
		var accept = new List<EventDelegate>();
		var decline = new List<EventDelegate>();
		// Set fills each list with one callback, so clicks can be counted. Show with only the
		// accept list hides Decline.
		EventDelegate.Set(accept, () => yes++);
		EventDelegate.Set(decline, () => no++);
		G.Popup.Show(accept, decline);
		Assert.True(G.On("Popup") && G.On("Accept") && G.On("Decline"));
		Assert.Equal(("Warning", "OK"), (G.Text("Header"), G.Text("AcceptLabel")));
		G.Run("click Decline");
		Assert.Equal((0, 1), (yes, no));
		Assert.False(G.On("Popup"));
		G.Popup.Show(accept);
		Assert.True(G.On("Accept") && !G.On("Decline"));
		G.Run("click Accept");
		Assert.Equal((1, 1), (yes, no));
		Assert.False(G.On("Popup"));
	}

	[Fact]
	public void Loader() {
		G.Boot();
		var loader = Singleton<MnLoader>.ins;
		// Synchronous loading, with the game paused first, shows the loading screen at "%10". One
		// frame later scene 3 is loaded and the pause is lifted, with timeScale 1.
		loader.loadAsync = false;
		MnApplication.OnGamePause(true);
		loader.LoadLevel("3_Garage");
		Assert.True(G.On("LoadingScreen"));
		Assert.Equal("%10", G.Text("Progress"));
		G.Run("frames 1");
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(G.On("LoadingScreen") || MnApplication.isGamePaused);
		Assert.Equal(1f, Time.timeScale);
		G.Run("call MnLoader Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Settings() {
		G.Boot();
		G.Run("click Settings");
		Assert.True(G.On("SettingsWindow"));
		Assert.Equal("inner", G.C<UIPopupList>("Cam").value);
		// The set command writes the popup list value, and the Music click turns music off: mixer
		// at -80 and source disabled.
		G.Run("set Cam.UIPopupList.value outer", "click Music");
		var saved = new PlayerSave().Load();
		Assert.Equal(("outer", false), (saved.cam, saved.music));
		Assert.Equal(-80f, G.Mixer("music"));
		Assert.False(Singleton<MnGeneralAudio>.ins.musicSource.source.enabled);
		G.P.AddMoney(-1000);
		PlayerPrefs.SetInt("facebookLike", 1);
		// Decline keeps 4000 (5000 - 1000). Accept returns to scene 1 with 5000, music on and
		// facebookLike cleared. The later AddMoney(-500) shows that saving still works after the
		// reset.
		G.Run("click ResetGame", "click Decline");
		Assert.Equal(4000, G.Money);
		G.Run("click ResetGame");
		Assert.Equal("Reset the game? All progress will be lost.", G.Text("Info"));
		G.Run("click Accept", "frames 2");
		Assert.Equal((1, 5000, true), (Application.loadedLevel, G.Money, G.P.playerSave.music));
		Assert.Equal((5000, 0), (new PlayerSave().Load().money, PlayerPrefs.GetInt("facebookLike")));
		G.P.AddMoney(-500);
		Assert.Equal(4500, new PlayerSave().Load().money);
	}

	[Fact]
	public void Purchases() {
		G.Boot();
		G.Run("click StoreButton");
		Assert.True(G.On("Store"));
		// The purchase is expected to fail here, leaving money unchanged, and Restore to fail
		// likewise.
		G.Run("click BuyCoins");
		Assert.True(G.On("PurchaseFailed"));
		Assert.Equal(5000, G.Money);
		G.Run("click Restore");
		Assert.True(G.On("RestoreFailed"));
		G.Run("click UnlockAllCars");
		Assert.True(G.On("UnlockAllCarsWindow"));
		Assert.False(G.P.playerSave.uCars);
	}

	[Fact]
	public void AdsAndFreeCoins() {
		G.Boot();
		// Three hundred frames after boot the Run output must report the splash ad.
		Assert.Contains("Ad shown: splash", G.Run("frames 300"));
		G.Run("click FreeButton");
		Assert.True(G.On("FreeCoins") && G.On("FacebookLike") && G.On("TweetUs"));
		// The video adds 1000 (6000), and the like and the tweet add 750 each (6750, 7500). Both
		// buttons are then hidden.
		G.Run("click WatchVideo");
		Assert.Equal(6000, G.Money);
		G.Run("click FacebookLike");
		Assert.Equal(6750, G.Money);
		G.Run("click TweetUs");
		Assert.Equal(7500, G.Money);
		Assert.False(G.On("FacebookLike") || G.On("TweetUs"));
		G.Run("click LevelSelect", "frames 6");
		var ads = Singleton<MnUltimate>.ins;
		// ShowAd succeeds once, consumes adReady and leaves time and audio running, so a second
		// call returns false.
		Assert.True(ads.adReady && ads.ShowAd());
		Assert.Equal((false, 1f, false), (ads.adReady, Time.timeScale, AudioListener.pause));
		Assert.False(ads.ShowAd());
	}

	[Fact]
	public void Facebook() {
		G.Boot();
		G.Run("click FacebookConnect");
		// Connecting loads name "Player" and a 100-pixel picture, and both are saved. Logging out
		// from Settings clears the login in memory, on disk and in PlayerPrefs.
		Assert.True(G.P.profile.fbLog);
		Assert.Equal("Player", G.Text("PlayerName"));
		Assert.True(G.P.profile.pPicS && G.C<UI2DSprite>("ProfilePicture").sprite2D == G.P.profile.pPicS);
		var profile = new Profile().Load();
		Assert.True(profile.fbLog);
		Assert.Equal(100, profile.pPicS.texture.width);
		Assert.Equal("Player", new PlayerSave().Load().pName);
		G.Run("click Settings", "click FacebookLogin");
		Assert.False(G.P.profile.fbLog || new Profile().Load().fbLog);
		Assert.Equal(0, PlayerPrefs.GetInt("facebookLogin"));
	}

	[Fact]
	public void GameServicesAndPush() {
		// appId is cleared so the later assert proves that boot sets it.
		OneSignal.appId = null;
		G.Boot();
		G.Run("frames 60");
		var service = UM_GameServiceManager.instance;
		// Before login no score reaches the service. After login the service receives the last
		// submitted value, 100, while the local best stays 300.
		G.P.SetScore(2, 50);
		Assert.Empty(service.scores);
		MnGameService.GameServiceLogin();
		Assert.Equal(1, PlayerPrefs.GetInt("GameServiceLogin"));
		G.P.SetScore(1, 300);
		G.P.SetScore(1, 100);
		Assert.Equal((100L, 300, 300), (service.scores["Mission_1"], G.P.levelSave.score[1], new LevelSave().Load().score[1]));
		Assert.Equal("YOUR_ONESIGNAL_APP_ID", OneSignal.appId);
		// The saved GameServiceLogin flag makes the reboot connect within 60 frames.
		G.Boot(G.dir);
		G.Run("frames 60");
		Assert.Equal(UM_ConnectionState.CONNECTED, UM_GameServiceManager.instance.ConnectionSate);
	}
}
