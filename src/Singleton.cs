using UnityEngine;

public class  Singleton<T> : MonoBehaviour where T: Component{
    //Use this singleton extension with: public class AClass : Singleton<AClass>
    //Don't add the Awake() in the main script.
    //To have superclass awake it you'll need to put this in it: protected virtual void Awake() {}
    //Warning: in any subclass awake you much not forget: (so the parent one gets called)
    //         (base).Awake();

    static T _ins;
	
	public bool dontDestroy;

    protected virtual void Awake() {
        // The first instance claims the slot; later duplicates destroy their whole GameObject.
        if (!ins) {
            ins = this as T;
        }
		else if(ins!=this){
			Destroy(gameObject);
		}

		// Only the kept instance is marked to survive scene loads.
		if(ins==this && dontDestroy){
			DontDestroyOnLoad(gameObject);
		}
    }

    public static T ins {
        get {
            // Searches the scene when Awake has not run yet or the stored instance was destroyed.
            if (!_ins){
              _ins = FindObjectOfType<T>();
			}
            return _ins;
        }
        private set { _ins = value; }
    }
}
