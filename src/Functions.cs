using UnityEngine;

/// <summary>
/// Angle helpers: engine angles come in 0..360, these give them as -180..180.
/// </summary>
public class Functions {
	public static float AngleSingle180 (float _angle) {
		_angle = Mathf.Repeat(_angle, 360);
		if (_angle > 180)
			_angle -= 360;
		return _angle;
	}

	public static Vector3 Angle180 (Vector3 _angle) {
		return new Vector3(AngleSingle180(_angle.x), AngleSingle180(_angle.y), AngleSingle180(_angle.z));
	}

	public static Vector3 Angle180Abs (Vector3 _angle) {
		return new Vector3(Mathf.Abs(AngleSingle180(_angle.x)), Mathf.Abs(AngleSingle180(_angle.y)), Mathf.Abs(AngleSingle180(_angle.z)));
	}
}
