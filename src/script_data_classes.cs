/*
 * Serializable data containers for sounds, voices, teams, cameras, vehicles, decals, lights, spawn
 * areas and localized text. Every list field starts as an empty list, so a new instance holds no
 * null lists.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassSound {
      public List<AudioClip> sound = new List<AudioClip>();
}

[System.Serializable]
public class ClassVoice {
      /// <summary>
      /// Each voice entry is itself a list of clips, giving a two-level clip table.
      /// </summary>
      public List<ClassSound> voice = new List<ClassSound>();
}

[System.Serializable]
public class ClassTeam {
      public List<Transform> unit = new List<Transform>();
}

[System.Serializable]
public class ClassCamera {
      public int num;
      public Transform target;
}

[System.Serializable]
public class ClassVehiclePlace {
     public Transform place_point;
     public Transform door_point;
     public Transform door;
     public Transform man;
     public int door_setting;
     public int anim;
     public int direction;
     public bool use;
     /// <summary>
     /// can_use starts true; the other flags start false.
     /// </summary>
     public bool can_use=true;
     public bool empty;
}

[System.Serializable]
public class ClassVehicleArea {
     public Vector3 _position;
     public List<ClassPointCar> point = new List<ClassPointCar>();
     public List<ClassPointMan> point_man = new List<ClassPointMan>();
     public List<int> man = new List<int>();
     public List<int> man_procent = new List<int>();
     public int width;
     public int height;
     public int procent;
     public int limit_speed;
}

[System.Serializable]
public class ClassMan {
      public int type;
      /// <summary>
      /// Separate int lists for man, car and boat entries, grouped under one type.
      /// </summary>
      public List<int> man = new List<int>();
      public List<int> car = new List<int>();
      public List<int> boat = new List<int>();
}

[System.Serializable]
public class ClassVehicleDoor {
     public Vector3 collider_size;
     public Vector3 axis;
     public Vector2 limit;
     /// <summary>
     /// These limits are floats here, unlike the int fields in sc_destroy_element.
     /// </summary>
     public float break_force;
     public float break_torque;
     public AudioClip sound_open;
     public AudioClip sound_close;
}

[System.Serializable]
public class ClassGlass {
     public Transform destroy_object;
     public AudioClip sound;
}

[System.Serializable]
public class ClassDecal {
      public List<Transform> decal = new List<Transform>();
      /// <summary>
      /// Decal prefabs and sounds are separate lists that share one particle.
      /// </summary>
      public List<AudioClip> sound = new List<AudioClip>();
      public Transform particle;
}

[System.Serializable]
public class ClassLightObject {
      public List<Transform> object1 = new List<Transform>();
      public List<Transform> object2 = new List<Transform>();
}

[System.Serializable]
public class ClassManArea {
      public int man;
      public int procent;
}

[System.Serializable]
public class ClassLanguage {
      /// <summary>
      /// Strings indexed by message number; sc_factory reads entries 0 and 1 of the current
      /// language.
      /// </summary>
      public List<string> language = new List<string>();
}
