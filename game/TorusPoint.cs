/*
 * Whenever an object tagged Player enters this trigger collider, this calls TorusLevel by name on
 * the level's Scene component and passes it this point's num.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(Collider))]
public class TorusPoint : MonoBehaviour
{

    public GameObject level;
    public int num;

    public void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
            UnityRuntimeServices.Invoke(level.GetComponent(typeof(Scene)), "TorusLevel", new object[] {this.num}, typeof(MonoBehaviour));
    }

    public void Main()
    {
    }
}
