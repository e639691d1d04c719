/*
 * Each time an object tagged Player enters this trigger collider, this calls ArrowDispell by name
 * on the level's Scene component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(Collider))]
public class Dispell : MonoBehaviour
{

    public GameObject level;

    public void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
            UnityRuntimeServices.Invoke(level.GetComponent(typeof(Scene)), "ArrowDispell", new object[0], typeof(MonoBehaviour));
    }

    public void Main()
    {
    }
}
