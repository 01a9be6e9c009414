using UnityEngine;

/// <summary>
/// On the "cam1" camera: eases toward a point behind and above the hero every LateUpdate while
/// enabled. heroS disables it at a win or a fall.
/// </summary>
public class SmoothFollowS : MonoBehaviour {

	public Transform target;
	public float distance = 3;
	public float height = 2;
	public float damping = 3;

	void Start () {
		target = GameObject.Find("hero").transform;
	}

	void LateUpdate () {
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, Time.deltaTime * damping);
		transform.LookAt(target);
	}
}
