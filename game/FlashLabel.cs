/*
 * A coroutine started from Start blinks the attached GUIText in an endless loop. It shows empty
 * text for half a second, then "press space to start" for half a second, so one full cycle takes
 * one second.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FlashLabel : MonoBehaviour
{

    public void Start()
    {
        this.StartCoroutine_Auto(this.Flash());
    }

    public IEnumerator Flash()
    {
        while (true)
        {
            this.guiText.text = string.Empty;
            yield return new WaitForSeconds(0.5f);
            this.guiText.text = "press space to start";
            yield return new WaitForSeconds(0.5f);
        }
    }

    public void Main()
    {
    }
}
