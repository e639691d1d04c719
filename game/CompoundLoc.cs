/*
 * When an object tagged CompoundBase, rather than Player, enters this trigger, this calls
 * EnterCompoundZone by name on the level's Scene component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(Collider))]
public class CompoundLoc : MonoBehaviour
{

    public GameObject level;

    public void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "CompoundBase")
            UnityRuntimeServices.Invoke(level.GetComponent(typeof(Scene)), "EnterCompoundZone", new object[0], typeof(MonoBehaviour));
    }

    public void Main()
    {
    }
}
