/*
 * Deactivates the TrafficOptimizer's object, found on this object or a parent, once this renderer
 * is out of view. The delay is 1 second if the renderer is enabled while unseen and 4 seconds
 * after it turns invisible. Becoming visible again cancels the pending call.
 */
using UnityEngine;

public class TrafficOptimizerRenderer : MonoBehaviour {

	private TrafficOptimizer trafficOptimizer;	

    private Renderer rend;

	void Awake () {	
		trafficOptimizer = GetComponentInParent<TrafficOptimizer>();
        rend = GetComponent<Renderer>();
	}

    void OnEnable() {
        if (!rend.isVisible) {
            Invoke("LateDisable", 1.0f);
        }	
    }

    void OnBecameInvisible() {
        Invoke("LateDisable", 4.0f);
    }

    void OnBecameVisible() {
        CancelInvoke("LateDisable");	
    }

    void LateDisable() {
        trafficOptimizer.ActivateObject(false);
    }
}
