/*
 * Models a clickable traffic light between two points. Setup orients the light along the line
 * between them and adds a trigger box as the stop line that road users probe. An on-screen button
 * toggles the light between red and green, and it starts red.
 */
using System;
using UnityEngine;

[Serializable]
public class Stoplicht : MonoBehaviour
{
    public int stoplichtNummer;

    public StoplichtKleur stoplichtKleur;

    public float tijdOpKleur;

    public Vector2 positie1;

    public Vector2 positie2;

    public GameObject stoplichtObject;

    public Animator animator;

    public Texture knopLeeg;

    public BoxCollider2D stopStreep;

    public AudioClip klikGeluid;

    public virtual void SetStoplichtEigenschappen(
        int nummer_in,
        int x1_in,
        int y1_in,
        int x2_in,
        int y2_in,
        float positieFactor,
        float leftBorder,
        float topBorder)
    {
        stoplichtNummer = nummer_in;
        positie1.x = x1_in;
        positie1.y = y1_in;
        positie2.x = x2_in;
        positie2.y = y2_in;
        stoplichtKleur = StoplichtKleur.Rood;
        transform.localScale = new Vector3(positieFactor * 0.75f, positieFactor * 0.75f, positieFactor * 0.75f);
        animator = (Animator)transform.Find("sprite").GetComponent(typeof(Animator));
        HandigeFuncties handigeFuncties = new HandigeFuncties();
        float hoek = HandigeFuncties.RichtingToEuler(handigeFuncties.BerekenLijnRichting(positie1.x, positie1.y, positie2.x, positie2.y));
        Vector3 euler = transform.eulerAngles;
        euler.z = hoek;
        transform.eulerAngles = euler;
        tag = "stoplicht";
        name = "stoplicht " + stoplichtNummer;
        stopStreep = gameObject.AddComponent("BoxCollider2D") as BoxCollider2D;
        stopStreep.isTrigger = true;
        // The stop line is as long as the larger extent between the two points and 25 units deep.
        // Its center sits half its length back along local x, so it extends from the light's
        // origin toward negative x. From (100,200) to (300,200), it is 200 wide with its center at
        // (-100, 0).
        stopStreep.size = new Vector2(Mathf.Max(Mathf.Abs(positie2.x - positie1.x), Mathf.Abs(positie2.y - positie1.y)), 25f);
        stopStreep.center = new Vector2(-stopStreep.size.x / 2f, 0f);
        // Gives the sprite a world rotation that does not depend on the light's heading.
        transform.Find("sprite").transform.rotation = Quaternion.LookRotation(-Vector3.back, transform.forward);
    }

    public virtual void UnloadStoplicht()
    {
        UnityEngine.Object.Destroy(this.stoplichtObject);
    }

    public virtual void UpdateStoplicht(float stap)
    {
    }

    /// <summary>
    /// Must run inside OnGUI, because it uses an immediate-mode GUI button. The button is a 300 by
    /// 300 square scaled by positieFactor / gameSizeFactor. It is centered on the sprite's world
    /// position divided by gameSizeFactor, with world y taken as its absolute value.
    /// </summary>
    public virtual void DrawStoplicht(AudioSource cameraAudio, float gameSizeFactor, float positieFactor, float leftBorder, float topBorder)
    {
        if (GUI.Button(new Rect(transform.Find("sprite").transform.position.x / gameSizeFactor - 150f * positieFactor / gameSizeFactor, Mathf.Abs(transform.Find("sprite").transform.position.y) / gameSizeFactor - 150f * positieFactor / gameSizeFactor, 300f * positieFactor / gameSizeFactor, 300f * positieFactor / gameSizeFactor), knopLeeg))
        {
            cameraAudio.PlayOneShot(klikGeluid, HandigeFuncties.GetPlayerPrefInt("volume"));
            if (stoplichtKleur == StoplichtKleur.Rood)
            {
                stoplichtKleur = StoplichtKleur.Groen;
                tijdOpKleur = 0f;
                animator.SetTrigger("Opgroen");
            }
            else
            {
                // Any other color is left unchanged, although the click sound has already played.
                if (stoplichtKleur != StoplichtKleur.Groen)
                    return;
                stoplichtKleur = StoplichtKleur.Rood;
                tijdOpKleur = 0f;
                animator.SetTrigger("Oprood");
            }
        }
    }
}
