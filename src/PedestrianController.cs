/*
 * Lets the traffic AI drive an animated pedestrian. Start plugs two callbacks into the TSTrafficAI
 * on the same object. The AI reads speed back as the rigidbody's world z velocity and pushes
 * steering, brake and throttle in. Each frame, Update passes those values to Locomotion.
 */
using UnityEngine;

public class PedestrianController : MonoBehaviour {
    protected Animator animator;
    private float speed;

    public float direction;

    private Locomotion locomotion;

    private Rigidbody body;

    void Start() {
        body = GetComponent<Rigidbody>();
        animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);

        TSTrafficAI trafficAI = GetComponent<TSTrafficAI>();
        trafficAI.OnUpdateAI = OnAIUpdate;
        trafficAI.UpdateCarSpeed = UpdateSpeed;
    }

    void UpdateSpeed(out float carSpeed) {
        carSpeed = body.velocity.z;
    }

    void OnAIUpdate(float steering, float brake, float throttle, bool isUpSideDown) {
        // A throttle of 0.8 with a brake of 0.3 gives 0.5; when braking is stronger than the
        // throttle, the clamp gives 0 instead of a negative speed.
        speed = Mathf.Clamp01(throttle - brake);
        direction = steering;
    }

    // Update is called once per frame
    void Update() {
        if (animator) {
            if (body.constraints != RigidbodyConstraints.FreezeRotation)
                body.constraints = RigidbodyConstraints.FreezeRotation;

            // The steering value is scaled by 45, so a full steer of 1 passes 45.
            locomotion.Do(speed, 45 * direction);
        }
    }
}
