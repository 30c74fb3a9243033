/*
 * Shared helpers for the game. They cover heading math for waypoint lines, conversion between
 * radian headings and z Euler angles, a Poisson-distributed random count, integer player
 * preferences that default to zero, and achievement calls gated by a state value.
 * BerekenLijnRichting is an instance method because it reads an arccosine table built in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HandigeFuncties
{
    /// <summary>
    /// Holds 361 arccosines for cosines from -1 to 1 in steps of 1/180; entry i is acos(i/180 - 1).
    /// </summary>
    public List<float> acosLookupArray;

    public HandigeFuncties()
    {
        this.acosLookupArray = new List<float>();
        int index = 0;
        while (index <= 360)
        {
            this.acosLookupArray.Add(Mathf.Acos(index / 180f - 1f));
            ++index;
        }
    }

    /// <summary>
    /// Returns the line's angle in radians from the negative y axis, from 0 to 2π, mirrored past π
    /// when the line points toward negative x. From (0,0) to (10,0) the cosine is 0, the index is
    /// 180 and the result is π/2. From (0,0) to (0,-10) the index is 360 and the result is 0. A
    /// zero-length line gives 0.
    /// </summary>
    public virtual float BerekenLijnRichting(
        float x1,
        float y1,
        float x2,
        float y2)
    {
        float referentieX = x1;
        float referentieY = y1 - 20f;
        float lijnDx = x2 - x1;
        float lijnDy = y2 - y1;
        float referentieDx = referentieX - x1;
        float referentieDy = referentieY - y1;
        float richting = 0.0f;
        if (Mathf.Pow(lijnDx, 2f) + Mathf.Pow(lijnDy, 2f) == 0 || Mathf.Pow(referentieDx, 2f) + Mathf.Pow(referentieDy, 2f) == 0)
        {
            richting = 0.0f;
        }
        else
        {
            float cosHoek = (lijnDx * referentieDx + lijnDy * referentieDy) / (Mathf.Sqrt(Mathf.Pow(lijnDx, 2f) + Mathf.Pow(lijnDy, 2f)) * Mathf.Sqrt(Mathf.Pow(referentieDx, 2f) + Mathf.Pow(referentieDy, 2f)));
            // Truncating to an index quantizes the cosine to steps of 1/180.
            richting = this.acosLookupArray[(int)((cosHoek + 1f) * 180f)];
        }
        if (lijnDx < 0)
            richting = 2f * Mathf.PI - richting;
        return richting;
    }

    /// <summary>
    /// Multiplies uniform random values until the product drops to e^-lambda or below. The number
    /// of factors minus one is Poisson distributed with mean lambda, and a lambda of 0 returns 0.
    /// </summary>
    public static int PoissonRandomNumber(float lambda)
    {
        float grens = Mathf.Exp(-lambda);
        int aantal = 0;
        float product = 1f;
        float kans;
        do
        {
            ++aantal;
            kans = UnityEngine.Random.value;
            product *= kans;
        }
        while (product > grens);
        return aantal - 1;
    }

    /// <summary>
    /// Converts radians to z Euler degrees, and EulerToRichting converts back as the exact inverse:
    /// a richting of 0 gives 90, and π/2 gives 0.
    /// </summary>
    public static float RichtingToEuler(float richting)
    {
        return -(richting * 180f / Mathf.PI + 90f) + 180f;
    }

    public static float EulerToRichting(float euler)
    {
        return (-(euler - 180f) - 90f) / 180f * Mathf.PI;
    }

    /// <summary>
    /// A missing key reads as 0, so sounds played with an unset volume are silent.
    /// </summary>
    public static int GetPlayerPrefInt(string key)
    {
        int waarde = 0;
        if (PlayerPrefs.HasKey(key))
            waarde = PlayerPrefs.GetInt(key);
        return waarde;
    }

    public static void UnlockAchievement(string achievementId, int state)
    {
        if (state < 2)
            PlayGameServices.unlockAchievement(achievementId, true);
    }

    /// <summary>
    /// Increments by the remaining gap, targetScore - currentScore. Nothing happens when state is 2
    /// or more or when the target is already reached.
    /// </summary>
    public static void IncrementAchievement(
        string achievementId,
        int state,
        int currentScore,
        int targetScore)
    {
        if (state >= 2 || currentScore >= targetScore)
            return;
        PlayGameServices.incrementAchievement(achievementId, targetScore - currentScore);
    }

    public static int DefaultFontSize()
    {
        return 128;
    }
}
