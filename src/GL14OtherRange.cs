/*
 * Places the top and bottom hit markers 0.2 units beyond the camera's visible half height.
 */
using UnityEngine;

public class GL14OtherRange : MonoBehaviour {

	public Transform upHit;
	public Transform downHit;
	void Start () {
		float half = IWCamera.Instance.HalfHeight;
		float margin = 0.2f;
		upHit.position = new Vector3 (0, half + margin);
		downHit.position = new Vector3 (0, -half - margin);
	}
}
