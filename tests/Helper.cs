/*
 * Shared test helpers: G clears the static callbacks and instances of the service classes,
 * silences the engine log and boots the host into a data folder kept in the static dir. A later
 * Boot(G.dir) therefore reopens the same saved data. Tests then drive the game through Shell.Run
 * command lines and read objects, components, labels, singletons and saves by name. The assembly
 * attribute turns off parallel test runs, because every boot rewrites this shared static state.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Boots the host's scenes in a fresh temp folder, runs command lines, reads objects by name.
static class G
{
	public static string dir;

	public static void Boot(string folder = null) {
		// A null folder gives a new unique folder under the temp path, so the game starts with no
		// saves. Passing the previous dir reboots onto the data written before.
		dir = folder ?? Path.Combine(Path.GetTempPath(), "gametests", Guid.NewGuid().ToString("N"));
		// The service stand-ins keep static state across boots.
		UM_AdManager.OnInterstitialLoaded = UM_AdManager.OnInterstitialLoadFail = UM_AdManager.OnInterstitialClosed = null;
		UM_GameServiceManager.instance = new UM_GameServiceManager();
		UM_GameServiceManager.OnPlayerConnected = UM_GameServiceManager.OnPlayerDisconnected = null;
		UM_InAppPurchaseManager.instance = new UM_InAppPurchaseManager();
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction = null;
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction = null;
		UM_InAppPurchaseManager.OnPurchasesRestoreFinishedAction = null;
		SPFacebook.instance = new SPFacebook();
		SPFacebook.OnAuthCompleteAction = null; SPFacebook.OnLogOut = null; SPFacebook.OnUserDataRequestCompleteAction = null;
		GoogleAnalytics.screenHits.Clear();
		Engine.log = TextWriter.Null;
		Shell.Boot(dir);
	}

	// Boots and opens a mission from the map.
	public static void Mission(int level) {
		Boot();
		Run("click LevelSelect", "frames 6", "click Level" + level, "frames 12");
	}

	/// <summary>
	/// Each line goes to Shell.Run in order, and the outputs are joined into one string, so a test
	/// can search the combined text, as with the "Ad shown" check.
	/// </summary>
	public static string Run(params string[] lines) => string.Concat(lines.Select(Shell.Run));
	public static GameObject Go(string name) => Shell.Find(name);
	public static T C<T>(string name) => Go(name).GetComponent<T>();
	public static string Text(string name) => C<UILabel>(name).text;
	/// <summary>
	/// Returns false whenever Shell.Find throws for the name and true otherwise, so a missing
	/// object gives a bool instead of an exception.
	/// </summary>
	public static bool On(string name) { try { Shell.Find(name); return true; } catch (Exception) { return false; } }
	public static MnPlayer P => Singleton<MnPlayer>.ins;
	public static int Money => P.playerSave.money;
	public static AssetCarSave Car(byte id) => (AssetCarSave)Singleton<MnAssets>.ins.carSaves.GetByID(id);
	public static MnPopup Popup => Singleton<MnPopup>.ins;
	/// <summary>
	/// GetFloat returning false, for an unknown mixer parameter, yields null, so asserts compare
	/// against float? values.
	/// </summary>
	public static float? Mixer(string name) => Singleton<MnMixer>.ins.audioMixer.GetFloat(name, out float v) ? v : null;
	public static bool Near(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-3f;
}
