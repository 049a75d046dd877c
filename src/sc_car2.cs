/*
 * A Unity component that drives a four-wheeled car from the steer and throttle values on the
 * sibling sc_vehicle component. Start builds one WheelCollider per visual wheel and creates the
 * engine and skid audio sources. FixedUpdate then picks a gear, turns averaged wheel RPM into
 * engine RPM and drive torque, and writes motor torque, brake torque and steer angle to each
 * collider. It also moves each visual wheel to match its collider. Collision callbacks push the
 * body down, apply damage and play crash sounds. Start must run first, because every later method
 * reads the wheels array or the audio sources it fills.
 */
using System;
using UnityEngine;

[Serializable]
public class sc_car2 : MonoBehaviour
{
	public Transform wheelFR;

	public Transform wheelFL;

	public Transform wheelBR;

	public Transform wheelBL;

	public Transform carSteer;

	public AudioSource sound_engine;

	public AudioSource audio_skid;

	public AudioClip sound_engine_start;

	public AudioClip sound_engine_stop;

	public AudioClip sound_gear;

	public Transform[] color_detal;

	private Transform body;

	private Transform controller;

	private sc_vehicle vehicle_sc;

	private sc_game game_sc;

	public bool engine_start;

	public float real_torque;

	public float suspensionDistance = 0.5f;

	public float springs = 7000f;

	public float dampers = 10f;

	public bool AutomaticWheelRadius = true;

	public float wheelRadius = 0.25f;

	public float torque = 100f;

	public float brakeTorque = 1000f;

	public float wheelWeight = 3f;

	public Vector3 shiftCentre = new Vector3(0f, -0.8f, 0f);

	public float maxSteerAngle = 25f;

	public JWheelDrive wheelDrive = JWheelDrive.Front;

	public float shiftDownRPM = 1500f;

	public float shiftUpRPM = 4000f;

	public float idleRPM = 700f;

	public float stiffness = 0.1f;

	public float[] gears;

	public bool automatic = true;

	public float[] efficiencyTable;

	public float efficiencyTableStep = 250f;

	private float shiftDelay;

	public int currentGear = 1;

	public float motorRPM;

	public float speed;

	private float wantedRPM;

	private float curRotation;

	private float brackF;

	private float temp_steer;

	public WheelData1[] wheels;

	public virtual void Start()
	{
		// Start depends on a scene object named "Game" carrying sc_game, which supplies the color
		// list and the skid and crash clips; without it the cast or the later field reads fail.
		game_sc = (sc_game)GameObject.Find("Game").GetComponent(typeof(sc_game));
		vehicle_sc = (sc_vehicle)GetComponent(typeof(sc_vehicle));
		body = transform.FindChild("body");
		controller = transform.FindChild("controller");
		// One random color is drawn and shared by every listed part, and only when
		// sc_game.car_colorran is 1.
		if (color_detal.Length > 0 && game_sc.car_colorran == 1)
		{
			Color color = game_sc.car_color[UnityEngine.Random.Range(0, game_sc.car_color.Length)];
			foreach (Transform obj_color in color_detal)
				obj_color.GetComponent<Renderer>().material.color = color;
		}
		// Both audio sources are created here, so anything assigned to these fields in the
		// inspector is replaced; the skid source sits on the controller child.
		sound_engine = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audio_skid = (AudioSource)controller.gameObject.AddComponent(typeof(AudioSource));
		audio_skid.clip = game_sc.sound_skid;
		audio_skid.loop = true;
		// Wheel 0 drives the skid sound; 2 and 3 are the rear wheels that a standstill brakes.
		bool front = wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All;
		bool back = wheelDrive == JWheelDrive.Back || wheelDrive == JWheelDrive.All;
		// The slot order is relied on elsewhere: 0 feeds SkidAudio, 1 feeds the reverse check, and
		// 2 and 3 are the rear wheels, whose steer limit is 0.
		wheels = new WheelData1[4];
		wheels[0] = SetWheelParams(wheelFR, maxSteerAngle, front, wheelFR.localPosition.y);
		wheels[1] = SetWheelParams(wheelFL, maxSteerAngle, front, wheelFL.localPosition.y);
		wheels[2] = SetWheelParams(wheelBR, 0f, back, wheelBR.localPosition.y);
		wheels[3] = SetWheelParams(wheelBL, 0f, back, wheelBL.localPosition.y);
		LoadFriction();
	}

	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.W))
		{
			Debug.Log("LOL");
			wheels[2].col.motorTorque = 10f;
			wheels[3].col.motorTorque = 10f;
		}
		// EngineStart sets engine_start and plays the one-shot start clip; once that clip ends,
		// this switches to the looping engine clip and marks the engine running.
		if (engine_start && !sound_engine.isPlaying)
		{
			sound_engine.clip = sound_gear;
			sound_engine.loop = true;
			sound_engine.Play();
			vehicle_sc.engine_work = true;
			engine_start = false;
		}
		SkidAudio(wheels[0].col);
		// Rigidbody speed in m/s times 3.6 gives km/h, so 10 m/s becomes 36; it is a magnitude and
		// never negative.
		speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Danger is raised only for an impact faster than 10 m/s (squared speed over 100), from a
		// car with sc_car_cop whose seat-0 driver is a cop, against a vehicle whose seat-0 driver
		// is the player and not already in danger; Hit runs in every case.
		if (!(collision.relativeVelocity.sqrMagnitude <= 100f) && (sc_car_cop)GetComponent(typeof(sc_car_cop)) && vehicle_sc.place[0].man && ((sc_man)vehicle_sc.place[0].man.GetComponent(typeof(sc_man))).cop && (sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle)) && ((sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle))).place[0].man && ((sc_man)((sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle))).place[0].man.GetComponent(typeof(sc_man))).player && !((sc_man)((sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle))).place[0].man.GetComponent(typeof(sc_man))).danger)
		{
			((sc_man)((sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle))).place[0].man.GetComponent(typeof(sc_man))).Danger();
		}
		Hit(collision);
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		// Contacts with an object tagged "man", or whose root is, only restore the angular
		// velocity cap of 2.
		if (collision.contacts.Length <= 0 || !(collision.transform.tag != "man") || !(collision.transform.root.tag != "man"))
		{
			GetComponent<Rigidbody>().maxAngularVelocity = 2f;
			return;
		}
		// When a non-wheel collider touches a rigidbody at over 1 m/s, the car is pushed down at
		// the contact with 1000 + 1000 × speed (3 m/s gives 4000) and its spin is capped at 0.5;
		// wheel contacts restore the cap to 2.
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetTypeOf(collision.contacts[0].thisCollider), typeof(WheelCollider)))
		{
			float impactSpeed = collision.relativeVelocity.magnitude;
			if (collision.rigidbody && !(impactSpeed <= 1f))
			{
				GetComponent<Rigidbody>().AddForceAtPosition(Vector3.down * (1000f + impactSpeed * 1000f), collision.contacts[0].point);
				GetComponent<Rigidbody>().maxAngularVelocity = 0.5f;
			}
		}
		else
		{
			GetComponent<Rigidbody>().maxAngularVelocity = 2f;
		}
	}

	/// <summary>
	/// The collider lives on a new object under body/wheels at the wheel's world position with the
	/// car's rotation; the visual wheel stays separate and FixedUpdate moves it. curY records the
	/// rest height used as the upper clamp of suspension travel.
	/// </summary>
	public virtual WheelData1 SetWheelParams(Transform wheel, float maxSteer, bool motor, float curY)
	{
		WheelData1 wheelData = new WheelData1();
		GameObject go = new GameObject("WheelCollider");
		go.transform.parent = body.FindChild("wheels");
		go.transform.position = wheel.position;
		go.transform.eulerAngles = transform.eulerAngles;
		curY = wheel.transform.localPosition.y;
		WheelCollider wheelCollider = (WheelCollider)go.AddComponent(typeof(WheelCollider));
		wheelCollider.motorTorque = 0f;
		wheelData.transform = wheel;
		wheelData.curY = curY;
		wheelData.go = go;
		wheelData.col = wheelCollider;
		wheelData.startPos = wheel.localPosition;
		wheelData.maxSteer = maxSteer;
		wheelData.motor = motor;
		if (AutomaticWheelRadius)
		{
			// The radius is half the renderer's height, so a 0.6-tall wheel gives 0.3; the shared
			// field keeps the value from the last wheel set up.
			wheelRadius = wheel.GetComponent<Renderer>().bounds.size.y / 2f;
		}
		wheelCollider.radius = wheelRadius;
		return wheelData;
	}

	public virtual void StopVehicle(float index)
	{
		vehicle_sc.throttle = 0;
	}

	public virtual void EngineStart()
	{
		engine_start = true;
		sound_engine.clip = sound_engine_start;
		sound_engine.loop = false;
		sound_engine.volume = 1f;
		sound_engine.Play();
	}

	/// <summary>
	/// This starts the engine without the start clip: throttle is set to 1 and the body gets a
	/// forward velocity of limit_speed / 4, so 40 gives 10.
	/// </summary>
	public virtual void EngineWork()
	{
		sound_engine.clip = sound_gear;
		sound_engine.loop = true;
		sound_engine.Play();
		vehicle_sc.engine_work = true;
		engine_start = false;
		vehicle_sc.throttle = 1;
		GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * vehicle_sc.limit_speed / 4f);
	}

	/// <summary>
	/// With engine_work false, FixedUpdate leaves steer and throttle at zero.
	/// </summary>
	public virtual void EngineStop()
	{
		engine_start = false;
		vehicle_sc.engine_work = false;
		sound_engine.loop = false;
		sound_engine.pitch = 1f;
		sound_engine.clip = sound_engine_stop;
		sound_engine.Play();
	}

	/// <summary>
	/// Gear indices run from 0 to gears.Length - 1. An upshift blocks both shift methods for 1
	/// second and a downshift for 0.1 second, so callers may be refused silently.
	/// </summary>
	public virtual void ShiftUp()
	{
		float timeSinceLevelLoad = Time.timeSinceLevelLoad;
		if (!(timeSinceLevelLoad < shiftDelay) && currentGear < gears.Length - 1)
		{
			currentGear++;
			shiftDelay = timeSinceLevelLoad + 1f;
		}
	}

	public virtual void ShiftDown()
	{
		float timeSinceLevelLoad = Time.timeSinceLevelLoad;
		if (!(timeSinceLevelLoad < shiftDelay) && currentGear > 0)
		{
			currentGear--;
			shiftDelay = timeSinceLevelLoad + 0.1f;
		}
	}

	public virtual void FixedUpdate()
	{
		float fixedDeltaTime = Time.fixedDeltaTime;
		// shiftCentre is changed later in this step, so those changes reach the rigidbody on the
		// next step.
		GetComponent<Rigidbody>().centerOfMass = shiftCentre;
		float steer = 0f;
		float throttle = 0f;
		bool brake = false;
		if (vehicle_sc.engine_work)
		{
			// Front-left RPM below -10 is reported as rolling backward.
			if (!(wheels[1].col.rpm >= -10f))
			{
				vehicle_sc.back_speed = true;
			}
			else
			{
				vehicle_sc.back_speed = false;
			}
			vehicle_sc.throttle = Mathf.Clamp(vehicle_sc.throttle, -1f, 1f);
			vehicle_sc.steer = Mathf.Clamp(vehicle_sc.steer, -1f, 1f);
			steer = vehicle_sc.steer;
			throttle = vehicle_sc.throttle;
			if (!(vehicle_sc.throttle != 0))
			{
				brake = true;
			}
		}
		// brake is set for zero throttle with the engine running, and also for near-full steer above
		// 80 km/h.
		if (!(Mathf.Abs(steer) < 0.9f) && !(speed <= 80f))
		{
			brake = true;
		}
		// Steering is eased by 10 × dt of the gap each step (about 20% at dt 0.02) and drives the
		// steering-wheel model up to ±40 degrees and the driver's "bike_side" animator value.
		temp_steer = Mathf.Lerp(temp_steer, steer, 10f * fixedDeltaTime);
		if (carSteer)
		{
			float angle = temp_steer * 40f;
			Vector3 localEulerAngles = carSteer.localEulerAngles;
			localEulerAngles.y = angle;
			carSteer.localEulerAngles = localEulerAngles;
		}
		// Near-full throttle in either direction below 10 km/h plays the skid sound at full
		// volume.
		if ((throttle > 0.9f || !(throttle >= -0.9f)) && !(speed >= 10f))
		{
			PlaySound();
		}
		if (vehicle_sc.place[0].man)
		{
			((Animator)vehicle_sc.place[0].man.GetComponent(typeof(Animator))).SetFloat("bike_side", temp_steer);
		}
		// Only the first matching branch runs. Below 5 km/h the car moves between gear 1 and gear
		// 0 by throttle sign; otherwise it shifts up above shiftUpRPM with positive throttle and
		// no brake, and down below shiftDownRPM above gear 1.
		if (automatic && currentGear == 1 && !(throttle >= 0))
		{
			if (!(speed >= 5f))
			{
				ShiftDown();
			}
		}
		else if (automatic && currentGear == 0 && !(throttle <= 0))
		{
			if (!(speed >= 5f))
			{
				ShiftUp();
			}
		}
		else if (automatic && !(motorRPM <= shiftUpRPM) && !(throttle <= 0f) && !brake)
		{
			ShiftUp();
		}
		else if (automatic && !(motorRPM >= shiftDownRPM) && currentGear > 1)
		{
			ShiftDown();
		}
		// The centre of mass moves against throttle to pitch the body: -throttle / 3 in gear 0,
		// else -throttle / gear / 2, so full throttle in gear 2 gives -0.25.
		if (currentGear == 0)
		{
			shiftCentre.z = -throttle / 3f;
			if (!(speed >= gears[0] * -10f))
			{
				throttle = -throttle;
			}
		}
		else
		{
			shiftCentre.z = -(throttle / currentGear) / 2f;
		}
		// Lean grows with steer and speed and is clamped to ±0.1, so full steer at 50 km/h gives
		// 0.5, which is clamped to -0.1.
		shiftCentre.x = -Mathf.Clamp(steer * (speed / 100f), -0.1f, 0.1f);
		// This moves 10% of the way toward 5500 × throttle each step; from 0 at full throttle it
		// gives 550, then 1045.
		wantedRPM = 5500f * throttle * 0.1f + wantedRPM * 0.9f;
		float wheelRPM = 0f;
		int driveWheels = 0;
		bool driveGrounded = false;
		int i = 0;
		while (i < wheels.Length)
		{
			WheelHit hit = default(WheelHit);
			WheelCollider col = wheels[i].col;
			if (wheels[i].motor)
			{
				// Braking in gear 0 or 1 feeds throttle × idleRPM in place of the collider RPM.
				// While the running sum exceeds 1, the centre of mass rocks along z between -0.5
				// and 0.5.
				if (brake && currentGear < 2)
				{
					wheelRPM += throttle * idleRPM;
					if (!(wheelRPM <= 1f))
					{
						shiftCentre.z = Mathf.PingPong(Time.fixedTime * (throttle * 10f), 1f) - 0.5f;
					}
					else
					{
						shiftCentre.z = 0f;
					}
				}
				else
				{
					wheelRPM += col.rpm;
				}
				driveWheels ++;
			}
			// Wheels get full brakeTorque under negative throttle, or the rear pair when braking;
			// wantedRPM is zeroed and their spin is frozen at curRotation, the angle last stored
			// on the rolling path.
			if (brake || !(throttle >= 0f))
			{
				if (throttle < 0f || brake && (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(wheels[i], wheels[2]) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(wheels[i], wheels[3])))
				{
					if (brake && !(throttle <= 0f))
					{
						brackF = Mathf.Lerp(brackF, 10f, throttle * Time.fixedDeltaTime);
					}
					else
					{
						brackF = Mathf.Lerp(brackF, 5f, 0.2f * Time.fixedDeltaTime);
					}
					wantedRPM = 0f;
					col.brakeTorque = brakeTorque;
					wheels[i].rotation = curRotation;
				}
			}
			else
			{
				// While rolling, a coasting wheel gets a light drag of 200 and a throttled wheel
				// gets 1.
				if (throttle == 0f)
				{
					col.brakeTorque = 200f;
				}
				else
				{
					col.brakeTorque = 1f;
				}
				if (!(speed <= 1f))
				{
					if (!(speed <= 20f))
					{
						brackF = Mathf.Lerp(brackF, 1f, 0.01f);
					}
					else
					{
						brackF = Mathf.Lerp(brackF, 3f, 0.01f);
					}
				}
				else
				{
					brackF = Mathf.Lerp(brackF, 0f, 0.01f);
				}
				curRotation = wheels[i].rotation;
			}
			WheelFrictionCurve forwardFriction = col.forwardFriction;
			forwardFriction.extremumSlip = 0.5f;
			forwardFriction.extremumValue = 1f;
			forwardFriction.asymptoteSlip = 0.8f;
			forwardFriction.asymptoteValue = 0.5f;
			forwardFriction.stiffness = 5f;
			WheelFrictionCurve sidewaysFriction = col.forwardFriction;
			sidewaysFriction.extremumSlip = 0.5f;
			sidewaysFriction.extremumValue = 1f;
			sidewaysFriction.asymptoteSlip = 0.5f;
			sidewaysFriction.asymptoteValue = 0.75f;
			sidewaysFriction.stiffness = 5f;
			// Visual spin advances by rpm × 6 degrees per second and wraps at 360, so 300 rpm over
			// 0.02 s adds 36 degrees.
			wheels[i].rotation = Mathf.Repeat(wheels[i].rotation + fixedDeltaTime * col.rpm * 360f / 60f, 360f);
			wheels[i].transform.localRotation = Quaternion.Euler(wheels[i].rotation, col.steerAngle, 0f);
			Vector3 localPosition = wheels[i].transform.localPosition;
			// A grounded wheel is placed one radius above the hit point along up, scaled by the
			// car's x scale, and clamped between -10 and its rest height; an airborne wheel hangs
			// suspensionDistance below its start position.
			if (col.GetGroundHit(out hit))
			{
				localPosition.y = localPosition.y - (Vector3.Dot(wheels[i].transform.position - hit.point, Vector3.up / transform.lossyScale.x) - col.radius);
				localPosition.y = Mathf.Clamp(localPosition.y, -10f, wheels[i].curY);
				if (!driveGrounded)
				{
					driveGrounded = wheels[i].motor;
				}
			}
			else
			{
				localPosition.y = wheels[i].startPos.y - suspensionDistance;
			}
			wheels[i].transform.localPosition = localPosition;
			i ++;

		}
		if (driveWheels > 1)
		{
			wheelRPM /= driveWheels;
		}
		// Engine RPM moves 5% each step toward |average wheel RPM × gear ratio|, and anything
		// above 5500 is set to 5200.
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(wheelRPM * gears[currentGear]);
		if (!(motorRPM <= 5500f))
		{
			motorRPM = 5200f;
		}
		// The index is RPM divided by the table step and clamped into the table, so 1800 / 250
		// gives 7; an empty table leaves index 0 and the lookup throws.
		int efficiencyIndex = (int)(motorRPM / efficiencyTableStep);
		if (efficiencyIndex >= efficiencyTable.Length)
		{
			efficiencyIndex = efficiencyTable.Length - 1;
		}
		if (efficiencyIndex < 0)
		{
			efficiencyIndex = 0;
		}
		float driveTorque = torque * gears[currentGear] * efficiencyTable[efficiencyIndex];
		int j = 0;
		while (j < wheels.Length)
		{
			WheelCollider col = wheels[j].col;
			if (wheels[j].motor)
			{
				// A driven wheel spinning faster than wantedRPM gets no torque; otherwise its
				// torque moves 10% toward driveTorque unless braking or at limit_speed.
				if (!(Mathf.Abs(col.rpm) <= Mathf.Abs(wantedRPM)))
				{
					col.motorTorque = 0f;
				}
				else
				{
					float motorTorque = col.motorTorque;
					real_torque = speed;
					if (!brake && !(speed >= vehicle_sc.limit_speed))
					{
						col.motorTorque = motorTorque * 0.9f + driveTorque * 0.1f;
					}
					else
					{
						col.motorTorque = 0f;
					}
				}
			}
			// While braking, the steer angle eases 2% per step. Otherwise the lock is divided by
			// speed / scale / maxSteerAngle, clamped to 1..maxSteerAngle: at 50 km/h with a lock
			// of 25 the divisor is 2, giving 12.5 degrees. Rear wheels stay at 0.
			if (brake)
			{
				col.steerAngle = Mathf.Lerp(col.steerAngle, steer * wheels[j].maxSteer, 0.02f);
			}
			else
			{
				float divisor = Mathf.Clamp(speed / transform.lossyScale.x / maxSteerAngle, 1f, maxSteerAngle);
				col.steerAngle = steer * (wheels[j].maxSteer / divisor);
			}
			j ++;
		}
		if (sound_engine != null)
		{
			// Pitch is 1 at idle and 1.5 at shiftUpRPM (idle 700, shift 4000, RPM 4000 gives 1.5),
			// clamped to 1..10; volume climbs 0.02 per step toward 1.
			float pitch = Mathf.Clamp(1f + (motorRPM - idleRPM) / (shiftUpRPM - idleRPM) * 0.5f, 1f, 10f);
			sound_engine.pitch = pitch;
			sound_engine.volume = Mathf.MoveTowards(sound_engine.volume, 1f, 0.02f);
		}
	}

	/// <summary>
	/// Hit skips contacts with no points, "man" tags on the object or its root, a "nothit" tag and
	/// wheel contacts. A body heavier than 100 pushes the car down with mass × 5 + speed × 5000.
	/// Above 5 m/s against a rigidbody it deals speed × 5 damage and plays a random crash clip at
	/// volume speed × 0.02, so 10 m/s gives 50 and 0.2.
	/// </summary>
	public virtual void Hit(Collision _collision)
	{
		if (_collision.contacts.Length <= 0 || !(_collision.transform.tag != "man") || !(_collision.transform.root.tag != "man") || !(_collision.transform.tag != "nothit") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetTypeOf(_collision.contacts[0].thisCollider), typeof(WheelCollider)))
		{
			return;
		}
		float impactSpeed = _collision.relativeVelocity.magnitude;
		if (_collision.rigidbody && !(_collision.rigidbody.mass <= 100f))
		{
			GetComponent<Rigidbody>().AddForceAtPosition(Vector3.down * (GetComponent<Rigidbody>().mass * 5f + impactSpeed * 5000f), _collision.contacts[0].point);
		}
		if (!(impactSpeed <= 5f) && _collision.transform.GetComponent<Rigidbody>())
		{
			if (vehicle_sc.health_bar)
			{
				vehicle_sc.Damage(impactSpeed * 5f, null);
			}
			AudioSource.PlayClipAtPoint(game_sc.sound_car_crush[UnityEngine.Random.Range(0, game_sc.sound_car_crush.Length)], _collision.contacts[0].point, impactSpeed * 0.02f);
		}
	}

	/// <summary>
	/// The hit's return value is ignored, so an airborne wheel reads zero slip and the sound fades.
	/// Volume is the summed slip / 20, so sideways 6 and forward 2 give 0.4; fading drops 1 per
	/// second and stops below 0.1.
	/// </summary>
	public virtual void SkidAudio(WheelCollider _wheel)
	{
		WheelHit hit = default(WheelHit);
		_wheel.GetGroundHit(out hit);
		if (Mathf.Abs(hit.sidewaysSlip) > 5f || !(Mathf.Abs(hit.forwardSlip) <= 7f))
		{
			if (!audio_skid.isPlaying)
			{
				audio_skid.Play();
			}
			audio_skid.GetComponent<AudioSource>().volume = Mathf.Abs(hit.sidewaysSlip) / 20f + Mathf.Abs(hit.forwardSlip) / 20f;
		}
		else
		{
			audio_skid.GetComponent<AudioSource>().volume = audio_skid.GetComponent<AudioSource>().volume - Time.deltaTime;
			if (!(audio_skid.GetComponent<AudioSource>().volume >= 0.1f))
			{
				audio_skid.Stop();
			}
		}
	}

	public virtual void PlaySound()
	{
		if (!audio_skid.isPlaying)
		{
			audio_skid.Play();
		}
		audio_skid.GetComponent<AudioSource>().volume = 1f;
	}

	/// <summary>
	/// Suspension and friction settings from the inspector are applied once from Start, so later
	/// changes to those fields need this method run again.
	/// </summary>
	public virtual void LoadFriction()
	{
		int i = 0;
		while (i < wheels.Length)
		{
			WheelCollider col = wheels[i].col;
			col.suspensionDistance = suspensionDistance;
			JointSpring suspensionSpring = col.suspensionSpring;
			suspensionSpring.spring = springs;
			suspensionSpring.damper = dampers;
			col.suspensionSpring = suspensionSpring;
			col.mass = wheelWeight;
			WheelFrictionCurve forwardFriction = col.forwardFriction;
			forwardFriction.asymptoteValue = 5000f;
			forwardFriction.extremumSlip = 2f;
			forwardFriction.asymptoteSlip = 20f;
			forwardFriction.stiffness = stiffness;
			col.forwardFriction = forwardFriction;
			WheelFrictionCurve sidewaysFriction = col.sidewaysFriction;
			sidewaysFriction.asymptoteValue = 7500f;
			sidewaysFriction.asymptoteSlip = 2f;
			sidewaysFriction.stiffness = stiffness;
			col.sidewaysFriction = sidewaysFriction;
			i++;
		}
	}
}
