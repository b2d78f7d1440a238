/*
 * Xunit facts that drive the game through the G harness. Most tests boot with G.Boot, or G.Mission
 * for the win panel, then pass G.Run scripted steps such as "click Name", "frames N" or "set
 * Control.Component.field value". They then check labels, popup visibility, save fields and
 * Application.loadedLevel. G.Run returns a log string that a test can join with later runs and
 * search. Messenger listeners are static, so each test that adds one removes it before it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

// The shared helpers, and the rules, branches and error paths the game rests on.
public class RuleTests
{
	[Fact]
	public void SharedHelpers() {
		int[] a = null;
		// Setting index 3 on a null array creates one of length 4, with zeros before the written
		// value.
		ArrayEx.Set(ref a, 3, 7);
		Assert.Equal(new[] { 0, 0, 0, 7 }, a);
		// Get past the end yields the default 0, and FindIndex gives -1 when no element matches.
		Assert.Equal((0, 3, -1), (a.Get(9), a.FindIndex(x => x == 7), a.FindIndex(x => x == 9)));
		AssetMain[] m = { new AssetMain { id = 5 } };
		// Growing by 2 takes the length from 1 to 3, keeps element 0 and fills the new slots with
		// non-null entries.
		ArrayEx.IncreseLenght(ref m, 2);
		Assert.True(m.Length == 3 && m[0].id == 5 && m.All(x => x != null));
		var db = ScriptableObject.CreateInstance<DB0>();
		db.assets = new[] { new AssetMain { id = 4 }, new AssetMain { id = 7 } };
		// Order 1 picks the first asset (id 4), and -1 picks the last (id 7).
		Assert.Equal((7, 4, 7), (db.GetByID(7).id, db.GetByOrder(1).id, db.GetByOrder(-1).id));
		var db1 = ScriptableObject.CreateInstance<DB1>();
		db1.db0 = new[] { null, db };
		// The first argument indexes db0, so a null entry at 0 yields null rather than throwing.
		Assert.Equal(4, db1.GetByID(1, 4).id);
		Assert.Null(db1.GetByID(0, 4));
		int got = 0;
		Callback<int> listener = x => got = x;
		Messenger<int>.AddListener("shared", listener);
		Messenger<int>.Broadcast("shared", 5);
		Messenger<int>.RemoveListener("shared", listener);
		// The listener was removed, so this broadcast does not reach it and got stays 5.
		Messenger<int>.Broadcast("shared", 6);
		Assert.Equal(5, got);
		Assert.Equal(0.25f, MyMathf.Normalize(0.5f, 0, 1, 0, -1, 1, -0.5f));
		// 20 in the 0..40 range maps to 0.5, and 350 to 10 is a 20-degree step across the wrap.
		// -30 clamps to the lower bound -10.
		Assert.Equal((0.5f, 20f, -10f), (MyMathf.Normalize(0, 1, 0, 40, 20), MyMathf.DeltaAngle(350, 10), MyMathf.ClampAngle(-30, -10, 10)));
		// A point straight below reads -90 in the signed form and 270 in the 0..360 form.
		Assert.Equal((-90f, 270f), (MyMathf.Angle180(Vector2.zero, new Vector2(0, -1)), MyMathf.Angle360(Vector2.zero, new Vector2(0, -1))));
		// Halfway from 350 to 10 lands on 0 through the wrap, not 180. Repeat folds 360 back to 0.
		Assert.Equal(0f, Mathf.Repeat(MyVector3.LerpAngle(new Vector3(0, 350, 0), new Vector3(0, 10, 0), 0.5f).y, 360f), 3);
		var t = new GameObject("t").transform;
		t.localPosition = Vector3.one;
		t.localScale = Vector3.zero;
		t.localEulerAngles = new Vector3(0, 30, 0);
		// Reset brings back zero position, unit scale and zero rotation.
		t.Reset();
		Assert.True(t.localPosition == Vector3.zero && t.localScale == Vector3.one && t.localEulerAngles == Vector3.zero);
	}

	[Fact]
	public void NotEnoughMoney() {
		G.Boot();
		// The frames let the garage scene load before NextCar moves to car index 1.
		G.Run("click Garage", "frames 6", "click NextCar");
		G.P.playerSave.money = 100;
		// At 100 cash the purchase fails, so money and ownership stay unchanged.
		G.Run("click Buy");
		Assert.Equal(100, G.Money);
		Assert.False(G.Car(1).owned);
		// The shortage popup has no Decline button, and Accept leads to the Store.
		Assert.True(G.On("Popup") && !G.On("Decline"));
		Assert.Equal(("Not enough cash", "Store", Color.red), (G.Text("Header"), G.Text("AcceptLabel"), G.Popup.headerLabel.color));
		G.Run("click Accept");
		Assert.True(G.On("Store") && !G.On("Popup"));
	}

	[Fact]
	public void CarWithoutFuelOrHealth() {
		G.Boot();
		Singleton<MnAssets>.ins.currentCarSave.fuel = 0;
		// With an empty tank the level does not start, and scene 2 stays loaded with the message.
		G.Run("click LevelSelect", "frames 6", "click Level1", "frames 6");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("The tank is empty. Buy fuel in the garage.", G.Text("Info"));
		// Accepting the message moves to scene 3, where selecting a car with zero damage is
		// refused.
		G.Run("click Accept", "frames 6");
		Assert.Equal(3, Application.loadedLevel);
		G.Car(0).damage = 0;
		G.Run("click Select", "frames 6");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("The car is wrecked. Repair it in the garage.", G.Text("Info"));
	}

	[Fact]
	public void QualityRiseDeclinedOrAccepted() {
		G.Boot();
		var quality = Singleton<MnQuality>.ins;
		// Turning off the automatic level and forcing level 0 makes "high" a rise that asks for
		// confirmation.
		quality.autoLevel = 0;
		quality.SetQualityLevelNow(0);
		G.P.playerSave.quality = "low";
		G.Run("click Settings", "set Quality.UIPopupList.value high");
		Assert.True(G.On("Decline"));
		Assert.Equal("A higher quality may slow this device. Go on?", G.Text("Info"));
		G.Run("click Decline");
		// Declining puts back the list value, the quality level and the saved setting.
		Assert.Equal(("low", 0, "low"), (G.C<UIPopupList>("Quality").value, QualitySettings.GetQualityLevel(), G.P.playerSave.quality));
		var log = G.Run("set Quality.UIPopupList.value medium", "click Accept");
		// Accepting applies level 1, writes it to the save and sets the qualitySet flag.
		Assert.Equal((1, "medium", 1), (QualitySettings.GetQualityLevel(), new PlayerSave().Load().quality, PlayerPrefs.GetInt("qualitySet")));
		// The declined rise leaves no handler behind: one QualitySet, and a reset's new player finds none.
		log += G.Run("click ResetGame", "click Accept", "frames 6");
		// Splitting on the name counts its occurrences, so exactly one QualitySet must appear.
		Assert.Equal(1, log.Split("QualitySet").Length - 1);
		Assert.DoesNotContain("Exception", log);
		Assert.Equal(0, PlayerPrefs.GetInt("qualitySet"));
	}

	[Fact]
	public void PopupDefaultsAfterSecondShow() {
		G.Boot();
		var popup = G.Popup;
		G.P.AddMoney(-99999);
		popup.SetSprite(Sprite.Create(new Texture2D(8, 4), new Rect(0, 0, 8, 4), Vector2.zero));
		Assert.Equal((8, 4), (popup.sprite.width, popup.sprite.height));
		popup.acceptSprite.color = Color.black;
		// Show with empty delegate lists brings back the default header, label, colours and
		// sprite. This overrides the earlier sprite and the black colour.
		popup.Show(new List<EventDelegate>(), new List<EventDelegate>());
		Assert.Equal(("Warning", "OK", Color.white, Color.green), (G.Text("Header"), G.Text("AcceptLabel"), popup.headerLabel.color, popup.acceptSprite.color));
		Assert.Same(popup.defaultSprite, popup.sprite.sprite2D);
		// The default sprite gives width 2 instead of the 8 set above.
		Assert.Equal(2, popup.sprite.width);
		Assert.True(G.On("Decline"));
		G.Run("click Accept");
		// With an empty accept list, Accept only closes the popup and opens nothing.
		Assert.False(G.On("Store") || G.On("Popup"));
	}

	/// <summary>
	/// This class serializes under the PlayerSave type with only money and music, so loading it
	/// tests the defaults for the other fields.
	/// </summary>
	[Serializable]
	class OldPlayerSave : ISerializable
	{
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.SetType(typeof(PlayerSave));
			info.AddValue("money", 777);
			info.AddValue("music", false);
		}
	}

	[Fact]
	public void OlderSaveKeepsDefaults() {
		// A fresh temporary folder means boot reads only this save file.
		string dir = Path.Combine(Path.GetTempPath(), "gametests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllBytes(Path.Combine(dir, "PlayerSave.save"), StSerializer.SerializeObj(new OldPlayerSave()));
		G.Boot(dir);
		var save = G.P.playerSave;
		// Fields absent from the stream keep their defaults, while money and music come from the
		// file.
		Assert.Equal((777, false, true, "inner", "gyro", "left"), (save.money, save.music, save.effects, save.cam, save.control, save.layout));
	}

	[Fact]
	public void CatalogueIds() {
		G.Boot();
		var assets = Singleton<MnAssets>.ins;
		var colors = assets.dbColors;
		// Id 99 has no match and yields White.
		Assert.Equal(("Blue", "White"), (colors.GetByID(2).assetName, colors.GetByID(99).assetName));
		// Id 255 picks at random, so 30 draws should give more than one distinct colour.
		var picks = Enumerable.Range(0, 30).Select(_ => colors.GetByID(255)).ToList();
		Assert.All(picks, p => Assert.Contains(p, colors.assets));
		Assert.True(picks.Distinct().Count() > 1);
		// An unknown car id falls back to the first saved car.
		Assert.Same(assets.carSaves.assets[0], assets.carSaves.GetByID(99));
		Assert.Contains(assets.carSaves.GetByID(255), assets.carSaves.assets);
		Assert.Null(assets.dbParts.GetByID(0, 1));
		var empty = ScriptableObject.CreateInstance<DB0>();
		empty.assets = new AssetMain[0];
		// An empty database still returns an object instead of null.
		Assert.NotNull(empty.GetByID(3));
	}

	[Fact]
	public void MessengerErrors() {
		Callback<int> listener = x => { };
		Messenger<int>.AddListener("rules", listener);
		// Broadcasting with a signature other than the listener's int throws.
		Assert.Throws<InvalidOperationException>(() => Messenger<string>.Broadcast("rules", "x"));
		Assert.Throws<InvalidOperationException>(() => Messenger.Broadcast("rules"));
		Messenger<int>.RemoveListener("rules", listener);
	}

	[Fact]
	public void LoaderProgress() {
		G.Boot();
		var loader = Singleton<MnLoader>.ins;
		loader.LoadLevel("3_Garage");
		var seen = new List<string>();
		// The cap of 20 samples stops the loop if scene 3 never loads, and one progress label is
		// recorded per frame.
		while (Application.loadedLevel == 1 && seen.Count < 20) {
			Assert.True(G.On("LoadingScreen"));
			seen.Add(G.Text("Progress"));
			G.Run("frames 1");
		}
		Assert.Equal(new[] { "%10", "%10", "%40", "%70", "%100" }, seen);
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(G.On("LoadingScreen"));
	}

	[Fact]
	public void WinRewardWithPenalties() {
		G.Mission(1);
		G.P.levelSave.score = new[] { 0, 700 };
		Singleton<MnLevel>.ins.penalty = 20;
		Singleton<MnScorePanel>.ins.SetWinPanel();
		// 300 frames let the win panel finish its counting.
		G.Run("frames 300");
		// A penalty of 20 shows as -2000 and brings both the reward and the score to zero.
		Assert.Equal(("-2000", "0", "0"), (G.Text("PenaltyPrice"), G.Text("TotalReward"), G.Text("TotalScore")));
		// The best score of 700 stays, since this run scored nothing above it.
		Assert.Equal((5000, 700), (G.Money, G.P.levelSave.score[1]));
	}
}
