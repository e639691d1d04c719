using System;
using UnityEngine;

[Serializable]
public class Rotate : MonoBehaviour
{

    public Vector3 rotateAbout;
    public float rotateAmount;

    public void Update()
    {
        // Turns rotateAmount degrees about rotateAbout each second: 10 gives 10 degrees per
        // second.
        Quaternion qt = Quaternion.AngleAxis(this.rotateAmount*Time.deltaTime, this.rotateAbout);
        this.transform.localRotation = this.transform.localRotation*qt;
    }

    public void Main()
    {
    }
}
