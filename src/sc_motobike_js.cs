/*
 * Simulates a two-wheeled motorbike on WheelColliders driven by the shared sc_vehicle controls.
 * Start builds one collider object per wheel and sets the gear ratios, the engine efficiency
 * table, the springs and the friction. FixedUpdate reads steer and throttle, leans the body,
 * shifts gears automatically, derives engine RPM from the driven wheels, applies motor and brake
 * torque and steering, and moves the visual axles and the engine sound pitch. Update finishes the
 * engine start sound sequence, converts speed to km/h and handles manual shifting. Collisions
 * damage the vehicle and throw off the rider on hard impacts.
 */
using UnityEngine;

/// <summary>
/// Per-wheel state: the visual wheel and axle, the generated collider, a visual spin angle in
/// degrees, and curY as the highest local axle height allowed.
/// </summary>
[System.Serializable]
public class WheelData
{
	public Transform transform;
	public GameObject go;
	public WheelCollider col;
	public Transform axle;
    public Vector3 startPos;
	public float rotation;
	public float maxSteer;
	public bool motor;
	public float curY;
}

[System.Serializable]
public class sc_motobike_js : MonoBehaviour
{
	
	public bool showNormalGizmos;
    
    public GameObject checkForActive;
    
    public Transform wheelFront;
    
    public Transform wheelBack;
    
    public Transform axleFront;
    
    public Transform axlelBack;
    
    public Transform bikeSteer;
    
    public Light[] brakeLights;
    
    public AudioClip brakeSound;
    
    public GameObject brakeParticle;
    
    public ParticleSystem shiftParticle;
    
    public ParticleSystem shiftParticle2;
    
    public float suspensionDistance = 0.1f;
    
    public float springs = 7000.0f;
    
    public float dampers = 10.0f;
    
    public bool AutomaticWheelRadius = true;
    
    public float wheelRadius = 0.1f;
    
    public float torque = 70.0f;
    
    public float shiftTorque = 150.0f;
    
   [HideInInspector]
    public float curTorque = 100.0f;
    
    public float brakeTorque = 500;
    
    public float wheelWeight = 3.0f;
    
    public Vector3 shiftSpeed = new Vector3(0f, -0.5f, -0.8f);
    
    public Vector3 shiftCentre = new Vector3(0f, -0.6f, 0f);
    
    public float maxSteerAngle = 35;
    
    public float maxTurn = 1.5f;
    
    public JWheelDrive wheelDrive = JWheelDrive.Front;
    
    public float shiftDownRPM = 1500;
    
    public float shiftUpRPM = 4000;
    
    public float idleRPM = 700;
    
    public float stiffness = 0.1f;
    
    public float swyStiffness = 0.1f;
    
    public float[] gears;

    public bool automatic = true;
    
    /// <summary>
    /// Torque multiplier looked up by motorRPM / efficiencyTableStep; 22 entries of 250 cover
    /// 0–5500 RPM.
    /// </summary>
    float[] efficiencyTable;
    
    float efficiencyTableStep = 250;
    
    public Texture2D shiftGUI;
    
    float powerShift = 100;
    
    /// <summary>
    /// Level time before which another shift is refused.
    /// </summary>
    float shiftDelay = 0.0f;

	
	
	/// <summary>
	/// Scales the lean interpolation rate; Stand raises it to 2 for three seconds.
	/// </summary>
	private float stand_force = 1;
	
	private float stand_timer;
	
	private bool stand;
	
	sc_vehicle vehicle_sc;
    
    sc_game game_sc;
    
    [HideInInspector]
    public int currentGear = 1;
    
    [HideInInspector]
    public float motorRPM;
    
    [HideInInspector]
    public float speed;
    
    [HideInInspector]
    public float steer2 = 0;
    
    [HideInInspector]
    public bool groundHit;
    
    float wantedRPM;
    
    float curRotation;
	
	float brackF;
	
	
	public bool crash;
	
	public AudioSource sound_engine;
	
	public AudioSource audio_skid;
	
	public AudioClip sound_engine_start;
	
	public AudioClip sound_engine_stop;
	
	public AudioClip sound_gear;
	
	public Transform[] color_detal;
	
	private Transform body;
	
	private Transform controller;
	
	public bool engine_start;
	
	public float angle;
	
	//словил падение
	bool shifmotor;
	
	
	
    
	//Инициализация колеса
	public virtual WheelData SetWheelParams ( Transform wheel ,  Transform axle ,  float maxSteer ,  bool motor ,  float curY ) 
	{
		// Creates a child object at the wheel with the bike's rotation and gives it a fresh
		// WheelCollider. The passed curY is replaced by the axle's local height.
		WheelData _data = new WheelData();
		GameObject wheelCollider = new GameObject("WheelCollider");
		wheelCollider.transform.parent = transform;
		wheelCollider.transform.position = wheel.position;
		wheelCollider.transform.eulerAngles = transform.eulerAngles;
		curY = axle.localPosition.y;
		wheel.gameObject.AddComponent(typeof(WheelCollider));
		WheelCollider wheelCol = (WheelCollider)wheelCollider.AddComponent(typeof(WheelCollider));
		wheelCol.transform.localScale = wheel.transform.localScale;
		// A temporary WheelCollider on the visual wheel supplies the radius and is then destroyed.
		wheelCol.radius = ((WheelCollider)wheel.transform.GetComponent(typeof(WheelCollider))).radius;
		Object.Destroy((WheelCollider)wheel.transform.GetComponent(typeof(WheelCollider)));
		wheelCol.motorTorque = 0f;
		_data.transform = wheel;
		_data.axle = axle;
		_data.curY = curY;
		_data.go = wheelCollider;
		_data.col = wheelCol;
		_data.startPos = axle.transform.localPosition;
		_data.maxSteer = maxSteer;
		_data.motor = motor;
		return _data;
	}
	
	//Инициализация
	public virtual void Start () 
	{
		game_sc = (sc_game)GameObject.Find("Game").GetComponent(typeof(sc_game));
		vehicle_sc = (sc_vehicle)GetComponent(typeof(sc_vehicle));
		// The controller child carries the skid audio source added below.
		body = transform.FindChild("body");
		controller = transform.FindChild("controller");
		
		// A random colour from the game's palette is applied to all listed parts when car_colorran
		// is 1.
		if(color_detal.Length > 0 && game_sc.car_colorran == 1)
		{
			Color color = game_sc.car_color[Random.Range(0,game_sc.car_color.Length)];
			foreach (Transform obj_color in color_detal)
			obj_color.GetComponent<Renderer>().material.color = color;
		}
		
		sound_engine = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		
		audio_skid = (AudioSource)controller.gameObject.AddComponent(typeof(AudioSource));
		audio_skid.clip = game_sc.sound_skid;
		audio_skid.loop = true;
		
		// Index 0 is reverse with a negative ratio and 1–4 are forward gears with falling ratios;
		// currentGear starts at 1.
		gears = new float[5];
		gears[0] = -3.0f;
		gears[1] = 6.0f;
		gears[2] = 4.0f;
		gears[3] = 3.0f;
		gears[4] = 2.0f;
		// Efficiency peaks at 1.0 for indices 7–8, that is 1750–2249 RPM, and falls to 0.05 near
		// 5500.
		efficiencyTable = new float[22];
		efficiencyTable[0] = 0.6f;
		efficiencyTable[1] = 0.65f;
		efficiencyTable[2] = 0.7f;
		efficiencyTable[3] = 0.75f;
		efficiencyTable[4] = 0.8f;
		efficiencyTable[5] = 0.85f;
		efficiencyTable[6] = 0.9f;
		efficiencyTable[7] = 1.0f;
		efficiencyTable[8] = 1.0f;
		efficiencyTable[9] = 0.95f;
		efficiencyTable[10] = 0.8f;
		efficiencyTable[11] = 0.7f;
		efficiencyTable[12] = 0.6f;
		efficiencyTable[13] = 0.5f;
		efficiencyTable[14] = 0.45f;
		efficiencyTable[15] = 0.4f;
		efficiencyTable[16] = 0.36f;
		efficiencyTable[17] = 0.33f;
		efficiencyTable[18] = 0.3f;
		efficiencyTable[19] = 0.2f;
		efficiencyTable[20] = 0.1f;
		efficiencyTable[21] = 0.05f;
		wheels = new WheelData[2];
		steerRot = bikeSteer.eulerAngles;
		// The front wheel is powered for Front or All drive, the back wheel for Back or All.
		bool frontMotor;
		if(!(frontMotor = (wheelDrive == JWheelDrive.Front)))
			frontMotor = (wheelDrive == JWheelDrive.All);
		bool backMotor;
		if(!(backMotor = (wheelDrive == JWheelDrive.Back)))
			backMotor = (wheelDrive == JWheelDrive.All);
		wheels[0] = SetWheelParams(wheelFront, axleFront, maxSteerAngle, frontMotor, axleFront.localPosition.y);
		// The rear wheel gets a maxSteer of 0, so its steer angle stays 0.
		wheels[1] = SetWheelParams(wheelBack, axlelBack, 0, backMotor, axlelBack.localPosition.y);
		foreach(WheelData w in wheels)
		{
			WheelCollider col = w.col;
			col.suspensionDistance = suspensionDistance;
			JointSpring js = col.suspensionSpring;
			js.spring = springs;
			js.damper = dampers;
			col.suspensionSpring = js;
			// Otherwise the radius copied from the visual wheel is kept.
			if(!AutomaticWheelRadius)
				col.radius = wheelRadius;
			col.mass = wheelWeight;
			WheelFrictionCurve fc = col.forwardFriction;
			fc.asymptoteValue = 5000f;
			fc.extremumSlip = 2f;
			fc.asymptoteSlip = 20f;
			fc.stiffness = stiffness;
			col.forwardFriction = fc;
			fc = col.sidewaysFriction;
			fc.asymptoteValue = 7500f;
			fc.asymptoteSlip = 2f;
			fc.stiffness = swyStiffness;
			col.sidewaysFriction = fc;
		}
	}
	
	//Функция обновления
	public virtual void Update () 
	{
		
		
		// After EngineStart plays the one-shot start clip, once it has finished the looping
		// running sound begins and the engine is marked as working.
		if(engine_start == true && sound_engine.isPlaying == false)
		{
			sound_engine.clip = sound_gear;
			sound_engine.loop = true;
			sound_engine.Play();
			vehicle_sc.engine_work = true;
			engine_start = false;
		}
		
		// Rigidbody speed in m/s converted to km/h; the gear and steering logic uses this value.
		speed = GetComponent<Rigidbody>().velocity.magnitude*3.6f;
		if(Input.GetKeyDown("page up")) ShiftUp();
		if(Input.GetKeyDown("page down")) ShiftDown();
	}
	
	public Vector3 steerRot;

	public WheelData[] wheels;
	
	public virtual void OnCollisionEnter ( Collision collision ) 
	{
		Hit(collision);
	}
	
	
	//хит
	public virtual void Hit ( Collision _collision ) 
	{
		//если колизия правильная
		if(_collision.contacts.Length > 0 && _collision.transform.tag != "man" && 
			_collision.transform.root.tag != "man" && _collision.transform.tag != "nothit")
		{
			//узнаем скорость хита и точку
			float hit_speed = _collision.relativeVelocity.magnitude;
			// Only impacts faster than 5 that do not touch a wheel collider count. Damage is speed
			// × 5 (10 gives 50), the crash sound volume is speed × 0.02, and above 25 the bike
			// crashes and the rider in seat 0 is hurt and removed.
			if(hit_speed > 5 && _collision.contacts[0].thisCollider.GetType() != typeof(WheelCollider))
			{
				//повреждаем транспорт
				if(vehicle_sc.health_bar) vehicle_sc.Damage(hit_speed*5,null);
				//если скорость движение была выше допустимого значения - выталкиваем водителя из машины
				if(hit_speed > (25))
				{
					crash = true;
					if(vehicle_sc.place[0].man)
					{
						((sc_man)vehicle_sc.place[0].man.GetComponent(typeof(sc_man))).Damage(hit_speed,_collision.relativeVelocity.sqrMagnitude*100,(transform.position - _collision.transform.root.position).normalized,_collision.contacts[0].point,null);
						vehicle_sc.place[0].use = false;
						vehicle_sc.place[0].man = null;
					}
				}
				//запускаем звук хита
				AudioSource.PlayClipAtPoint(game_sc.sound_car_crush[Random.Range(0,game_sc.sound_car_crush.Length)], _collision.contacts[0].point, hit_speed*0.02f);
			}
		}
	}
	
	/// <summary>
	/// The argument is applied directly as brake torque on both wheels.
	/// </summary>
	public virtual void StopVehicle ( float index ) 
	{
		vehicle_sc.throttle = 0;
		
		foreach(WheelData w in wheels)
		{
			w.col.brakeTorque = index;
			w.col.motorTorque = 0f;
		}
	}
	
	//запустить машину
	public virtual void EngineStart () 
	{
		engine_start = true;
		sound_engine.clip = sound_engine_start;
		sound_engine.loop = false;
		sound_engine.volume = 1;
		sound_engine.Play();
	}
	
	//проверить работоспособность машины
	public virtual void EngineWork () 
	{
		// Skips the start clip, sets full throttle and launches the bike forward at a quarter of
		// limit_speed.
		sound_engine.clip = sound_gear;
		sound_engine.loop = true;
		sound_engine.Play();
		vehicle_sc.engine_work = true;
		engine_start = false;
		vehicle_sc.throttle = 1;
		GetComponent<Rigidbody>().velocity = transform.TransformDirection (Vector3.forward * vehicle_sc.limit_speed/4);
	}
	
	//выключить двигатель
	public virtual void EngineStop () 
	{
		engine_start = false;
		vehicle_sc.engine_work = false;
		sound_engine.loop = false;
		sound_engine.pitch = 1;
		sound_engine.clip = sound_engine_stop;
		sound_engine.Play();
	}

	//встать на колеса
	public virtual void Stand () 
	{
		stand_force = 2;
		stand = true;
		crash = false;
	}
	
	
	//запустить скид аудио эффект
	public virtual void SkidAudio ( WheelCollider _wheel ) 
	{
		//хит
		WheelHit hit = new WheelHit();
		//получаем данные о колесе
		_wheel.GetGroundHit(out hit);
		// Skid volume is the sum of the slips divided by 20 (sideways 10 gives 0.5); without slip
		// it fades by deltaTime per call and stops below 0.1.
		if(Mathf.Abs(hit.sidewaysSlip) > 5 || Mathf.Abs(hit.forwardSlip) > 7)
		{
			if(audio_skid.isPlaying == false) audio_skid.Play();
			audio_skid.GetComponent<AudioSource>().volume = (Mathf.Abs(hit.sidewaysSlip) / 20) + (Mathf.Abs(hit.forwardSlip) / 20);
		}
		else
		{
			audio_skid.GetComponent<AudioSource>().volume = audio_skid.GetComponent<AudioSource>().volume - Time.deltaTime;
			if(audio_skid.GetComponent<AudioSource>().volume < 0.1f) audio_skid.Stop();
		}
	}
	
	//переключить передачу ВВЕРХ
	public virtual void ShiftUp () 
	{
		float time = Time.timeSinceLevelLoad;
		if(time >= shiftDelay)
		{
			// Upshifts stop at the last gear and are followed by a one-second lockout; downshifts
			// can reach reverse and lock out for only 0.1 s.
			if(currentGear < gears.Length - 1)
			{
				currentGear += 1;
				shiftDelay = time + 1;
			}
		}
	}
	
	//переключить передачу НИЗ
	public virtual void ShiftDown () 
	{
		float time = Time.timeSinceLevelLoad;
		if(time >= shiftDelay)
		{
			if(currentGear > 0)
			{
				currentGear -= 1;
				shiftDelay = time + 0.1f;
			}
		}
	}
	
	//физика транспорта
	public virtual void FixedUpdate () 
	{
		float fdt = Time.fixedDeltaTime;
		//меняем центр масс
		GetComponent<Rigidbody>().centerOfMass = shiftCentre;
		float steer = 0;
		float throttle = 0;
		bool fullStop = false;
		// Front wheel turning backward faster than 5 RPM flags reversing.
		if(wheels[0].col.rpm < -5) vehicle_sc.back_speed = true;
		else vehicle_sc.back_speed = false;
		//таймер вставания на колеса
		if(stand)
		{
			stand_timer += Time.deltaTime;
			if(stand_timer > 3)
			{
				stand_timer = 0;
				stand_force = 1;
				stand = false;
			}
		}
		//если не упали и двигатель запущен
		if(vehicle_sc.engine_work == true && crash == false)
		{
			vehicle_sc.throttle = Mathf.Clamp (vehicle_sc.throttle,-1,1);
			//запрещаем поворачиваться за пределы колес
			vehicle_sc.steer = Mathf.Clamp (vehicle_sc.steer,-1,1);
			//скорость поворота
			steer = vehicle_sc.steer;
			throttle = vehicle_sc.throttle;
			//определяем полный стоп
			if(vehicle_sc.throttle==0) fullStop = true;
		}

		// The smoothed steer angle drives the lean below.
		steer2 = Mathf.LerpAngle(steer2,steer*maxSteerAngle,Time.deltaTime*5);
		if(bikeSteer) bikeSteer.localEulerAngles = new Vector3(steerRot.x,Mathf.LerpAngle(bikeSteer.localEulerAngles.y,wheels[0].col.steerAngle,0.2f),steerRot.z);
		Vector3 euler = transform.eulerAngles;
		// Lean grows with steering and speed: full steer (steer2 near 35), maxTurn 1.5 and 50 km/h
		// give -35 × 1.5 × 0.5 = -26.25 degrees, approached at 0.1 per step, or 0.2 while standing
		// up.
		euler.z = Mathf.LerpAngle(euler.z,-steer2*maxTurn * Mathf.Clamp(speed/100,0,1),0.1f*stand_force);
		//делаем анимацию
		angle = Functions.AngleSingle180(transform.localEulerAngles.z);
		if(vehicle_sc.place[0].man)
		{
			float move = Mathf.Clamp(wheels[0].col.rpm/100,-1,1);
			((Animator)vehicle_sc.place[0].man.GetComponent(typeof(Animator))).SetFloat("bike_side",angle);
			((Animator)vehicle_sc.place[0].man.GetComponent(typeof(Animator))).SetFloat("magnitude",move);
		}
		// After a crash the rotation is left to physics.
		if(crash == false) transform.eulerAngles = euler;
		//автоматическое переключение передач
		if(automatic == true && currentGear == 1 && throttle < 0)
		{
			if(speed < 1) ShiftDown();
		}
		else if(automatic == true && currentGear == 0 && throttle > 0)
		{
			if(speed < 5) ShiftUp();
		}
		else if(automatic == true && motorRPM > shiftUpRPM && throttle > 0 && fullStop == false) ShiftUp();
		else if(automatic == true && motorRPM < shiftDownRPM && currentGear > 1) ShiftDown();
		if(currentGear == 0)
		{
			shiftCentre.z = -throttle/5.0f;
			// In reverse, gears[0] × -10 is 30, so below 30 km/h the throttle sign is flipped;
			// negative input then meets the negative ratio to drive backward.
			if(speed < gears[0]*-10) throttle = -throttle;
		}
		else shiftCentre.z = -(throttle / currentGear)/3.0f;
		// Exponential smoothing whose steady state is 5500 × throttle.
		wantedRPM = 5500.0f * throttle * 0.1f + wantedRPM*0.9f;
		float rpm = 0;
		int drivenWheels = 0;
		foreach(WheelData w in wheels)
		{
			WheelHit wh = new WheelHit();
			WheelCollider col = w.col;
			//если колесо с мотором
			if(w.motor)
			{
				//если стоим и ускоряемся
				if(fullStop == true && currentGear == 1)
				{
					rpm += throttle * idleRPM;
					if(rpm > 1) shiftCentre.z = Mathf.PingPong(Time.time*(throttle*5), 0.5f) - 0.25f;
					else shiftCentre.z = 0;
				}
				else rpm += col.rpm;
				drivenWheels += 1;
			}
			// The rear wheel brakes at a full stop, and every wheel brakes when throttle is
			// negative; the visual spin is held at the last rolling angle.
			if(fullStop == true || throttle < 0)
			{
				if(throttle < 0 || (fullStop == true && w == wheels[1]))
				{
					if(fullStop == true && throttle > 0) brackF = Mathf.Lerp(brackF,10,throttle*fdt);
					else brackF = Mathf.Lerp(brackF,5,0.2f*fdt);
					wantedRPM = 0;
					col.brakeTorque = brakeTorque;
					w.rotation = curRotation;
				}
			}
			else
			{
				// Coasting with no throttle drags with 200 brake torque; driving uses 1.
				if(throttle == 0) col.brakeTorque = 200;
				else col.brakeTorque = 1;
				if(speed > 1)
					if(speed > 20) brackF = Mathf.Lerp(brackF,1,0.01f);
					else brackF = Mathf.Lerp(brackF,3,0.01f);
				else brackF = Mathf.Lerp(brackF,0,0.01f);
				curRotation = w.rotation;
			}
			curTorque = torque;
			shiftCentre.y = -0.6f;
			// Visual spin in degrees: 60 RPM adds 360 degrees per second.
			w.rotation = Mathf.Repeat(w.rotation + Time.deltaTime * col.rpm * 360.0f / 60.0f, 360.0f);
			w.transform.localRotation = Quaternion.Euler(w.rotation, 0f, 0f);
			Vector3 axlePos = w.axle.localPosition;
			if(col.GetGroundHit (out wh))
			{
				// The axle is lowered by how far the wheel centre sits above the contact point
				// beyond its radius, and never rises above curY.
				axlePos.y = axlePos.y - (Vector3.Dot(w.transform.position - wh.point, Vector3.up / transform.lossyScale.x) - col.radius);
				axlePos.y = Mathf.Clamp (axlePos.y,-10,w.curY);
				if(crash == false) GetComponent<Rigidbody>().angularDrag = 10;
				else GetComponent<Rigidbody>().angularDrag = 0;
				groundHit = true;
			}
			else
			{
				// groundHit ends up reflecting the last wheel in the loop. In the air an extra
				// downward force is added and the axle drops to full suspension travel.
				groundHit = false;
				GetComponent<Rigidbody>().angularDrag = 0;
				GetComponent<Rigidbody>().AddForce(0,-1000,0);
				axlePos.y = w.startPos.y - suspensionDistance;
			}
			w.axle.localPosition = axlePos;
		}
		if(drivenWheels > 1) rpm = rpm / drivenWheels;
		// Engine RPM follows |wheel RPM × ratio| by 5% per step: 500 wheel RPM in gear 2 (ratio 4)
		// pulls it toward 2000.
		motorRPM = 0.95f*motorRPM + 0.05f*Mathf.Abs(rpm*gears[currentGear]);
		if(motorRPM > 5500) motorRPM = 5200;
		// 2000 / 250 gives index 8, efficiency 1.0; with torque 70 in gear 2 the target torque is
		// 70 × 4 × 1.0 = 280, and it is negative in reverse.
		int index = (int)(motorRPM / efficiencyTableStep);
		if(index >= efficiencyTable.Length) index = efficiencyTable.Length - 1;
		if(index < 0) index = 0;
		float newTorque = curTorque*gears[currentGear]*efficiencyTable[index];

		foreach(WheelData w in wheels)
		{
			WheelCollider col = w.col;
			if(w.motor)
			{
				// Drive is cut while the wheel spins faster than wantedRPM or speed reaches
				// limit_speed; otherwise torque blends 10% per step toward the target.
				if(Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM)) col.motorTorque = 0f;
				else
				{
					if(fullStop == false && speed < vehicle_sc.limit_speed) col.motorTorque = col.motorTorque * 0.9f + newTorque * 0.1f;
					else col.motorTorque = 0f;
				}
			}
			if(fullStop == true) col.steerAngle = Mathf.Lerp(col.steerAngle,steer*w.maxSteer,0.1f);
			else
			{
				// Steering is reduced at speed: at 70 km/h and scale 1 the divisor is 70/35 = 2,
				// so the front limit of 35 becomes 17.5 degrees.
				float steerSpeed = Mathf.Clamp(speed/transform.lossyScale.x/maxSteerAngle,1,maxSteerAngle);
				col.steerAngle = steer*(w.maxSteer/steerSpeed);
			}
		}
		if(sound_engine != null)
		{
			// Pitch is 1 at idle and rises by 1 per 3300 RPM above it with the defaults, so 4000
			// RPM gives 2.
			float powerNeedle = Mathf.Clamp((1 + ((motorRPM - idleRPM) / (shiftUpRPM - idleRPM))), 1, 10);
			sound_engine.pitch = powerNeedle;
			sound_engine.volume = Mathf.MoveTowards(sound_engine.volume,1,0.02f);
		}
		//нулюируем центр масс при опрокидывании
		if(crash == true) shiftCentre = Vector3.zero;
	}
	
	public virtual void Death () 
	{
		// Removes the steer and rear axle objects and this component, which ends the bike's
		// physics and input handling.
		Destroy(bikeSteer.gameObject);
		Destroy(axlelBack.gameObject);
		Destroy(this);
	}
}
