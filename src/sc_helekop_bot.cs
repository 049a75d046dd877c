/*
 * Flies a helicopter that chases and shoots at the player character. Start caches the game, player
 * and own vehicle components, then schedules FindEnemy, which re-arms itself every second, and a
 * deferred engine start. While the engine runs, Update picks "idle" or "run" at random intervals,
 * holds a height above the ground found by a downward ray, and sets throttle, yaw, steer and pitch
 * on sc_vehicle toward the player. FindEnemy's line-of-sight test sets the shared fire flag, which
 * Update reads to aim and trigger the current weapon.
 */
using UnityEngine;

[System.Serializable]
public class sc_helekop_bot : MonoBehaviour
{
    //цель
    public Transform target;
    //дистанция обзора
    public float see_range = 200;
    //скорость поворота
    public float rotation_speed = 100;
    //действие
    public string doing = "idle";
    //переменные класса
    sc_vehicle vehicle_sc;
    sc_helecopter helecopter_sc;
    sc_vehicle_weapon weapon_sc;
    sc_man man_script;
    sc_game game_sc;
    sc_player script_player;
   
    //локальные переменные
    Transform player;
    
    Vector3 global_target_pos;
    /// <summary>
    /// Refreshed from the player's position at the start of every Update.
    /// </summary>
    Vector3 target_pos;
    Vector3 target_angle;
    Vector3 enemy_angle;
    float enemy_distance;
    float target_distance;
    //шаг работы ИИ
    float timer_step = 0;
    /// <summary>
    /// Length of the current action; starts at 3–5 seconds, then 5–20 for "run" or 5–10 for "idle".
    /// </summary>
    float timer_step_max = 0;
    bool fire = false;
    //точка видения
    public Transform see_point;
    //высота полета
    public float height_min = 30;
    bool have_bullets = true;
    //текущая высота полета
    public float height;
    //вертикальная скорость
    public float velocity;
    //общая скорость
    public float magnitude;
    //Инициализация
    void Start()
    {
        game_sc = (sc_game)GameObject.Find("Game").GetComponent(typeof(sc_game));
        script_player = (sc_player)game_sc.transform.GetComponent(typeof(sc_player));
        helecopter_sc = (sc_helecopter)GetComponent(typeof(sc_helecopter));
        player = script_player.player;
        man_script = (sc_man)player.GetComponent(typeof(sc_man));
        vehicle_sc = (sc_vehicle)GetComponent(typeof(sc_vehicle));
        weapon_sc = (sc_vehicle_weapon)GetComponent(typeof(sc_vehicle_weapon));
        timer_step_max = Random.Range(3f, 5f);
        // FindEnemy re-invokes itself, so this starts a once-per-second sight check.
        Invoke("FindEnemy",1);
        Invoke("LateStart", 0.001f);
        doing = "run";
        
    }
    void LateStart()
    {
        vehicle_sc.EngineStart();
    }
    void Update()
    {
        
        target_pos = player.position;
        if (vehicle_sc.engine_work == true)
        {
            timer_step += Time.deltaTime;
            //сменить действие
            if (timer_step > timer_step_max)
            {
                timer_step = 0;
                timer_step_max = Random.Range(5f, 20f);
                // Values 0–4, so "idle" is chosen with a one-in-five chance and "run" otherwise.
                int rand = Random.Range(0, 5);
                if (rand == 0)
                {
                    doing = "idle";
                    timer_step_max = Random.Range(5f, 10f);
                }
                else if (rand > 0) doing = "run";
            }
            //узнаем высоту соперника и точку соприкосновения
            RaycastHit Vhit = new RaycastHit();
            Vector3 point_target = player.position;
            // Ground point straight below the helicopter within 500 units; if the ray hits
            // nothing, the player's position is used as the reference height instead.
            if (Physics.Raycast(transform.position, -Vector3.up, out Vhit, 500))  point_target = Vhit.point;
            //получаем скорость
            velocity = GetComponent<Rigidbody>().velocity.y;
            magnitude = GetComponent<Rigidbody>().velocity.magnitude;
            //вычесляем дистанцию цели
            target_distance = Vector3.Distance(new Vector3(target_pos.x, 0, target_pos.z), new Vector3(transform.position.x, 0, transform.position.z));
            //определяем угол
            target_angle = Quaternion.LookRotation(target_pos - transform.position).eulerAngles; 
            //назначем угол вращения рулевого двигателя
            if (helecopter_sc.normalized == false) vehicle_sc.rotate.y = target_angle.y;
            //набор высоты
            if (transform.position.y < height)
            {
                //облегчаем работу для главного движка
                vehicle_sc.throttle = 0.01f + (Mathf.Abs(height - transform.position.y) / 30);
                //увеличиваем обороты двигателя, если скорость опускания больше 1
                if (velocity < -1) vehicle_sc.throttle = 0.5f + (0.1f * Mathf.Abs(Mathf.Clamp(velocity, -10, 0)));
            }
            //осуществляем сброс высоты
            else vehicle_sc.throttle = -0.05f;
            //действие
            if (doing == "run")
            {
                // Yaw error becomes steer at 30 degrees per full unit: 15 degrees gives 0.5, and
                // 30 or more gives full lock.
                float target_angle_y_diff = Functions.AngleSingle180(target_angle.y - transform.eulerAngles.y);
                //поворачиваем
                if (target_distance > 10) vehicle_sc.steer = Mathf.Clamp((target_angle_y_diff / 30), -1, 1);
                else vehicle_sc.steer = 0;
                //вычесляем позицию цели
                if (target_distance < 100)
                {
                    // Normalized mode stops yaw from following the target (see the rotate.y
                    // assignment above); it is chosen when moving faster than 15 and the player is
                    // on foot or in a vehicle slower than 10.
                    if (magnitude > 15 && (man_script.doing != "sit_vehicle" || (man_script.doing == "sit_vehicle" && man_script.vehicle.GetComponent<Rigidbody>().velocity.magnitude < 10))) helecopter_sc.normalized = true;
                    else helecopter_sc.normalized = false;
                    //наклон
                    vehicle_sc.rotate.x = 0;
                    // Within 100 horizontal units it flies level at 15 above the ground.
                    height = point_target.y + 15;
                }
                else
                {
                    // Farther away it flies at 30 above the ground and pitches forward by
                    // distance/5 capped at 20; since this branch needs at least 100 units, the
                    // pitch works out to 20.
                    height = point_target.y + 30;
                    helecopter_sc.normalized = false;
                    //газ!!!
                    vehicle_sc.rotate.x = Mathf.Clamp((target_distance / 5),0,20);
                }
            }
            //ожидание
            else if (doing == "idle") vehicle_sc.rotate.x = 0;
            //атакуем
            if (fire == true && player)
            {
                // The index may have been moved by NextWeapon during FindEnemy.
                ClassVehicleWeapon weapon = weapon_sc.weapon[weapon_sc.weapon_index];
                //смотрим в сторону врага с учетом стоимости поправки на скорость
                Vector3 need_angle = Quaternion.LookRotation(vehicle_sc.target_pos - weapon.turret_point.position).eulerAngles;
                // Aim error between the turret's facing and the current aim point; fire triggers
                // only when both pitch and yaw errors are under the weapon's fire_angle. The aim
                // point is updated after this check, so the check uses the previous frame's
                // target.
                Vector3 prediction_angle = Functions.Angle180Abs(weapon.turret_point.eulerAngles - need_angle);
                //стреляем
                if (prediction_angle.y < weapon.fire_angle && prediction_angle.x < weapon.fire_angle) vehicle_sc.fire = true; 
                //наводим тяжелое оружие на цель
                vehicle_sc.target_pos = man_script.bip_target.position;
            }
           
        }
    }
    //назначить другое оружие
    public bool NextWeapon()
    {
        // Selects the first weapon slot that still has bullets.
        for (int a = 0; a < weapon_sc.weapon.Length; a++)
        {
            if (weapon_sc.weapon[a].bullets > 0)
            {
                weapon_sc.weapon_index = a;
                return false;
            }
            else if (weapon_sc.weapon[weapon_sc.weapon.Length - 1].bullets <= 0) have_bullets = false;
        }
        return false;
    }
    //поиск соперника
    public void FindEnemy()
    {
        // Rescheduled before any other work, so the loop continues whatever this call decides.
        Invoke("FindEnemy", 1);
        //дистанция до соперника
        float distance = 0;
        //хит
        RaycastHit hit = new RaycastHit();
        if (weapon_sc.weapon[weapon_sc.weapon_index].bullets <= 0) NextWeapon();
        ClassVehicleWeapon weapon = weapon_sc.weapon[weapon_sc.weapon_index];
        //вычисляем дистанцию
        distance = Vector3.Distance(player.position, transform.position);
        // Straight-line distance; beyond see_range the fire flag is cleared.
        if (distance < see_range)
        {
            //направляем луч
            if (Physics.Linecast(weapon.turret_point.position, man_script.bip_target.position, out hit))
            {
                // Sight counts as clear only if the first thing hit belongs to the player or the
                // player's vehicle; any other obstacle clears fire.
                if (hit.transform.root == player || hit.transform.root == man_script.vehicle)
                {
                    fire = true;
                    // Called on every check while the player is visible.
                    man_script.Danger();
                }
                else if (fire == true) fire = false;
            }
            else if (fire == true) fire = false;
        }
        else if (fire == true) fire = false;
    }
}
