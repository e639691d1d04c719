/*
 * Each time an object tagged Player enters this trigger collider, this calls ArrowEndPoint by name
 * on the level's Scene component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(Collider))]
public class EndPoint : MonoBehaviour
{

    public GameObject level;

    public void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
            UnityRuntimeServices.Invoke(level.GetComponent(typeof(Scene)), "ArrowEndPoint", new object[0], typeof(MonoBehaviour));
    }

    public void Main()
    {
    }
}
