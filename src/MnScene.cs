/*
 * Builds the play scene. Awake marks the saved next level as current, enables that level or the
 * free-mode object and spawns the player's car, and Start reports the mode to analytics. The
 * spawned car takes its wheels and paint from the save of the player's last car, then gets the
 * main camera and the car child objects.
 */
using UnityEngine;

public class MnScene : Singleton<MnScene> {
	
	public GameObject freeMode;
	public GameObject[] levels;
	
	//***********************************************
	protected override void Awake () {
		base.Awake ();
		SetLevel (Singleton<MnPlayer>.ins.levelSave.nextLevel);
	}
	//***********************************************
	void Start () {
		if (!Singleton<MnPlayer>.ins.levelSave.freeMode) {
            //Analitic for missions
            GoogleAnalytics.Client.SendScreenHit("Mission_"+Singleton<MnPlayer>.ins.levelSave.curLevel.ToString());
        } else {
            //Analitic for freemode
            GoogleAnalytics.Client.SendScreenHit("Free Mode");
        }
	}
	//***********************************************
	public void SetLevel(int level){
		Singleton<MnPlayer>.ins.levelSave.curLevel = level;
		if(!Singleton<MnPlayer>.ins.levelSave.freeMode){
			// The level index is used directly in levels, so nextLevel must be within its bounds.
			levels[level].SetActive(true);
		}else{
			freeMode.SetActive(true);
		}
		SpawnClientAvatar();
	}
	//***********************************************
	void SpawnClientAvatar(){
		GameObject carToSpawn = null;
		// Normal quests spawn the player's last car prefab and police quests the police car, but
		// both get the last car's wheel and colour.
		if(MnLevel.ins.questType == QuestType.normal){
			carToSpawn = Singleton<MnAssets>.ins.dbCars.GetByID(Singleton<MnPlayer>.ins.playerSave.lastCar).gameObject;
		}else if(MnLevel.ins.questType == QuestType.police){
			carToSpawn = Singleton<MnAssets>.ins.policeCar.gameObject;
		}
		GameObject car = (GameObject) Instantiate(
			carToSpawn, 
			MnLevel.ins.spawnPoint.position, 
			MnLevel.ins.spawnPoint.rotation);
		
		BuilderAll builderAll = car.GetComponent<BuilderAll>();
		AssetCarSave curCarSave = Singleton<MnAssets>.ins.carSaves.GetByID(Singleton<MnPlayer>.ins.playerSave.lastCar) as AssetCarSave;
		
		ArrayEx.Set<byte>(ref builderAll.parts, 1, curCarSave.lastWheel, true);
		AssetColor color = Singleton<MnAssets>.ins.dbColors.GetByID(curCarSave.lastColor) as AssetColor;
		ArrayEx.Set<Color>(ref builderAll.paints, 0, color.color, true);
		
		builderAll.BuildAll();
		
		Singleton<MnAvatar>.ins.SetClientAvatar(car);
		
		SetCameraTarget(car.transform);
		SetChilds (car.transform);
	}
	//***********************************************
	void SetCameraTarget(Transform parent){
		// The camera prefab is created before MnMainCam.ins is given the car as its target.
		Instantiate(Singleton<MnAssets>.ins.mainCam);
		Singleton<MnMainCam>.ins.SetTarget(parent);
	}
	//***********************************************
	void SetChilds(Transform parent){
		GameObject childs = Instantiate(Singleton<MnAssets>.ins.carChilds);
		// The child objects are parented to the car before Reset is applied to their transform.
		childs.transform.SetParent(parent);
		childs.transform.Reset();
	}
	//***********************************************
}
