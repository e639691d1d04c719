/*
 * Logs every object that enters this trigger. If that object has a PadButton, this toggles it
 * through DoHit, skipping the name, selection and completion checks in PadButton's own trigger.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Collider))]
public class PadToucher : MonoBehaviour
{
    public void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        Debug.Log("bing : " + other.gameObject.name);
        PadButton padButton = (PadButton) other.gameObject.GetComponent(typeof(PadButton));

        if (padButton == null)
            return;

        padButton.DoHit();
    }

    public void Main()
    {
    }
}
