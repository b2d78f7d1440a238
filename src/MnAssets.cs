/*
 * Scene-wide singleton holding asset databases and shared prefabs. On Awake it builds one
 * AssetCarSave per car in dbCars, stores it in carSaves at the car's id and loads it. isCarOK
 * checks currentCarSave fuel and damage and, when either is at or below zero, shows a popup whose
 * accept action loads the "3_Garage" level.
 */
using UnityEngine;
using System.Collections.Generic;

public class MnAssets : Singleton<MnAssets>
{	
	public GameObject mainCam;
	public GameObject floatingUI;
	public GameObject carChilds;
	
	public AssetCarSave currentCarSave;
	
	public DB0 carSaves;
	public DBM0 dbCars;
	public AssetBody policeCar;
	
	public DBM1 dbParts;
	public DBM0 dbColors;
	public DBM0 dbLights;
	public DBM0 dbExhaust;
	
	public Sprite defaultSprite;
	public Texture2D defaultTexture;
	
	public static Sprite mirrorSprite;	
	public Sprite questCharacterSprite;
	
	void Awake()
	{
		base.Awake();
		LoadSaves();
	}
	
	public void LoadSaves()
	{
		// The array has one slot more than dbCars has cars, and each save is placed at its car id
		// rather than at its position in the loop.
		carSaves.assets = new AssetMain[dbCars.assets.Length + 1];
		
		foreach (var car in dbCars.assets)
		{
			var asset = new AssetCarSave();
			asset.id = car.id;

			ArrayEx.Set<AssetMain>(ref carSaves.assets, car.id, asset, true);			
			asset.Load();
		}
	}
	
	void OnDisable()
	{
		carSaves.assets = new AssetCarSave[0];
	}
	
	public bool isCarOK()
	{
		bool isOK = true;
	
		// Fuel is checked first, so with both fuel and damage at zero only the fuel message
		// appears.
		if (currentCarSave.fuel <= 0)
		{
			isOK = false;
		}
		
		else if (currentCarSave.damage <= 0)
		{
			isOK = false;
		}
		
		if(isOK == false)
		{
			var accepts = new List<EventDelegate>();
			
			EventDelegate.Set(accepts, delegate
			{
				MnLoader.ins.LoadLevel("3_Garage", true);
			});
			
			if(currentCarSave.fuel <= 0)
			{
				MnPopup.ins.Show(accepts);
				MnPopup.ins.infoLabel.text = Localization.Get("infoBuyFuel");
			}
			
			else if(currentCarSave.damage <= 0)
			{
				MnPopup.ins.Show(accepts);
				MnPopup.ins.infoLabel.text = Localization.Get("infoRepair");
			}
		}
		
		return isOK;
	}
}
