/*
 * Empty component: its Update and Main bodies do nothing when called.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveDirection : MonoBehaviour
{
    public void Update()
    {
    }

    public void Main()
    {
    }
}
