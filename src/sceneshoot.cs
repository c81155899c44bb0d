/*
 * Clicks on this object's collider reach OnMouseDown, which does nothing.
 */
using UnityEngine;

public class sceneshoot : MonoBehaviour {

	void OnMouseDown() {

		

	}
}
