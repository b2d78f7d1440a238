using UnityEngine;

// A mission on the map: shows its best score; a click starts it.
public class LevelButton : MonoBehaviour {

	public int level;
	public UILabel scoreLabel;
	//*************************************************
	void Start () {
		scoreLabel.text = ArrayEx.Get<int>(Singleton<MnPlayer>.ins.levelSave.score, level).ToString();
	}
	//*************************************************
	void OnClick () {
		Singleton<MnPlayer>.ins.levelSave.nextLevel = level;
		Singleton<MnPlayer>.ins.levelSave.freeMode = false;
		Singleton<MnPlayer>.ins.levelSave.Save();
		if(Singleton<MnAssets>.ins.isCarOK()){
			Singleton<MnLoader>.ins.LoadLevel(4, true);
		}
	}
	//*************************************************
}
