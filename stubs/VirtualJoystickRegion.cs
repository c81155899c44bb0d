// Small working replacement of the third-party joystick asset: while the pointer is held after a press, x and y
// are the direction from the press point to the pointer (NaN on the press point itself); 0 after release.
using UnityEngine;

public class VirtualJoystickRegion : MonoBehaviour
{
	public static float x, y;
	Vector3 pressedAt;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
			pressedAt = Input.mousePosition;
		var d = Input.mousePosition - pressedAt;
		var length = System.MathF.Sqrt(d.x * d.x + d.y * d.y);
		x = Input.GetMouseButton(0) ? d.x / length : 0;
		y = Input.GetMouseButton(0) ? d.y / length : 0;
	}
}
