using UnityEngine;

// Free driving on the map: a click starts it.
public class FreeLevelButton : MonoBehaviour {

	void OnClick () {
		Singleton<MnPlayer>.ins.levelSave.freeMode = true;
		Singleton<MnPlayer>.ins.levelSave.Save();
		if(Singleton<MnAssets>.ins.isCarOK()){
			Singleton<MnLoader>.ins.LoadLevel(4, true);
		}
	}
}
