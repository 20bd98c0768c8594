using UnityEngine;

/// <summary>
/// ToastMaker adds this to the Spoon after the leaves step: while the pointer drags the object, the
/// object follows the pointer's world point and keeps its z.
/// </summary>
public class Drag : MonoBehaviour {

	void OnMouseDrag()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		transform.position = new Vector3 (point.x, point.y, transform.position.z);
	}
}
