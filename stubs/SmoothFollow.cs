// Stand-in for SmoothFollow, the camera-follow script: each frame it eases its camera toward a point behind and above the target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	Transform target;

	public void SetTarget (Transform target)
	{
		this.target = target;
	}

	void LateUpdate ()
	{
		transform.position = Vector3.Lerp(transform.position, target.position + new Vector3(0, 5, -10), Time.deltaTime * 3f);
	}
}
