/*
 * Each LateUpdate, the camera sits distancei behind targeti, turned by a damped yaw, at a damped
 * height of heighti above the target, and looks at the target with a damped tilt. Before easing
 * its yaw toward the target's yaw, it casts rays to its left and right. A hit within bounceRange
 * shifts the yaw by bounceAmt degrees per second instead of easing it. If neither ray hits but
 * something lies within one unit, the yaw stays as it is.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraFollow : MonoBehaviour
{

    public Transform targeti;
    public float distancei;
    public float heighti;
    public float tiltOffset;
    public float heightDamping;
    public float rotationDamping;
    public float tiltDamping;
    public float bounceRange;
    public float bounceAmt;

    public CameraFollow()
    {
        distancei = 1.6f;
        heighti = 0.6f;
        tiltOffset = 0;
        heightDamping = 3;
        rotationDamping = 3;
        tiltDamping = 3;
        bounceRange = 1;
        bounceAmt = 2;
    }

    public void LateUpdate()
    {
        if (!this.targeti)
            return;

        float wanted = this.targeti.eulerAngles.y;
        float wantedTilt = this.targeti.eulerAngles.x + this.tiltOffset;
        float wantedHeight = this.targeti.position.y + this.heighti;
        float currentAngle = this.transform.eulerAngles.y;
        float currentTilt = this.transform.eulerAngles.x;
        float y = this.transform.position.y;
        RaycastHit hit;
        // 1 << 11 is 2048; inverting it gives a mask with every layer except layer 11, so the rays
        // and the sphere test ignore only that layer.
        int mask = 1 << 11;
        mask = ~mask;

        if (Physics.Raycast(this.transform.position,
                            this.transform.TransformDirection(-Vector3.right),
                            out hit, this.bounceRange, mask))
            currentAngle -= this.bounceAmt*Time.deltaTime;
        else
            if (Physics.Raycast(this.transform.position,
                                this.transform.TransformDirection(Vector3.right),
                                out hit, this.bounceRange, mask))
                currentAngle += this.bounceAmt*Time.deltaTime;
            else
                if (!Physics.CheckSphere(this.transform.position, 1f,
                                         mask))
                    currentAngle = Mathf.LerpAngle(currentAngle, wanted,
                                                   this.rotationDamping*Time.deltaTime);
        currentTilt = Mathf.LerpAngle(currentTilt, wantedTilt,
                                      this.tiltDamping*Time.deltaTime);
        // The step factor is heightDamping times deltaTime: with 3 and a 1/60 s frame, the camera
        // covers 5% of the remaining height gap each frame.
        y = Mathf.Lerp(y, wantedHeight, this.heightDamping*Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(0, currentAngle, 0);
        this.transform.position = this.targeti.position;
        // The offset uses only the yaw, so the tilt never changes the horizontal distance; the
        // next line then replaces the height with the damped y.
        this.transform.position -= currentRotation*Vector3.forward*this.distancei;
        this.transform.position = new Vector3(this.transform.position.x, y,
                                              this.transform.position.z);
        this.transform.LookAt(this.targeti);
        // LookAt sets a pitch toward the target, which this line replaces with the damped tilt
        // while it keeps LookAt's yaw and roll.
        this.transform.eulerAngles = new Vector3(currentTilt, this.transform.eulerAngles.y,
                                                 this.transform.eulerAngles.z);
    }

    public void OnDrawGizmosSelected()
    {
        // Draws, while the object is selected in the editor, the same one-unit sphere that the
        // CheckSphere test uses.
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(this.transform.position, 1f);
    }

    public void Main()
    {
    }
}
