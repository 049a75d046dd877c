/*
 * Lays out and visualizes a road crossing through the sc_rb_roadline component on the same
 * GameObject. GetWidth moves edge, socket and centre points to two half-widths and stores them in
 * width1 and width2. CreateMotion reads those when it spreads a new road line's lane points evenly
 * across one centre point and adds each point to the RoadBuilder's patch list. GetManPointWidth
 * places four point_man corners, and CreateTraffic and CreateZnak instantiate one prefab per
 * point_traffic entry and size its child BoxCollider to its lanes' share of the width.
 * OnDrawGizmos draws all this only while a GameObject named RoadBuilder has its draw flag set.
 */
using UnityEngine;
[System.Serializable]
public class sc_rb_cross : MonoBehaviour
{
    /// <summary>
    /// GetWidth walks these four arrays by the length of point_right1, so the other three must be
    /// at least that long; null entries are skipped.
    /// </summary>
    public Transform[] point_left1;
    public Transform[] point_right1;
    public Transform[] point_left2;
    public Transform[] point_right2;
    public Transform[] point_up;
    /// <summary>
    /// One light or sign is created per entry, so line and traffic must be at least as long as this
    /// array.
    /// </summary>
    public Transform[] point_traffic;
    /// <summary>
    /// Filled by CreateTraffic or CreateZnak; whichever runs later overwrites the earlier
    /// instances' slots.
    /// </summary>
    public Transform[] traffic;
    /// <summary>
    /// Each entry's local Y rotation is added to the yaw of the instance created at the same index.
    /// </summary>
    public Transform[] line;
    /// <summary>
    /// The gizmo draws a line between same-index transforms of point1[i] and point2[i], so point2
    /// must match point1 entry by entry.
    /// </summary>
    public ClassTransform[] point1;
    public ClassTransform[] point2;
    /// <summary>
    /// These hold the last widths passed to GetWidth; CreateMotion reads them, so GetWidth has to
    /// run first for lanes to span the new width.
    /// </summary>
    public int width1;
    public int width2;
    /// <summary>
    /// Cached lazily by name through FindRoadBuilder.
    /// </summary>
    private Transform road_builder;
    public sc_rb_cross()
    {
    }
    public virtual void OnDrawGizmos()
    {
        // The name lookup repeats on every gizmo pass until an object named RoadBuilder exists.
        if (!road_builder) FindRoadBuilder();
        if (road_builder && ((RoadBuilder)road_builder.GetComponent(typeof(RoadBuilder))) && ((RoadBuilder)road_builder.GetComponent(typeof(RoadBuilder))).draw)
        {
            // A sibling sc_rb_roadline is required; its socket and road_line lists drive the
            // drawing below.
            sc_rb_roadline roadline = ((sc_rb_roadline)this.GetComponent(typeof(sc_rb_roadline)));
            Gizmos.color = Color.blue;
            if (point1.Length > 0)
            {
                int i = 0;
                for (; i < point1.Length; i++)
                {
                    // The first two pairs stay blue and every later pair is cyan.
                    if (i > 1) Gizmos.color = Color.cyan;
                    for (int j = 0; j < point1[i]._transform.Count; j++) if (point1[i]._transform[j] && point2[i]._transform[j]) Gizmos.DrawLine(point1[i]._transform[j].position, point2[i]._transform[j].position);
                }
                // With fewer than four sockets, two extra lines are drawn across the open side, from
                // the last entry of point2.
                if (roadline.socket.Count < 4)
                {
                    // The last point2 entry needs at least four transforms; index 0 joins 3, and
                    // index 1 joins 2.
                    Gizmos.DrawLine(point2[point2.Length - 1]._transform[0].position, point2[point2.Length - 1]._transform[3].position);
                    Gizmos.DrawLine(point2[point2.Length - 1]._transform[1].position, point2[point2.Length - 1]._transform[2].position);
                }
            }
            // Marks the crossing centre with a radius-1 wire sphere.
            Gizmos.DrawWireSphere(this.transform.position, 1);
            Gizmos.color = Color.white;
            if (roadline.road_line.Count > 0)
            {
                for (int i = 0; i < roadline.road_line.Count; i++)
                {
                    for (int j = 0; j < roadline.road_line[i].motion.Count; j++)
                    {
                        // The colour follows the road line index, so lines after the fourth keep
                        // cyan.
                        if (i == 0) Gizmos.color = Color.yellow;
                        if (i == 1) Gizmos.color = Color.white;
                        if (i == 2) Gizmos.color = Color.gray;
                        if (i == 3) Gizmos.color = Color.cyan;
                        for (int k = 0; k < roadline.road_line[i].motion[j].point.Count; k++)
                        {
                            Transform point = roadline.road_line[i].motion[j].point[k];
                            // Arrows and links are raised 2 units above each point.
                            Vector3 vpos = point.position + new Vector3(0, 2, 0);
                            // The two strokes form an arrowhead. With yaw 0 and direction 1, the
                            // angles 120 and 60 give ends at x-1, z-1.73 and x+1, z-1.73. The tip
                            // therefore points along +z, and direction -1 flips it.
                            Gizmos.DrawLine(vpos, RotPos(vpos, 90 + point.eulerAngles.y + 30, 2 * roadline.road_line[i].motion[j].direction));
                            Gizmos.DrawLine(vpos, RotPos(vpos, 90 + point.eulerAngles.y - 30, 2 * roadline.road_line[i].motion[j].direction));
                            // Each lane point must carry an sc_rb_point; a line is drawn to each
                            // of its linked points that is not null.
                            for (int t = 0; t < ((sc_rb_point)roadline.road_line[i].motion[j].point[k].GetComponent(typeof(sc_rb_point))).point.Count; t++)
                            {
                                Transform dir_point = ((sc_rb_point)roadline.road_line[i].motion[j].point[k].GetComponent(typeof(sc_rb_point))).point[t];
								if (point && dir_point) Gizmos.DrawLine(vpos, dir_point.position + new Vector3(0, 2, 0));
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Resizes the crossing in place. Sockets 0 to 2 and centre points 0 to 2 must exist, while the
    /// fourth of each is optional. Only x or z changes on each transform, and y is kept.
    /// </summary>
    public virtual void GetWidth(int _width1, int _width2)
    {
        sc_rb_roadline roadline = ((sc_rb_roadline)this.GetComponent(typeof(sc_rb_roadline)));
        for (int i = 0; i < point_right1.Length; i++)
        {
            float correct = 0;
            if (point_left1[i])
            {
                // Keeps the point's offset from -6 and re-anchors it at -_width1: with _width1 8,
                // x -6 becomes -8 and x -4 becomes -6. The offset is read from the current
                // position, so the result assumes the half-width-6 layout.
                correct = point_left1[i].localPosition.x + 6;
                float x = -_width1 + correct;
                Vector3 pos = point_left1[i].localPosition;
                pos.x = x;
                point_left1[i].localPosition = pos;
            }
            if (point_right1[i])
            {
                // Mirror of the left case: with _width1 8, x 6 becomes 8.
                correct = point_right1[i].localPosition.x - 6;
                float x = _width1 + correct;
                Vector3 pos = point_right1[i].localPosition;
                pos.x = x;
                point_right1[i].localPosition = pos;
            }
            if (point_left2[i])
            {

                // The same re-anchoring on the z axis, using _width2.
                correct = point_left2[i].localPosition.z - 6;
                float z = _width2 + correct;
                Vector3 pos = point_left2[i].localPosition;
                pos.z = z;
                point_left2[i].localPosition = pos;
            }
            if (point_right2[i])
            {
                // Mirror of point_left2 on negative z.
                correct = point_right2[i].localPosition.z + 6;
                float z = -_width2 + correct;
                Vector3 pos = point_right2[i].localPosition;
                pos.z = z;
                point_right2[i].localPosition = pos;
            }
        }
        // socket
        for (int i = 0; i < roadline.socket.Count; i++)
        {
            // Sockets 0 and 1 move along z to ±(_width2 + 2*_width1), and sockets 2 and 3 move
            // along x to ±(_width1 + 2*_width2). With widths 6 and 4 they land at z ±16 and x ±14.
            // Sockets beyond index 3 are left alone.
            for (int j = 0; j < roadline.socket[i].road_point.Count; j++) if (i == 0)
                {
                    //point Down
                    int z = _width2 + _width1 * 2;
                    Vector3 pos = roadline.socket[i].road_point[j].localPosition;
                    pos.z = z;
                    roadline.socket[i].road_point[j].localPosition = pos;
                }
                else if (i == 1)
                {
                    //point UP
                    int z = -_width2 - _width1 * 2;
                    Vector3 pos = roadline.socket[i].road_point[j].localPosition;
                    pos.z = z;
                    roadline.socket[i].road_point[j].localPosition = pos;
                }
                else if (i == 2)
                {
                    //point Left
                    int x = _width1 + _width2 * 2;
                    Vector3 pos = roadline.socket[i].road_point[j].localPosition;
                    pos.x = x;
                    roadline.socket[i].road_point[j].localPosition = pos;
                }
                else if (i == 3)
                {
                    //point Right
                    int x = -_width1 - _width2 * 2;
                    Vector3 pos = roadline.socket[i].road_point[j].localPosition;
                    pos.x = x;
                    roadline.socket[i].road_point[j].localPosition = pos;
                }
        }
        // The socket transforms get the same distances as their road points.
        if (roadline.socket[0].socket)
        {
            int z = _width2 + _width1 * 2;
            Vector3 pos = roadline.socket[0].socket.localPosition;
            pos.z = z;
            roadline.socket[0].socket.localPosition = pos;
        }
        if (roadline.socket[1].socket)
        {
            int z = -_width2 - _width1 * 2;
            Vector3 pos = roadline.socket[1].socket.localPosition;
            pos.z = z;
            roadline.socket[1].socket.localPosition = pos;
        }
        if (roadline.socket[2].socket)
        {
            int x = _width1 + _width2 * 2;
            Vector3 pos = roadline.socket[2].socket.localPosition;
            pos.x = x;
            roadline.socket[2].socket.localPosition = pos;
        }
        if (roadline.socket.Count > 3 && roadline.socket[3].socket)
        {
            int x = -_width1 - _width2 * 2;
            Vector3 pos = roadline.socket[3].socket.localPosition;
            pos.x = x;
            roadline.socket[3].socket.localPosition = pos;
        }
        // Centre points sit at the half-widths themselves, so each socket lies 2*_width1 beyond it
        // on z, or 2*_width2 beyond it on x.
        if (roadline.point_centr[0])
        {
            Vector3 pos = roadline.point_centr[0].localPosition;
            pos.z = _width2;
            roadline.point_centr[0].localPosition = pos;
        }
        if (roadline.point_centr[1])
        {
            int z = -_width2;
            Vector3 pos = roadline.point_centr[1].localPosition;
            pos.z = z;
            roadline.point_centr[1].localPosition = pos;
        }
        if (roadline.point_centr[2])
        {
            Vector3 pos = roadline.point_centr[2].localPosition;
            pos.x = _width1;
            roadline.point_centr[2].localPosition = pos;
        }
        if (roadline.point_centr.Length > 3 && roadline.point_centr[3])
        {
            int x = -_width1;
            Vector3 pos = roadline.point_centr[3].localPosition;
            pos.x = x;
            roadline.point_centr[3].localPosition = pos;
        }
        // Stored for CreateMotion, which uses them as the lane span.
        width1 = _width1;
        width2 = _width2;
    }
    /// <summary>
    /// Places point_man[0..3] at the four corners (±(_width1+_width3), ±(_width2+_width3)) and
    /// keeps y. With widths 6, 4 and 2 the corners are (±8, ±6). point_man needs at least four
    /// entries.
    /// </summary>
    public virtual void GetManPointWidth(int _width1, int _width2, int _width3)
    {
        sc_rb_roadline roadline = ((sc_rb_roadline)this.GetComponent(typeof(sc_rb_roadline)));
        //point up left
        int x = -_width1 - _width3;
        Vector3 pos = roadline.point_man[0].localPosition;
        pos.x = x;
        roadline.point_man[0].localPosition = pos;
        int z = _width2 + _width3;
        pos = roadline.point_man[0].localPosition;
        pos.z = z;
        roadline.point_man[0].localPosition = pos;
        //point dowm right
        int x1 = _width1 + _width3;
        Vector3 pos1 = roadline.point_man[1].localPosition;
        pos1.x = x1;
        roadline.point_man[1].localPosition = pos1;
        int z1 = _width2 + _width3;
        pos1 = roadline.point_man[1].localPosition;
        pos1.z = z1;
        roadline.point_man[1].localPosition = pos1;
        //point up right
        int x2 = -_width1 - _width3;
        Vector3 pos2 = roadline.point_man[2].localPosition;
        pos2.x = x2;
        roadline.point_man[2].localPosition = pos2;
        int z2 = -_width2 - _width3;
        pos2 = roadline.point_man[2].localPosition;
        pos2.z = z2;
        roadline.point_man[2].localPosition = pos2;
        //point down left
        int x3 = _width1 + _width3;
        Vector3 pos3 = roadline.point_man[3].localPosition;
        pos3.x = x3;
        roadline.point_man[3].localPosition = pos3;
        int z3 = -_width2 - _width3;
        pos3 = roadline.point_man[3].localPosition;
        pos3.z = z3;
        roadline.point_man[3].localPosition = pos3;
    }
    /// <summary>
    /// Each call appends a new road line with one motion per entry of _point, creating _point[i]
    /// points in motion i. The points are spaced evenly across the span -width to width, measured
    /// along point_centr[_point_center]'s local x axis.
    /// </summary>
    public virtual void CreateMotion(int _point_center, int[] _point, RoadBuilder _rb_script)
    {
        int num_point = _point.Length;
        sc_rb_roadline roadline = ((sc_rb_roadline)this.GetComponent(typeof(sc_rb_roadline)));
        // This array is shifted one slot right, so point[i] is the point count of all the lanes
        // before lane i, and point[0] is 0.
        int[] point = new int[num_point + 1];
        int summa;
        summa = 0;
        int width = width1;
        ClassRoadLine line = new ClassRoadLine();
        roadline.road_line.Add(line);
        // Calls order matters: the first two road lines use width1, and the third and later use
        // width2.
        if (roadline.road_line.Count > 2)
            width = width2;
        for (int i = 0; i < num_point; i++)
        {
            point[i + 1] = point[i] + _point[i];
            Debug.Log("sp" + point[num_point]);
            // summa ends as the total number of points. If every count is 0, summa is 0 and the
            // division yields infinity, but the loop below then creates no points.
            for (int j = 0; j < _point[i]; j++) summa++;
        }
        // For example, width 7 and summa 3 give length 4.67.
        float length = width * 2f / summa;
        for (int i = 0; i < num_point; i++)
        {
            ClassRoadMotion motion = new ClassRoadMotion();
            line.motion.Add(motion);
            // Lane direction defaults to 1, which orients the gizmo arrow.
            line.motion[i].direction = 1;
            for (int j = 0; j < _point[i]; j++)
            {
                GameObject patch = new GameObject();
                patch.name = "mp_" + i + "_" + j;
                patch.AddComponent(typeof(sc_rb_point));
                // Moving the point onto the centre before parenting leaves its local position at
                // zero, so only local x is set next.
                patch.transform.position = roadline.point_centr[_point_center].position;
                patch.transform.parent = roadline.point_centr[_point_center];
                patch.transform.eulerAngles = roadline.point_centr[_point_center].eulerAngles;
                // Each point takes the centre of its slot. With width 6 and _point {2, 1}, length
                // is 4, so motion 0 gets x -4 and 0, and motion 1 gets x 4.
                float x = -width + length / 2 + point[i] * length + j * length;
                Vector3 pos = patch.transform.localPosition;
                pos.x = x;
                patch.transform.localPosition = pos;
                motion.point.Add(patch.transform);
                // Every point is also registered in the RoadBuilder's patch list.
                _rb_script.patch.Add(patch.transform);
            }
        }
    }
    /// <summary>
    /// Instantiates one _traffic prefab per point_traffic entry. The prefab needs an
    /// sc_trafic_light on its root and a child named "collider" with a BoxCollider. Only indices 0
    /// to 3 get a sized collider.
    /// </summary>
    public virtual void CreateTraffic(RoadBuilder _rb_script, Transform _traffic, Transform _parent)
    {
        float scale; scale = 0;
        // One random timer is drawn per call, so every light at this crossing gets the same
        // random_timer.
        float t_light_timer = Random.Range(0.1f, 2.0f);
        for (int i = 0; i < point_traffic.Length; i++)
        {
            Transform target = (Transform)Instantiate(_traffic, point_traffic[i].position, point_traffic[i].rotation);
            // The prefab starts at the point's rotation, and the matching line's local Y angle is
            // then added to its yaw.
            float correct = target.eulerAngles.y + line[i].localEulerAngles.y;
            Vector3 euler = target.eulerAngles;
            euler.y = correct;
            target.eulerAngles = euler;
            target.parent = _parent;
            traffic[i] = target;
            BoxCollider t_light_collider = (BoxCollider)target.FindChild("collider").GetComponent(typeof(BoxCollider));;
            ((sc_trafic_light)target.GetComponent(typeof(sc_trafic_light))).random_timer = t_light_timer;
            if (i == 0)
            {
                // The share formula count * 2 * width / total matches CreateMotion's lane spacing,
                // minus 3. With motion_point1 2, motion_point2 1 and road_width 6, this gives 24/3
                // - 3 = 5. Centring at scale/2 makes the box run from local x 0 to scale.
                scale = _rb_script.motion_point1 * _rb_script.road_width * 2 / (_rb_script.motion_point1 + _rb_script.motion_point2) - 3;
                Vector3 size = t_light_collider.size;
                size.x = scale;
                t_light_collider.size = size;
                float center_x = scale / 2;
                Vector3 center = t_light_collider.center;
                center.x = center_x;
                t_light_collider.center = center;
                ((sc_trafic_light)target.GetComponent(typeof(sc_trafic_light))).num = 0;
            }
            if (i == 1)
            {
                scale = _rb_script.motion_point2 * _rb_script.road_width * 2 / (_rb_script.motion_point1 + _rb_script.motion_point2) - 3;
                Vector3 size = t_light_collider.size;
                size.x = scale;
                t_light_collider.size = size;
                float center_x = scale / 2;
                Vector3 center = t_light_collider.center;
                center.x = center_x;
                t_light_collider.center = center;
                ((sc_trafic_light)target.GetComponent(typeof(sc_trafic_light))).num = 0;
            }
            if (i == 2)
            {
                // Indices 2 and 3 use the cross road's counts and cross_width instead, and set num
                // to 2 rather than 0.
                scale = _rb_script.motion_point2_1 * _rb_script.cross_width * 2 / (_rb_script.motion_point2_1 + _rb_script.motion_point2_2) - 3;
                Vector3 size = t_light_collider.size;
                size.x = scale;
                t_light_collider.size = size;
                float center_x = scale / 2;
                Vector3 center = t_light_collider.center;
                center.x = center_x;
                t_light_collider.center = center;
                ((sc_trafic_light)target.GetComponent(typeof(sc_trafic_light))).num = 2;
            }
            if (i == 3)
            {
                scale = _rb_script.motion_point2_2 * _rb_script.cross_width * 2 / (_rb_script.motion_point2_1 + _rb_script.motion_point2_2) - 3;
                Vector3 size = t_light_collider.size;
                size.x = scale;
                t_light_collider.size = size;
                float center_x = scale / 2;
                Vector3 center = t_light_collider.center;
                center.x = center_x;
                t_light_collider.center = center;
                ((sc_trafic_light)target.GetComponent(typeof(sc_trafic_light))).num = 2;
            }
        }
    }
    /// <summary>
    /// Creates sign prefabs like CreateTraffic does. The collider children must carry sc_rb_znak,
    /// and _num must be valid in znak_gd and znak_yd.
    /// </summary>
    public virtual void CreateZnak(RoadBuilder _rb_script, RoadBuilderObject _rb_ob_script, int _num, Transform _parent)
    {
        float scale; scale = 0;
        Transform znak = null;
        Transform[] colliders = new Transform[point_traffic.Length];
        for (int i = 0; i < point_traffic.Length; i++)
        {
            // The first two points take a znak_gd prefab and the rest take znak_yd, both selected
            // by _num.
            if (i <= 1)
                znak = _rb_ob_script.znak_gd[_num];
            else
                znak = _rb_ob_script.znak_yd[_num];

            // Signs are placed 0.8 units below the point.
            Transform target = (Transform)Instantiate(znak, point_traffic[i].position + new Vector3(0, -0.8f, 0), point_traffic[i].rotation);
            float correct = target.eulerAngles.y + line[i].localEulerAngles.y;
            Vector3 euler = target.eulerAngles;
            euler.y = correct;
            target.eulerAngles = euler;
            target.parent = _parent;
            traffic[i] = target;
            BoxCollider znak_collider = (BoxCollider)target.FindChild("collider").GetComponent(typeof(BoxCollider));
            // The collider children are kept so the first two signs can be linked to the others
            // after the loop.
            colliders[i] = target.FindChild("collider");
            if (i == 0)
            {
                // Same sizing as CreateTraffic: the box covers the lanes' share of the width minus
                // 3, starting at local x 0.
                scale = _rb_script.motion_point1 * _rb_script.road_width * 2 / (_rb_script.motion_point1 + _rb_script.motion_point2) - 3;
                Vector3 size = znak_collider.size;
                size.x = scale;
                znak_collider.size = size;
                float center_x = scale / 2;
                Vector3 center = znak_collider.center;
                center.x = center_x;
                znak_collider.center = center;
            }
            if (i == 1)
            {
                scale = _rb_script.motion_point2 * _rb_script.road_width * 2 / (_rb_script.motion_point1 + _rb_script.motion_point2) - 3;
                Vector3 size = znak_collider.size;
                size.x = scale;
                znak_collider.size = size;
                float center_x = scale / 2;
                Vector3 center = znak_collider.center;
                center.x = center_x;
                znak_collider.center = center;
            }
            if (i == 2)
            {
                scale = _rb_script.motion_point2_1 * _rb_script.cross_width * 2 / (_rb_script.motion_point2_1 + _rb_script.motion_point2_2) - 3;
                Vector3 size = znak_collider.size;
                size.x = scale;
                znak_collider.size = size;
                float center_x = scale / 2;
                Vector3 center = znak_collider.center;
                center.x = center_x;
                znak_collider.center = center;
            }
            if (i == 3)
            {
                scale = _rb_script.motion_point2_2 * _rb_script.cross_width * 2 / (_rb_script.motion_point2_1 + _rb_script.motion_point2_2) - 3;
                Vector3 size = znak_collider.size;
                size.x = scale;
                znak_collider.size = size;
                float center_x = scale / 2;
                Vector3 center = znak_collider.center;
                center.x = center_x;
                znak_collider.center = center;
            }
        }
        // The first two signs get collider1 set to the third sign's collider and collider2 to the
        // fourth's, where those exist.
        if (colliders.Length > 2)
        {
            ((sc_rb_znak)colliders[0].GetComponent(typeof(sc_rb_znak))).collider1 = colliders[2];
            ((sc_rb_znak)colliders[1].GetComponent(typeof(sc_rb_znak))).collider1 = colliders[2];
        }
        if (colliders.Length > 3)
        {
            ((sc_rb_znak)colliders[0].GetComponent(typeof(sc_rb_znak))).collider2 = colliders[3];
            ((sc_rb_znak)colliders[1].GetComponent(typeof(sc_rb_znak))).collider2 = colliders[3];
        }
    }
    /// <summary>
    /// Offsets _pos in the XZ plane by _width at angle -_rot degrees and keeps y. For example, _rot
    /// 0 adds _width to x, and _rot 90 subtracts _width from z.
    /// </summary>
    public virtual Vector3 RotPos(Vector3 _pos, float _rot, float _width)
    {
        return new Vector3{ z = (float)(_pos.z + _width * System.Math.Sin(-_rot * (System.Math.PI / 180))), x = (float)(_pos.x + _width * System.Math.Cos(-_rot * (System.Math.PI / 180))), y = _pos.y };
    }
    /// <summary>
    /// If no GameObject is named RoadBuilder, road_builder stays null and the gizmo skips drawing.
    /// </summary>
    public virtual void FindRoadBuilder()
    {
        if (GameObject.Find("RoadBuilder")) road_builder = GameObject.Find("RoadBuilder").transform;
    }
    public virtual void Main()
    {
    }
}
