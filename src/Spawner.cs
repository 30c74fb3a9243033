/*
 * Queues road users at one spawn point and releases them onto their roads one at a time.
 * UpdateSpawner looks only at the head of the queue. It adds that entry once its road's free
 * position lies within 600 units of this spawner, so later entries wait even when their own roads
 * are clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Spawner : MonoBehaviour
{
    public float positieFactor;

    public float leftBorder;

    public float topBorder;

    public int xPos;

    public int yPos;

    /// <summary>
    /// A first-in, first-out queue, created in the constructor so that VoegWachterToe works before
    /// setup.
    /// </summary>
    public List<Wachtende> wachtLijst;

    public Spawner()
    {
        wachtLijst = new List<Wachtende>();
    }

    public virtual void SetSpawnerEigenschappen(
        int x_in,
        int y_in,
        float positieFactor_in,
        float leftBorder_in,
        float topBorder_in)
    {
        positieFactor = positieFactor_in;
        leftBorder = leftBorder_in;
        topBorder = topBorder_in;
        xPos = x_in;
        yPos = y_in;
        name = "spawner_" + xPos + "_" + yPos;
    }

    public virtual void VoegWachterToe(Weg weg, DeelnemerType type)
    {
        wachtLijst.Add(new Wachtende(weg, type));
    }

    public virtual void UpdateSpawner()
    {
        if (wachtLijst.Count > 0)
        {
            Vector2 vrijePositie = wachtLijst[0].weg.GetVrijePositie(positieFactor, leftBorder, topBorder);
            if (Vector2.Distance(vrijePositie, new Vector2(xPos, yPos)) < 600f)
            {
                wachtLijst[0].weg.VoegDeelnemerToe(wachtLijst[0].type, positieFactor, leftBorder, topBorder);
                wachtLijst.RemoveAt(0);
            }
        }
    }
}
