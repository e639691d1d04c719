using System;
using UnityEngine;

[Serializable]
public class Scene : MonoBehaviour
{

    // The avatar in play; each puzzle of the level answers only to its own avatar.
    public static string selected;
    public static bool completedCross;

    private bool[,] crossHit = new bool[3, 3];
    private int squares;
    private bool arrowRun;
    private int torusLevel;

    public void SetAvatar(string which, bool on)
    {
        selected = which;
        Debug.Log("avatar : " + which);
    }

    /// <summary>
    /// Lights or darkens the pad at row a, column b; the cross is complete, and stays so, once
    /// exactly the middle row and the middle column are lit.
    /// </summary>
    public void ChangeCrossHit(int a, int b, bool hit)
    {
        crossHit[a, b] = hit;
        Debug.Log("cross " + a + "," + b + " : " + hit);
        bool cross = true;
        for (int i = 0; i < 3; i++)
            for (int j = 0; j < 3; j++)
                cross &= crossHit[i, j] == (i == 1 || j == 1);
        if (cross && !completedCross)
            Debug.Log("cross : completed");
        completedCross |= cross;
    }

    public bool CollectSquare()
    {
        if (selected != "square")
            return false;
        squares++;
        Debug.Log("squares : " + squares);
        return true;
    }

    public void EnterPyramidZone()
    {
        if (selected == "pyramid")
            Debug.Log("pyramid : done");
    }

    public void EnterSphereZone()
    {
        if (selected == "sphere")
            Debug.Log("sphere : done");
    }

    public void EnterCompoundZone()
    {
        if (selected == "compound")
            Debug.Log("compound : done");
    }

    public void ArrowStartPoint()
    {
        if (selected != "arrow")
            return;
        arrowRun = true;
        Debug.Log("arrow : started");
    }

    public void ArrowDispell()
    {
        if (!arrowRun)
            return;
        arrowRun = false;
        Debug.Log("arrow : dispelled");
    }

    // Finishes the arrow puzzle only at the end of a run from the start point.
    public void ArrowEndPoint()
    {
        if (!arrowRun)
            return;
        arrowRun = false;
        Debug.Log("arrow : done");
    }

    public void TorusLevel(int num)
    {
        if (selected != "torus")
            return;
        torusLevel = num;
        Debug.Log("torus : " + torusLevel);
    }

    public void TorusClear()
    {
        torusLevel = 0;
        Debug.Log("torus : " + torusLevel);
    }
}
