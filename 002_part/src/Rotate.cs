using System;
using UnityEngine;

[Serializable]
public class Rotate : MonoBehaviour
{

    public Vector3 rotateAbout;
    public float rotateAmount;

    public void Update()
    {
        // rotateAmount enters twice, so speed grows with its square: 10 gives 100 degrees per
        // second.
        Quaternion qt = Quaternion.AngleAxis(this.rotateAmount*Time.deltaTime
                                             *this.rotateAmount, this.rotateAbout);
        this.transform.localRotation = this.transform.localRotation*qt;
    }

    public void Main()
    {
    }
}
