/*
 * When a Player-tagged object enters, this calls CollectSquare by name on the level's Scene and
 * deactivates this object only if that call returns true.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Collider))]
public class CollectSquare : MonoBehaviour
{

    public GameObject level;

    public void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player" && RuntimeServices.ToBool(RuntimeServices.Invoke(level.GetComponent(typeof(Scene)), "CollectSquare", new object[0])))
            this.active = false;
    }

    public void Main()
    {
    }
}
