using UnityEngine;

public class CameraCollision : MonoBehaviour {

    /////////////// CAMERA COLLISION VARIABLES
    //
    // 	The object the camera follows and looks at.
    public Transform target;
    // 	The lowest limit to bring the camera near the player.
    public float minDistance= 1f;
    // 	The maximum distance between the camera and the player.
    public float maxDistance= 4f;
    //   Camera moving speed.
    public float smooth = 10f;

    // 	The smooth damping factor.
    public float heightDamping= 2f;
    // 	The smooth damping factor.
    public float rotationDamping= 3f;

    // 	It is used to store the direction of the camera from the player
    private Vector3 dollyDir;
    // 	The current distance between the camera and the player.
    private float distance;
    // 	Internal usage variable, you don't need to take care about it.
    private float currentRotationAngle;


    void Awake () {
		dollyDir = (target.position - transform.position).normalized;
		distance = (target.position - transform.position).magnitude - 0.5f;
		currentRotationAngle = target.eulerAngles.y;
	}

	// Update is called once per frame
	void Update () {
		float wantedRotationAngle = target.eulerAngles.y;
		currentRotationAngle = Mathf.LerpAngle( currentRotationAngle, wantedRotationAngle,  rotationDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		Vector3 pos = target.position;
		// dollyDir points from camera to target, so subtracting places the camera back on its
		// starting side.
		pos -= currentRotation * dollyDir * distance;

		RaycastHit hit;
		// 256 is a layer mask, so only colliders on the layers it selects can pull the camera in.
		if(Physics.Linecast(target.position, pos, out hit, 256)) {
			// The 0.5 keeps the camera short of the hit surface. A hit at 3 with the range 1 to 4
			// gives 2.5, and a hit at 0.2 gives 0.5.
			distance = Mathf.Clamp(hit.distance, minDistance, maxDistance) - 0.5f;
			pos = target.position - currentRotation * dollyDir * distance;
		} else {
            distance = maxDistance - 0.5f;
        }

		// If smooth times deltaTime reaches 1, Lerp clamps it and the camera snaps to pos.
		transform.position = Vector3.Lerp(transform.position, pos, smooth * Time.deltaTime);
		transform.LookAt(target);
	}
}
