/*
 * Hides the cursor on start, then loads scene index 1 when Jump is pressed. Presses during the
 * first second after Start are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class TitleScreen : MonoBehaviour
{

    private float startTime;
    public AudioClip SFXBlip;

    public void Start()
    {
        this.startTime = Time.time;
        Screen.showCursor = false;
    }

    public void Update()
    {
        if (Time.time - this.startTime > 1 && Input.GetButtonDown("Jump"))
            Application.LoadLevel(1);
    }

    public void Main()
    {
    }
}
