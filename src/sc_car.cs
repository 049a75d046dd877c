/*
 * Simulates and voices a drivable car in Unity. Start finds the "body" and "controller" children,
 * builds WheelColliders from the "body/wheels" children, adds the audio sources and appends a gear
 * speed table. Each Update reads rigidbody speed, shifts the centre of mass, sets engine sound,
 * and for each wheel places and spins the visible mesh and applies torque and steering from
 * sc_vehicle's throttle and steer. The engine methods, StopVehicle and Update share engine_start,
 * vehicle_sc.engine_work, doing and throttle. In the "Menu" scene game_sc is never looked up, so
 * paths that use it check the scene first.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Boo.Lang.Runtime;

[System.Serializable]
public class sc_car : MonoBehaviour
{
    private sc_vehicle vehicle_sc;

    private sc_game game_sc;

    public Transform[] detal;

    public Transform[] glass;

    public ClassWheel[] wheel;

    public ClassWheelInfo[] wheel_info;

    public AudioSource sound_engine;

    public AudioSource audio_skid;

    public AudioClip sound_engine_start;

    public AudioClip sound_engine_stop;

    public AudioClip sound_gear;

    public float[] gear_speed_max;

    public ClassWheelFriction friction;

    public bool engine_start;

    public float speed;

    public float km_h;

    public string doing;

    private Transform body;

    private Transform controller;

    public float suspensionRange;

    public float suspensionDamper;

    public float suspensionSpring;

    public float wheel_mass;

    public float impact_threeshold;

    public float impact_min_speed;

    public float centr_mass;

    public float power;

    public float max_steer;

    public float max_back_speed;

    private float wheel_angle;

    private float max_wheel_angle;

    private int gear;

    private int max_gear;

    public float rpm;

    public sc_car()
    {
        // Defaults set at construction; for public fields, values serialized on the component
        // replace these when Unity loads it.
        this.doing = "Idle";
        this.suspensionRange = 0.3f;
        this.suspensionDamper = 200;
        this.suspensionSpring = 20000;
        this.wheel_mass = 2;
        this.impact_threeshold = 0.6f;
        this.impact_min_speed = 2;
        this.power = 40;
        this.max_steer = 40;
        this.max_back_speed = 70;
        this.max_wheel_angle = 50;
        this.max_gear = 5;
    }

    public virtual void Start()
    {
        if (SceneManager.GetActiveScene().name != "Menu")
        {
            // game_sc stays null in the "Menu" scene, so every later use of it (skid clip, crash
            // sounds) is guarded by the same scene check.
            this.game_sc = ((sc_game)GameObject.Find("Game").GetComponent(typeof(sc_game)));
        }
        this.vehicle_sc = ((sc_vehicle)this.GetComponent(typeof(sc_vehicle)));
        this.body = this.transform.FindChild("body");
        this.controller = this.transform.FindChild("controller");
        // Must run after body is found, since LoadWheel searches body for "wheels", and before the
        // first Update, which indexes wheel[0].
        this.LoadWheel();
        this.sound_engine = ((AudioSource)this.gameObject.AddComponent(typeof(AudioSource)));
        // The skid source sits on the controller object, so skid sound comes from there rather
        // than from the car root.
        this.audio_skid = ((AudioSource)this.controller.gameObject.AddComponent(typeof(AudioSource)));
        if (SceneManager.GetActiveScene().name != "Menu")
        {
            this.audio_skid.clip = this.game_sc.sound_skid;
        }
        this.audio_skid.loop = true;
        // Each call appends to whatever the array already holds; starting empty it ends as [0, 20,
        // 50, 90, 130, vehicle max_speed, 600], with the first entry coming from the one-element
        // zero array.
        this.gear_speed_max = ((float[])RuntimeServices.AddArrays(typeof(float), this.gear_speed_max, new float[1]));
        this.gear_speed_max = ((float[])RuntimeServices.AddArrays(typeof(float), this.gear_speed_max, new float[] { 20f }));
        this.gear_speed_max = ((float[])RuntimeServices.AddArrays(typeof(float), this.gear_speed_max, new float[] { 50f }));
        this.gear_speed_max = ((float[])RuntimeServices.AddArrays(typeof(float), this.gear_speed_max, new float[] { 90f }));
        this.gear_speed_max = ((float[])RuntimeServices.AddArrays(typeof(float), this.gear_speed_max, new float[] { 130f }));
        this.gear_speed_max = ((float[])RuntimeServices.AddArrays(typeof(float), this.gear_speed_max, new float[] { this.vehicle_sc.max_speed }));
        this.gear_speed_max = ((float[])RuntimeServices.AddArrays(typeof(float), this.gear_speed_max, new float[] { 600f }));
    }

    public virtual void Update()
    {
        float centerOfMassY;
        ClassWheel item;
        RaycastHit hit;
        Vector3 pos;
        int i;
        int count;
        if (SceneManager.GetActiveScene().name != "Menu")
        {
            this.speed = this.GetComponent<Rigidbody>().velocity.magnitude;
            // Converts m/s to km/h (×3.6): 10 m/s gives 36 km/h; km_h is compared with limit_speed
            // and max_back_speed below.
            this.km_h = this.speed * 60 * 60 / 1000;
            // Sinks the centre of mass further with steering and speed: centr_mass 0.5, steer 1,
            // speed 18 gives 0.5 + 0.2 + 0.2 = 0.9, stored as y = -0.9. centerOfMass is a struct
            // property, so each change is read, edited and written back; x is then zeroed and z
            // kept.
            centerOfMassY = (this.centr_mass
            +
            (Mathf.Abs(this.vehicle_sc.steer / 5)
            +
            (this.speed / 90)));
            Vector3 centerOfMass;
            centerOfMass = this.GetComponent<Rigidbody>().centerOfMass;
            centerOfMass.y = -(centerOfMassY);
            this.GetComponent<Rigidbody>().centerOfMass = centerOfMass;
            centerOfMass = this.GetComponent<Rigidbody>().centerOfMass;
            centerOfMass.x = 0;
            this.GetComponent<Rigidbody>().centerOfMass = centerOfMass;
        }
        // EngineStart plays a non-looping start clip and sets engine_start; once that clip ends,
        // this switches to the looping gear sound and marks the engine as running.
        if ((this.engine_start && !this.sound_engine.isPlaying))
        {
            this.sound_engine.clip = this.sound_gear;
            this.sound_engine.loop = true;
            this.sound_engine.Play();
            this.vehicle_sc.engine_work = true;
            this.engine_start = false;
        }
        if (this.vehicle_sc.engine_work)
        {
            // Pitch rises with the rpm read in the previous frame's wheel loop: rpm 1000 gives
            // pitch 1.5.
            this.sound_engine.pitch = (
            1
            +
            Mathf.Abs(this.rpm / 2000));
            this.sound_engine.volume = (
            1
            +
            Mathf.Abs(this.rpm / 10));
        }
        // Skid sound is judged from the first wheel only.
        this.SkidAudio(this.wheel[0].collider);
        i = 0;
        // rpm ends the loop holding the last motor wheel's collider rpm.
        for (count = this.wheel.Length; i < count; ++i)
        {
            item = this.wheel[i];
            if (item.motor)
            {
                this.rpm = item.collider.rpm;
            }
            hit = default(RaycastHit);
            pos = item.collider.transform.TransformPoint(item.collider.center);
            // Casts down from the collider centre as far as full suspension travel plus radius; on
            // a hit the visible wheel's centre sits one radius above the ground, otherwise it
            // hangs at full extension.
            if (Physics.Raycast(pos, - (item.collider.transform.up), out hit, (item.collider.suspensionDistance + item.collider.radius)))
            {
                item._transform.position = (hit.point + (item.collider.transform.up * item.collider.radius));
            }
            else
            {
                Vector3 localPosition;
                localPosition = item._transform.localPosition;
                localPosition.y = -(item.collider.suspensionDistance);
                item._transform.localPosition = localPosition;
            }
            // Advances spin by deltaTime × rpm × 3.6 degrees, wrapped into [0, 360): rpm 100 at
            // deltaTime 0.02 adds 7.2 degrees.
            item._rotation.x = Mathf.Repeat((item._rotation.x + (Time.deltaTime * item.collider.rpm * 360 / 100)), 360);
            item.transform_child.localRotation = Quaternion.Euler(item._rotation);
            if (this.vehicle_sc.engine_work)
            {
                // Clamps throttle and steer to [-1, 1]; repeating it per wheel leaves the values
                // unchanged after the first pass.
                this.vehicle_sc.throttle = Mathf.Clamp(this.vehicle_sc.throttle, -1, 1);
                this.vehicle_sc.steer = Mathf.Clamp(this.vehicle_sc.steer, -1, 1);
                // Forward throttle under limit_speed drives. Reverse throttle under max_back_speed
                // either brakes a wheel still rolling forward (rpm > 10) or drives backwards.
                // Anything else idles with light braking, unless StopVehicle set doing to "Stop",
                // whose brake torque is then left in place.
                if (!((this.vehicle_sc.throttle > 0) && !(this.km_h >= this.vehicle_sc.limit_speed)))
                {
                    if (!((this.vehicle_sc.throttle < 0) && !(this.km_h >= this.max_back_speed)))
                    {
                        if (this.doing != "Stop")
                        {
                            item.collider.motorTorque = 0;
                            item.collider.brakeTorque = 60;
                            this.doing = "Idle";
                        }
                    }
                    else if ((item.collider.rpm > 10))
                    {
                        this.doing = "Move";
                        this.vehicle_sc.back_speed = false;
                        item.collider.brakeTorque = 100;
                        // Zeroing throttle here means wheels later in the same loop take the idle
                        // branch this frame.
                        this.vehicle_sc.throttle = 0;
                    }
                    else
                    {
                        this.doing = "Move";
                        item.collider.brakeTorque = 0;
                        this.vehicle_sc.back_speed = true;
                        if (item.motor)
                        {
                            // Torque shrinks slightly with mass: power 40, throttle -1, mass 1000
                            // gives -40 / 1.01 ≈ -39.6.
                            item.collider.motorTorque = (this.power * this.vehicle_sc.throttle / (1 + (this.GetComponent<Rigidbody>().mass * 0.00001f)));
                        }
                    }
                }
                else
                {
                    this.doing = "Move";
                    this.vehicle_sc.back_speed = false;
                    item.collider.brakeTorque = 0;
                    if (item.motor)
                    {
                        item.collider.motorTorque = (this.power * this.vehicle_sc.throttle / (1 + (this.GetComponent<Rigidbody>().mass * 0.00001f)));
                    }
                }
                // Only wheels flagged front in wheel_info steer and get the extra mesh spin below.
                if (item.front)
                {
                    // Adds speed/radius rad/s as degrees for this frame on top of the
                    // localRotation set above, which resets the base every frame.
                    item.transform_child.Rotate((Vector3.right * (this.speed / item.radius) * Time.deltaTime * Mathf.Rad2Deg));
                    // Steering narrows with speed: max_steer 40, steer 1 at 20 m/s gives 40 /
                    // 1.015 / 2 ≈ 19.7 degrees.
                    item.collider.steerAngle = (this.max_steer * this.vehicle_sc.steer / 1.015f / (1 + (this.GetComponent<Rigidbody>().velocity.magnitude / 20)));
                    // Euler y comes back in [0, 360); the wrap below maps it into (-180, 180] so
                    // it can be compared with a signed angle.
                    this.wheel_angle = item._transform.localEulerAngles.y;
                    if ((this.wheel_angle > 180))
                    {
                        this.wheel_angle -= 360;
                    }
                    // Turns the visible wheel toward twice the collider's steer angle at 200
                    // degrees per second, with a ±5 degree dead band: steerAngle 10 targets 20, so
                    // an angle of 30 (above 25) is turned down.
                    if ((this.wheel_angle > ((item.collider.steerAngle * 2) + 5)))
                    {
                        float eulerY;
                        Vector3 eulerAngles;
                        eulerAngles = item._transform.localEulerAngles;
                        eulerY = (item._transform.localEulerAngles.y - (200 * Time.deltaTime));
                        eulerAngles.y = eulerY;
                        item._transform.localEulerAngles = eulerAngles;
                    }
                    else if ((this.wheel_angle < ((item.collider.steerAngle * 2) - 5)))
                    {
                        float eulerY;
                        Vector3 eulerAngles;
                        eulerAngles = item._transform.localEulerAngles;
                        eulerY = (item._transform.localEulerAngles.y + (200 * Time.deltaTime));
                        eulerAngles.y = eulerY;
                        item._transform.localEulerAngles = eulerAngles;
                    }
                }
            }
            else
            {
                // With the engine off every wheel gets a small brake and no drive.
                item.collider.brakeTorque = 10;
                item.collider.motorTorque = 0;
            }
        }
    }

    /// <summary>
    /// Squared relative speed above 100 means more than 10 units per second. A cop car whose
    /// place[0] occupant is a cop, hitting a vehicle whose place[0] occupant is the player not yet
    /// in danger, calls Danger on that player; Hit runs for every collision.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        bool isCop;
        if (!(collision.relativeVelocity.sqrMagnitude <= 100))
        {
            // Relies on Unity's implicit Object-to-bool conversion: true when an sc_car_cop
            // component is present.
            isCop = this.GetComponent(typeof(sc_car_cop));
            if (isCop)
            {
                if (this.vehicle_sc.place[0].man)
                {
                    if (((sc_man)this.vehicle_sc.place[0].man.GetComponent(typeof(sc_man))).cop)
                    {
                        if (((sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle))))
                        {
                            if (((sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle))).place[0].man)
                            {
                                if (((sc_man)((sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle))).place[0].man.GetComponent(typeof(sc_man))).player)
                                {
                                    if (!((sc_man)((sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle))).place[0].man.GetComponent(typeof(sc_man))).danger)
                                    {
                                        ((sc_man)((sc_vehicle)collision.transform.root.GetComponent(typeof(sc_vehicle))).place[0].man.GetComponent(typeof(sc_man))).Danger();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        this.Hit(collision);
    }

    public virtual void OnCollisionStay(Collision collision)
    {
    }

    /// <summary>
    /// For each child index i of "body/wheels" expects a "wheel_i" child holding "wheel", which
    /// holds another "wheel" with a Renderer. wheel_info needs an entry per child. Each wheel is
    /// appended to the wheel array, so a second call would add duplicates.
    /// </summary>
    public virtual void LoadWheel()
    {
        Transform wheels = this.body.FindChild("wheels");
        WheelCollider col = null;
        Transform wheelTransform = null;
        Transform wheelController = null;
        for (int i = 0; i < wheels.childCount; ++i)
        {
            ClassWheel w = new ClassWheel();
            wheelController = wheels.FindChild(("wheel_" + i));
            wheelTransform = wheelController.FindChild("wheel");
            col = ((WheelCollider)wheelController.gameObject.AddComponent(typeof(WheelCollider)));
            col.suspensionDistance = this.suspensionRange;
            JointSpring spring;
            // JointSpring is a struct, so damper and spring are each read, edited and written back
            // to take effect.
            spring = col.suspensionSpring;
            spring.damper = this.suspensionDamper;
            col.suspensionSpring = spring;
            spring = col.suspensionSpring;
            spring.spring = this.suspensionSpring;
            col.suspensionSpring = spring;
            w._transform = wheelTransform;
            w.transform_child = wheelTransform.FindChild("wheel");
            w.collider = col;
            // Radius is half the mesh's world-space bounds height: 0.7 tall gives 0.35, applied to
            // the collider too.
            w.radius = ((w.transform_child.FindChild("wheel")).GetComponent<Renderer>().bounds.size.y / 2);
            w.collider.radius = w.radius;
            w.collider.mass = this.wheel_mass;
            w.front = this.wheel_info[i].front;
            w.motor = this.wheel_info[i].motor;
            w.wheel_pos_start = wheelTransform.localPosition.y;
            // Friction curves are structs as well; forward values are shared by all wheels,
            // sideways values differ between front and back.
            WheelFrictionCurve forwardFriction;
            forwardFriction = col.forwardFriction;
            forwardFriction.extremumValue = this.friction.forward_friction_extrem;
            col.forwardFriction = forwardFriction;
            forwardFriction = col.forwardFriction;
            forwardFriction.asymptoteValue = this.friction.forward_friction_asymp;
            col.forwardFriction = forwardFriction;
            WheelFrictionCurve sidewaysFriction;
            if (w.front)
            {
                sidewaysFriction = col.sidewaysFriction;
                sidewaysFriction.extremumValue = this.friction.front_sideways_friction_extrem;
                col.sidewaysFriction = sidewaysFriction;
                sidewaysFriction = col.sidewaysFriction;
                sidewaysFriction.asymptoteValue = this.friction.front_sideways_friction_asymp;
                col.sidewaysFriction = sidewaysFriction;
            }
            else
            {
                sidewaysFriction = col.sidewaysFriction;
                sidewaysFriction.extremumValue = this.friction.back_sideways_friction_extrem;
                col.sidewaysFriction = sidewaysFriction;
                sidewaysFriction = col.sidewaysFriction;
                sidewaysFriction.asymptoteValue = this.friction.back_sideways_friction_asymp;
                col.sidewaysFriction = sidewaysFriction;
            }
            this.wheel = ((ClassWheel[])RuntimeServices.AddArrays(typeof(ClassWheel), this.wheel, new ClassWheel[] { w }));
        }
    }

    /// <summary>
    /// index is used as the brake torque on every wheel; doing = "Stop" keeps Update's idle branch
    /// from overwriting it until throttle drives again.
    /// </summary>
    public virtual void StopVehicle(float index)
    {
        this.doing = "Stop";
        this.vehicle_sc.throttle = 0;
        for (int i = 0; i < this.wheel.Length; ++i)
        {
            this.wheel[i].collider.brakeTorque = index;
            this.wheel[i].collider.motorTorque = 0;
        }
    }

    /// <summary>
    /// Only starts the start clip; Update finishes the start once the clip stops playing.
    /// </summary>
    public virtual void EngineStart()
    {
        this.engine_start = true;
        this.sound_engine.clip = this.sound_engine_start;
        this.sound_engine.loop = false;
        this.sound_engine.volume = 1;
        this.sound_engine.Play();
    }

    /// <summary>
    /// Skips the start clip: runs the engine immediately, sets full throttle and launches the car
    /// along its local forward at limit_speed / 4 (limit_speed 60 gives 15 units/s).
    /// </summary>
    public virtual void EngineWork()
    {
        this.sound_engine.clip = this.sound_gear;
        this.sound_engine.loop = true;
        this.sound_engine.Play();
        this.vehicle_sc.engine_work = true;
        this.engine_start = false;
        this.vehicle_sc.throttle = 1;
        this.GetComponent<Rigidbody>().velocity = this.transform.TransformDirection((Vector3.forward
            *
            ((float)this.vehicle_sc.limit_speed / 4)));
    }

    /// <summary>
    /// Clears both flags so neither the start path nor engine-running logic in Update resumes until
    /// the engine is started again.
    /// </summary>
    public virtual void EngineStop()
    {
        this.engine_start = false;
        this.vehicle_sc.engine_work = false;
        this.sound_engine.loop = false;
        this.sound_engine.pitch = 1;
        this.sound_engine.clip = this.sound_engine_stop;
        this.sound_engine.Play();
    }

    public virtual void SkidAudio(WheelCollider _wheel)
    {
        WheelHit hit;
        hit = default(WheelHit);
        _wheel.GetGroundHit(out hit);
        // Skids when sideways slip exceeds 5 or forward slip exceeds 7; volume is (|sideways| +
        // |forward|) / 20, so sideways 6 and forward 0 gives 0.3.
        if ((Mathf.Abs(hit.sidewaysSlip) > 5
        ||
        (Mathf.Abs(hit.forwardSlip) > 7)))
        {
            if (!(audio_skid.isPlaying))
            {
                audio_skid.Play();
            }
            audio_skid.GetComponent<AudioSource>().volume = (((Mathf.Abs(hit.sidewaysSlip) / 20)
                +
                (Mathf.Abs(hit.forwardSlip) / 20)));
        }
        else
        {
            // Otherwise fades by one volume unit per second and stops once below 0.1.
            audio_skid.GetComponent<AudioSource>().volume = (audio_skid.GetComponent<AudioSource>().volume - (Time.deltaTime));
            if ((audio_skid.GetComponent<AudioSource>().volume < 0.1f))
            {
                audio_skid.Stop();
            }
        }
    }

    /// <summary>
    /// Plays a crash sound only outside the menu, for contacts not tagged "man" on the object or
    /// its root, above 5 units/s, and when the first contact is not on a WheelCollider.
    /// </summary>
    public virtual void Hit(Collision _collision)
    {
        float hitSpeed;
        if (SceneManager.GetActiveScene().name != "Menu")
        {
            if (((_collision.contacts).Length > 0))
            {
                if (((_collision.transform).tag != "man"))
                {
                    if (((_collision.transform.root).tag != "man"))
                    {
                        hitSpeed = _collision.relativeVelocity.magnitude;
                        if (!(hitSpeed <= 5))
                        {
                            if (!RuntimeServices.EqualityOperator(_collision.contacts[0].thisCollider.GetType(), typeof(WheelCollider)))
                            {
                                // Picks a random clip from game_sc; volume scales with impact: 20
                                // units/s gives 0.4.
                                AudioSource.PlayClipAtPoint(
                                this.game_sc.sound_car_crush[UnityEngine.Random.Range(0, (this.game_sc.sound_car_crush).Length)],
                                _collision.contacts[0].point,
                                (hitSpeed * 0.02f));
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
/// <summary>
/// Serializable per-wheel record of transform, object, collider, start position, rotation, steer
/// limit, drive flag and a y value.
/// </summary>
[System.Serializable]
public class WheelData1
{
    public Transform transform;

    public GameObject go;

    public WheelCollider col;

    public Vector3 startPos;

    public float rotation;

    public float maxSteer;

    public bool motor;

    public float curY;
}
