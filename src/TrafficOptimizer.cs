/*
 * Switches a traffic agent between full simulation and a dormant state. Awake caches the
 * navigation, AI, car, anti-roll bar and pedestrian components on the same object. ActivateAI
 * turns them all on or off together and makes the rigidbody kinematic while they are off.
 * ActivateObject activates or deactivates the whole GameObject, which TrafficOptimizerRenderer
 * does once the renderer stays out of view.
 */
using UnityEngine;

public class TrafficOptimizer : MonoBehaviour {
    private Rigidbody rigid;
    private TSNavigation tsNavigation;
    private TSTrafficAI tsTrafficAI;
    private TSSimpleCar tsSimpleCar;
    private TSAntiRollBar[] tsAntiRollBars;
    private PedestrianController pedestrianController;

    /// <summary>
    /// This starts true, so ActivateAI(true) on a fresh object does nothing, and a call repeating
    /// the current value is skipped.
    /// </summary>
    private bool _isActive = true;

    void Awake() {
        rigid = GetComponent<Rigidbody>();
        tsNavigation = GetComponent<TSNavigation>();
        tsTrafficAI = GetComponent<TSTrafficAI>();
        tsSimpleCar = GetComponent<TSSimpleCar>();
        tsAntiRollBars = GetComponents<TSAntiRollBar>();
        pedestrianController = GetComponent<PedestrianController>();
    }

    public void ActivateAI(bool value) {
        if (_isActive != value) {
            _isActive = value;

            tsNavigation.enabled = value;
            tsTrafficAI.enabled = value;
            // The car and pedestrian components are optional on an agent, so they are null-checked
            // before use.
            if (tsSimpleCar) {
                tsSimpleCar.enabled = value;
            }

            if (tsAntiRollBars.Length > 0) {
                foreach (TSAntiRollBar tsAntiRollBar in tsAntiRollBars) {
                    tsAntiRollBar.enabled = value;
                }
            }

            if (pedestrianController) {
                pedestrianController.enabled = value;
            }

            // A kinematic body is not moved by physics, so a dormant agent stays where it is.
            rigid.isKinematic = !value;
        }
    }

    public void ActivateObject(bool value) {
        gameObject.SetActive(value);
    }
}
