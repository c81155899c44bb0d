/*
 * Bobs the object up and down around its start position. With amplitude 10 and period 5 it moves
 * ±10 units, and one full cycle takes about 31.4 s.
 */
using UnityEngine;

public class test : MonoBehaviour {

	Vector3 startPos;
	
	public float amplitude = 10f;
	public float period = 5f;

	protected void Start() {
		startPos = transform.position;
	}
	protected void Update() {
		float theta = Time.timeSinceLevelLoad / period;
		float distance = amplitude * Mathf.Sin(theta);
		transform.position = startPos + Vector3.up * distance;
	}
}
