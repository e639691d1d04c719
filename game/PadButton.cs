/*
 * A pad that toggles: each DoHit flips hit and, if a target button is set, sets that button's
 * _TransparencyPlanet material value to 12 when on or 1 when off. It then reports the pad's
 * coordinates and new state to the level's Scene through ChangeCrossHit. Start resets the pad to
 * off and the value to 1.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(Collider))]
public class PadButton : MonoBehaviour
{

    public bool hit;
    public GameObject level;
    public GameObject targetButton;
    public int a;
    public int b;

    public void DoHit()
    {
        hit = !hit;

        if (targetButton != null)
        {
            if (hit)
                targetButton.renderer.material.SetFloat("_TransparencyPlanet", 12);
            else
                targetButton.renderer.material.SetFloat("_TransparencyPlanet", 1);
        }
        // a and b are passed minus one, so pads numbered from 1 become indices from 0: a=1, b=3
        // sends 0, 2.
        UnityRuntimeServices.Invoke(level.GetComponent(typeof(Scene)), "ChangeCrossHit", new object[] {a - 1, b - 1, hit}, typeof(MonoBehaviour));
    }

    public void Start()
    {
        hit = false;

        if (targetButton == null)
            return;

        targetButton.renderer.material.SetFloat("_TransparencyPlanet", 1);
    }

    public void OnTriggerEnter(Collider collision)
    {
        // This checks the object's name rather than its tag, and it toggles only while
        // Scene.selected is "cross" and the cross is not yet completed.
        if (collision.gameObject.name == "Player" && Scene.selected == "cross" && !Scene.completedCross)
            DoHit();
    }

    public void Main()
    {
    }
}
