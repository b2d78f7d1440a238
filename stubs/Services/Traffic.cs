// Stand-in for the traffic system asset (TS*): the AI drives at a set speed; the car moves its Rigidbody by the AI.
using UnityEngine;

public class TSTrafficAI : MonoBehaviour {
	public delegate void OnUpdateAIDelegate (float steering, float brake, float throttle, bool isUpSideDown);
	public delegate void UpdateCarSpeedDelegate (out float speed);
	public OnUpdateAIDelegate OnUpdateAI;
	public UpdateCarSpeedDelegate UpdateCarSpeed;
	public float maxSpeed = 10f;

	// Each physics step: asks for the speed, gives throttle below maxSpeed and brake above it, steering straight.
	void FixedUpdate () {
		float currentSpeed = 0f;
		if (UpdateCarSpeed != null) UpdateCarSpeed(out currentSpeed);
		float throttle = currentSpeed < maxSpeed ? 1f : 0f;
		float brake = currentSpeed > maxSpeed ? 1f : 0f;
		if (OnUpdateAI != null) OnUpdateAI(0f, brake, throttle, (transform.rotation * Vector3.up).y < 0f);
	}
}

//****
public class TSNavigation : MonoBehaviour { }

//****
public class TSSimpleCar : MonoBehaviour {
	public float acceleration = 5f;
	Rigidbody body;

	void Awake () {
		body = GetComponent<Rigidbody>();
		TSTrafficAI ai = GetComponent<TSTrafficAI>();
		if (ai != null) { ai.UpdateCarSpeed = Speed; ai.OnUpdateAI = Drive; }
	}
	void Speed (out float speed) { speed = body != null ? Vector3.Dot(body.velocity, transform.forward) : 0f; }
	// Speeds up or slows down along its forward; never backwards.
	void Drive (float steering, float brake, float throttle, bool isUpSideDown) {
		if (!enabled || body == null || isUpSideDown) return;
		float speed = Vector3.Dot(body.velocity, transform.forward) + (throttle - brake) * acceleration * Time.fixedDeltaTime;
		body.velocity = transform.forward * Mathf.Max(0f, speed);
	}
}

//****
public class TSSimpleCar_Wheel : MonoBehaviour {
	public float compression;
	public float AntiRollBarForce;
}

//****
public class TSTrafficSpawner : MonoBehaviour {
	public int Amount = 10;
	public float refreshTime = 1f;
}
