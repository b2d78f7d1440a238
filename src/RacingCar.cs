using UnityEngine;

// Drives the player's car by MnInput: vertical gas and reverse, horizontal steering, jump brakes.
public class RacingCar : MonoBehaviour
{
	public float speed;
	EffectsBody effectsBody;
	AssetBody assetBody;
	Rigidbody body;

	void Start()
	{
		effectsBody = GetComponent<EffectsBody>();
		assetBody = GetComponent<AssetBody>();
		body = GetComponent<Rigidbody>();
	}

	void FixedUpdate()
	{
		if (!effectsBody.isMine)
		{
			return;
		}

		// The car's stats on top of the defaults, as PowersPanel shows them.
		float maxSpeed = DefaultValues.RacingCar.maxSpeed * (1 + assetBody.speed);
		float acceleration = DefaultValues.RacingCar.acceleration * (1 + assetBody.acceleration * 1.5f);
		float steerSpeed = DefaultValues.RacingCar.steerSpeed * (1 + assetBody.steerSpeed);

		MnInput input = Singleton<MnInput>.ins;
		float target = input.vertical * maxSpeed;

		if (input.jump > 0)
		{
			target = 0;
			acceleration *= 3;
		}

		speed = Mathf.MoveTowards(speed, target, acceleration * Time.deltaTime);

		// Turns only while moving, full at 5 m/s, and the other way in reverse.
		float turn = input.horizontal * steerSpeed * Mathf.Clamp(speed / 5f, -1f, 1f) * Time.deltaTime;
		transform.rotation = transform.rotation * Quaternion.Euler(0, turn, 0);

		Vector3 velocity = transform.forward * speed;
		velocity.y = body.velocity.y;
		body.velocity = velocity;
	}
}
