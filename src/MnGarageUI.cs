/*
 * Runs the garage screen. SelectCar spawns the chosen car model, finds or creates its save and
 * decides whether it can be driven or must be bought, while colour and wheel previews rebuild that
 * model from the save and apply the candidate. The last* fields and lastPrice record what is on
 * show, and lastMenu tells BuyButtonClick whether a purchase unlocks the car, a colour or a wheel.
 * Every purchase goes through MnPlayer.AddMoney and saves the car.
 */
using UnityEngine;

public class MnGarageUI : Singleton<MnGarageUI> {
	
	public Transform spawnPoint;
	public BuilderAll builderAll;
	public EffectsBody effectsBody;
	//*************************************************
	//last
	[HideInInspector]
	public string lastMenu;
	[HideInInspector]
	public int lastPrice;
	[HideInInspector]
	public AssetBody lastCar;
	[HideInInspector]
	public AssetColor lastColor;
	[HideInInspector]
	public AssetWheel lastWheel;
	//*************************************************
	public GameObject garageMenu;
	public UIScrollView scrollMenu;
	public GameObject selectButton;
	public GameObject buyButton;
	public UILabel priceLabel;
	public GameObject priceObject;
	public GameObject repairButtons;
	public WheelSelect wheelButtons;
	public ColorSelect colorButtons;
	public PowersPanel powersPanel;
	public StatusPanel statusPanel;
	public RotateTarget cam;
	/// <summary>
	/// Counts wheel selections since the last SelectCar; SetAngle turns the camera only once this
	/// exceeds 1.
	/// </summary>
	private int camChangeCount;
	public TweenAlpha panelAlpha;
	//************************************************* 
	// Use this for initialization
	void Start () {
		SelectCar (Singleton<MnPlayer>.ins.playerSave.lastCar);
		DisableAllShops ();
		CleanOthers();
	}
	public void UpdateAll(){
		Singleton<MnGameUI>.ins.UpdateAll();
		statusPanel.Set(Singleton<MnAssets>.ins.currentCarSave);
	}
	//*************************************************  
	private void CleanOthers () {
		Singleton<MnGameUI>.ins.Clean();
		Singleton<MnGameUI>.ins.SetMapButton(true);
	}
	//*************************************************
	private void SetGarageMenu(bool value){
		garageMenu.SetActive (value);
		scrollMenu.gameObject.SetActive (value);
	}
	//*************************************************  
	private void DisableAllShops(){
		repairButtons.SetActive (false);
		wheelButtons.gameObject.SetActive (false);
		colorButtons.gameObject.SetActive (false);
	}
	//*************************************************  
	public void RepairShop(){
		DisableAllShops ();
		repairButtons.SetActive (true);
		scrollMenu.ResetPosition();
	}
	//*************************************************  
	public void WheelShop(){
		DisableAllShops ();
		wheelButtons.gameObject.SetActive (true);
		scrollMenu.ResetPosition();
	}
	//*************************************************  
	public void ColorShop () {
		DisableAllShops ();
		colorButtons.gameObject.SetActive (true);
		scrollMenu.ResetPosition();
	}
	//*************************************************  
	private void SetBuyButton(bool value) {
		selectButton.SetActive (!value);
		buyButton.SetActive (value);
		priceObject.SetActive (value);
	}
	//*************************************************  
	public void SetPrice(int value) {
		// lastPrice is what BuyButtonClick charges, so every preview calls this after choosing
		// what is on show.
		lastPrice = value;
		priceLabel.text = value.ToString();
	}
	//*************************************************  
	private void CarAvaible(bool value){
		// An available car shows the select button and garage menu and becomes the saved last car;
		// an unavailable one shows the buy button and price instead.
		SetBuyButton (!value);
		SetGarageMenu (value);
		if(value){
			Singleton<MnPlayer>.ins.playerSave.lastCar = lastCar.id;
		}
	}
	//*************************************************
	public void BuyButtonClick(){
		// Nothing is granted or saved unless AddMoney reports success for the negative price.
		if(Singleton<MnPlayer>.ins.AddMoney(-lastPrice, false)){
			if(lastMenu == "car"){
				Singleton<MnAssets>.ins.currentCarSave.owned = true;
			}else if(lastMenu == "color"){
				// Sets the paints flag at the colour's id, then refreshes and reselects the colour
				// buttons so it shows as bought.
				ArrayEx.Set<bool>(ref Singleton<MnAssets>.ins.currentCarSave.paints, lastColor.id, true, true);
				colorButtons.UpdateButtons();
				colorButtons.SelectColor(lastColor.id);
			}else if(lastMenu == "wheel"){
				ArrayEx.Set<bool>(ref Singleton<MnAssets>.ins.currentCarSave.wheels, lastWheel.id, true, true);
				wheelButtons.UpdateButtons();
				wheelButtons.SelectWheel(lastWheel.id);
			}
			Singleton<MnAssets>.ins.currentCarSave.Save();
			// Reselecting the car rebuilds the model and panels from the saved state and sets
			// lastMenu back to "car".
			SelectCar(Singleton<MnAssets>.ins.currentCarSave.id);
			UpdateAll();
		}
	}
	//*************************************************  
	public void SelectButtonClick(){
		// Both saves are written even when isCarOK fails and no level loads.
		Singleton<MnAssets>.ins.currentCarSave.Save();
		Singleton<MnPlayer>.ins.Save();
		if(Singleton<MnAssets>.ins.isCarOK()){
			Singleton<MnLoader>.ins.LoadLevel(4, true);
		}
	}
	//*************************************************  
	public void SwapCar(int value){
		byte id = Singleton<MnAssets>.ins.dbCars.GetByOrder(value).id;
		SelectCar(id);
	}
	//*************************************************  
	public void SelectCar (byte id) {
		if(builderAll){
			Destroy(builderAll.gameObject);
		}
		GameObject go = (GameObject) Instantiate(
			Singleton<MnAssets>.ins.dbCars.GetByID(id).gameObject, 
			spawnPoint.position, 
			spawnPoint.rotation);
		builderAll = go.GetComponent<BuilderAll>();
		effectsBody = go.GetComponent<EffectsBody>();
		effectsBody.SetFrontLight(1);

		lastCar = Singleton<MnAssets>.ins.dbCars.GetByID(id) as AssetBody;
		Singleton<MnAssets>.ins.currentCarSave = Singleton<MnAssets>.ins.carSaves.GetByID(id) as AssetCarSave;

		// A missing save, or one whose id differs from the car's, is replaced by a fresh
		// AssetCarSave passed to ArrayEx.Set for carSaves.assets at the car's id.
		if(Singleton<MnAssets>.ins.currentCarSave == null || 
			Singleton<MnAssets>.ins.currentCarSave.id != lastCar.id){
			Singleton<MnAssets>.ins.currentCarSave = new AssetCarSave();
			Singleton<MnAssets>.ins.currentCarSave.id = lastCar.id;
			
			ArrayEx.Set<AssetMain>(ref Singleton<MnAssets>.ins.carSaves.assets, lastCar.id, Singleton<MnAssets>.ins.currentCarSave, true);
		}

		camChangeCount = 0;
		wheelButtons.UpdateButtons();
		wheelButtons.SelectWheel(Singleton<MnAssets>.ins.currentCarSave.lastWheel);
		
		colorButtons.UpdateButtons();
		colorButtons.SelectColor(Singleton<MnAssets>.ins.currentCarSave.lastColor);
		
		priceLabel.text = lastCar.price.ToString();
		
		// The car is available if it is free, its tier is within the player's premium level, it is
		// owned, or uCars is set; otherwise it must be bought.
		if(lastCar.price == 0){
			CarAvaible(true);
		}else if(lastCar.tier <= Singleton<MnPlayer>.ins.playerSave.premium){
			CarAvaible(true);
		}else if(Singleton<MnAssets>.ins.currentCarSave.owned){
			CarAvaible(true);
		}else if(Singleton<MnPlayer>.ins.playerSave.uCars){
			CarAvaible(true);
		}else{
			CarAvaible(false);
		}
		
		// Set after the wheel and colour buttons are updated, so the car's price and the "car"
		// menu are what a buy click acts on.
		SetPrice(lastCar.price);
		
		lastMenu = "car";

		powersPanel.Set(lastCar);
		statusPanel.Set(Singleton<MnAssets>.ins.currentCarSave);
	}
	//*************************************************  
	public void SelectColor (byte id) {
		lastColor = Singleton<MnAssets>.ins.dbColors.GetByID(id) as AssetColor;

		// Rebuilding from the save first drops any earlier unbought preview, then paint slot 0
		// gets the candidate colour.
		builderAll.BuildData(new BuilderData(Singleton<MnAssets>.ins.currentCarSave));
		builderAll.BuildAll();
		builderAll.BuildPaint(0, lastColor.color);

		// Only a free or already bought colour becomes the car's lastColor; otherwise the buy
		// button appears and the save keeps its previous colour.
		if(lastColor.price == 0 || ArrayEx.Get<bool>(Singleton<MnAssets>.ins.currentCarSave.paints, lastColor.id)){
			SetBuyButton(false);
			Singleton<MnAssets>.ins.currentCarSave.lastColor = lastColor.id;
		}else{
			SetBuyButton(true);
		}
		SetPrice(lastColor.price);
		lastMenu = "color";
	}
	//*************************************************  
	public void SelectWheel (byte id) {
		lastWheel = Singleton<MnAssets>.ins.dbParts.GetByID(1, id) as AssetWheel;

		builderAll.BuildData(new BuilderData(Singleton<MnAssets>.ins.currentCarSave));
		builderAll.BuildAll();
		builderAll.BuildPart(1, lastWheel.id);

		if(lastWheel.price == 0 || ArrayEx.Get<bool>(Singleton<MnAssets>.ins.currentCarSave.wheels, lastWheel.id)){
			SetBuyButton(false);
			Singleton<MnAssets>.ins.currentCarSave.lastWheel = lastWheel.id;
		}else{
			SetBuyButton(true);
		}
		SetPrice(lastWheel.price);
		lastMenu = "wheel";

		// Example: after SelectCar resets the count, the first wheel selection gives 1 and leaves
		// the camera alone; the second gives 2 and turns it to (-5, -135, 0).
		camChangeCount++;
		SetAngle(new Vector3(-5, -135, 0));
	}
	//*************************************************  
	private void SetAngle (Vector3 value) {
		if(camChangeCount>1){
			cam.SetAngle(value);
		}
	}
	//*************************************************
	public void FuelButton(){
		if(Singleton<MnPlayer>.ins.AddMoney(-200, false)){
			// Costs 200; a fuel value of 1 shows as a full bar in StatusPanel.
			Singleton<MnAssets>.ins.currentCarSave.fuel = 1;
			Singleton<MnAssets>.ins.currentCarSave.Save();
			UpdateAll();
		}
	}
	//*************************************************
	public void RepairButton(){
		if(Singleton<MnPlayer>.ins.AddMoney(-1000, false)){
			// Costs 1000 and sets damage to 1, which StatusPanel draws as a full bar.
			Singleton<MnAssets>.ins.currentCarSave.damage = 1;
			Singleton<MnAssets>.ins.currentCarSave.Save();
			UpdateAll();
		}
	}
	//*************************************************
}
