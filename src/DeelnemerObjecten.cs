/*
 * Pairs the sprite and animator controller for one kind of road user; setup uses the controller.
 */
using System;
using UnityEngine;

[Serializable]
public class DeelnemerObjecten
{
    public Sprite deelnemerSprite;

    public RuntimeAnimatorController deelnemerAnimator;

    public DeelnemerObjecten(Sprite sprite, RuntimeAnimatorController animator)
    {
        deelnemerSprite = sprite;
        deelnemerAnimator = animator;
    }
}
