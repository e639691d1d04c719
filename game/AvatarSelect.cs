/*
 * When an object tagged Player enters this trigger collider, this calls SetAvatar by name on the
 * level's Scene component, passing which and true.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(Collider))]
public class AvatarSelect : MonoBehaviour
{

    public GameObject level;
    public string which;

    public void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
            UnityRuntimeServices.Invoke(level.GetComponent(typeof(Scene)), "SetAvatar", new object[] {which, true}, typeof(MonoBehaviour));
    }

    public void Main()
    {
    }
}
