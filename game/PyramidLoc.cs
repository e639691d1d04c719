/*
 * Each time an object tagged Player enters this trigger collider, this calls EnterPyramidZone by
 * name on the level's Scene component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(Collider))]
public class PyramidLoc : MonoBehaviour
{

    public GameObject level;

    public void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
            UnityRuntimeServices.Invoke(level.GetComponent(typeof(Scene)), "EnterPyramidZone", new object[0], typeof(MonoBehaviour));
    }

    public void Main()
    {
    }
}
