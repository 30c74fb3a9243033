/*
 * Drives one road user on a 2D road. Each physics step it probes three child points (front,
 * following distance and rear) with point overlaps and reacts to what lies there. Traffic lights
 * stop or release it, waypoints of its own road change its speed and start turns, and a scoring
 * waypoint removes it. Touching another road user ends the game. Time spent stopped escalates a
 * mood status shown on a smiley child animator, and that mood decides whether it runs a red light.
 * Turns work in two steps: Sturen sets an angular velocity, and GaRijden stops it once the heading
 * passes the target, after which KlikAanWeg snaps the vehicle onto the road.
 */
using System;
using UnityEngine;

[Serializable]
public class Deelnemer : MonoBehaviour
{
    public DeelnemerType deelnemerType;

    /// <summary>
    /// Mood and lifecycle state. Gecrasht disables all probing and driving, Aangekomen blocks
    /// repeat scoring, and Woedend makes the vehicle run red lights and score nothing.
    /// </summary>
    public DeelnemerStatus deelnemerStatus;

    public Vector2 positie;

    /// <summary>
    /// Speed before a waypoint's snelheidsFactor is applied. snelheid holds the current product,
    /// and the velocity multiplies it again by positieFactor.
    /// </summary>
    public float basisSnelheid;

    public float snelheid;

    /// <summary>
    /// Layout scale. It multiplies the sprite scale (times 0.7), the velocity and the size of
    /// spawned smoke and smileys.
    /// </summary>
    public float positieFactor;

    public int deelnemerNummer;

    public int wegNummer;

    /// <summary>
    /// Highest waypoint number reached on this road. It starts at -1 so that waypoint 0 is
    /// accepted, and it only ever increases.
    /// </summary>
    public int wegpuntNummer;

    private Transform puntVoor;

    private Transform puntVoorAfstand;

    /// <summary>
    /// Seconds spent stopped. It is added to only in StopMetRijden and reset to zero when the rear
    /// passes a stop line while the vehicle is not Woedend.
    /// </summary>
    public float wachttijd;

    public Animator animator;

    public Animator smileyAnimator;

    public float tijdOngeduldig;

    public float tijdBoos;

    public float tijdWoedend;

    /// <summary>
    /// Target heading as a z Euler angle in degrees. KlikAanWeg snaps the vehicle to it when a turn
    /// ends.
    /// </summary>
    public float gewensteRichting;

    public AudioClip crashGeluid;

    public AudioClip blijGeluid;

    public AudioClip boosGeluid;

    public AudioClip woedendGeluid;

    /// <summary>
    /// Set when the front point touches a traffic light. It is cleared when the rear point then
    /// reaches a light or the current waypoint, which is when the mood resets.
    /// </summary>
    public bool stopstreepGeraakt;

    public GameObject rookPrefab;

    public GameObject smileyPrefab;

    /// <summary>
    /// Signed angle left to turn at the start of a turn. GaRijden compares its sign with the angle
    /// still remaining to detect overshoot.
    /// </summary>
    public float deltaHoek;

    /// <summary>
    /// Initializes a freshly created road user and sets it moving. Difficulty raises speed and
    /// lowers patience. With moeilijkheidsfactor 2, basisSnelheid is 500, the vehicle turns
    /// Ongeduldig after 5 s stopped and Boos after 10 s, and it runs a red light after 15 to 24.5
    /// s, because the int Range returns 30 to 49.
    /// </summary>
    public virtual void SetDeelnemerEigenschappen(
        int wegnummer_in,
        int deelnemernummer_in,
        DeelnemerType type_in,
        DeelnemerObjecten objecten_in,
        int x_in,
        int y_in,
        float richting_in,
        float positieFactor_in,
        float leftBorder,
        float topBorder,
        float moeilijkheidsfactor,
        GameObject rookObj,
        GameObject smileyObj)
    {
        deelnemerType = type_in;
        positie.x = x_in;
        positie.y = y_in;
        positieFactor = positieFactor_in;
        wegNummer = wegnummer_in;
        wegpuntNummer = -1;
        deelnemerNummer = deelnemernummer_in;
        rookPrefab = rookObj;
        smileyPrefab = smileyObj;
        // Requires an Animator on this object and a child named smiley that has one; if either is
        // missing, these lines throw.
        animator = (Animator)GetComponent(typeof(Animator));
        animator.runtimeAnimatorController = objecten_in.deelnemerAnimator;
        smileyAnimator = (Animator)transform
            .Find("smiley")
            .GetComponent(typeof(Animator));
        transform.localScale = new Vector3(
            positieFactor * 0.7f,
            positieFactor * 0.7f,
            positieFactor * 0.7f);
        transform.eulerAngles = new Vector3(
            0.0f,
            0.0f,
            HandigeFuncties.RichtingToEuler(richting_in));
        gewensteRichting = HandigeFuncties.RichtingToEuler(richting_in);
        tag = "deelnemer";
        name = "deelnemer " + wegNummer
               + "." + deelnemerNummer;
        rigidbody2D.mass = 1.0f;
        basisSnelheid = 250 * moeilijkheidsfactor;
        snelheid = basisSnelheid;
        tijdOngeduldig = 10 / moeilijkheidsfactor;
        tijdBoos = 20 / moeilijkheidsfactor;
        tijdWoedend = UnityEngine.Random.Range(30, 50) / moeilijkheidsfactor;
        // Starts the initial velocity along the heading just set. No waypoint has been seen yet,
        // so no turn is active.
        GaRijden();
    }

    public virtual void Awake()
    {
        // Caches the two front probe points once; the rear point is looked up again on every step
        // in FixedUpdate.
        puntVoor = transform.Find("punt_voor").transform;
        puntVoorAfstand = transform.Find("punt_voor_afstand").transform;
    }

    public virtual void FixedUpdate()
    {
        Collider2D[] voorColliders = Physics2D.OverlapPointAll(puntVoor.position);
        Collider2D[] afstandColliders = Physics2D.OverlapPointAll(puntVoorAfstand.position);
        Collider2D[] achterColliders = Physics2D.OverlapPointAll(transform.Find("achterkant").transform.position);
        // A crashed vehicle ignores anything in front. The block below is skipped for it as well,
        // so only the smiley rotation at the end still runs.
        if (deelnemerStatus == DeelnemerStatus.Gecrasht)
        {
            voorColliders = new Collider2D[0];
            afstandColliders = new Collider2D[0];
        }
        else if (voorColliders.Length == 0 && afstandColliders.Length == 0)
        {
            // With nothing at either front point the vehicle resumes, which also lets GaRijden
            // finish an active turn.
            GaRijden();
        }
        if (deelnemerStatus != DeelnemerStatus.Gecrasht)
        {
            for (int i = 0; i < achterColliders.Length; i++)
            {
                Collider2D achter = achterColliders[i];
                // By operator precedence, this condition is a stoplicht tag, or else a waypoint of
                // this road whose number equals the one last reached.
                if (achter.tag == "stoplicht" || achter.tag == "wegpunt" && (achter.GetComponent("Wegpunt") as Wegpunt).wegNummer == wegNummer && wegpuntNummer == (achter.GetComponent("Wegpunt") as Wegpunt).wegpuntNummer)
                {
                    // A stop line counts as passed only if the front point touched a light first.
                    // The mood then resets: Ongeduldig and Boos become Blij with wachttijd zeroed,
                    // Boos also plays the happy sound, and Woedend is kept.
                    if (deelnemerStatus != DeelnemerStatus.Aangekomen && stopstreepGeraakt)
                    {
                        stopstreepGeraakt = false;
                        if (deelnemerStatus != DeelnemerStatus.Blij)
                        {
                            if (deelnemerStatus == DeelnemerStatus.Boos)
                            {
                                (GameObject.Find("Main Camera").GetComponent("AudioSource") as AudioSource).PlayOneShot(blijGeluid, HandigeFuncties.GetPlayerPrefInt("volume"));
                            }
                            if (deelnemerStatus != DeelnemerStatus.Woedend)
                            {
                                SetHumeur(DeelnemerStatus.Blij);
                                wachttijd = 0.0f;
                            }
                        }
                    }
                }
            }
            // Detects a vehicle ahead within following distance by the achterkant tag at the
            // second front point.
            bool achterkantGeraakt = false;
            for (int i = 0; i < afstandColliders.Length; i++)
            {
                if (afstandColliders[i].tag == "achterkant")
                {
                    achterkantGeraakt = true;
                }
            }
            // A vehicle ahead within following distance keeps this one stopped: lights and waypoints
            // under the front point are passed over in that step, but touching a road user still crashes.
            if (achterkantGeraakt)
            {
                StopMetRijden("achterkant");
            }
            else if (voorColliders.Length == 0)
            {
                GaRijden();
            }
            // Front colliders are handled one by one, so a single step may call StopMetRijden and
            // GaRijden several times, and whichever runs last sets the velocity.
            for (int i = 0; i < voorColliders.Length; i++)
            {
                Collider2D voor = voorColliders[i];
                if (achterkantGeraakt && voor.tag != "deelnemer")
                {
                    continue;
                }
                if (voor.tag == "stoplicht")
                {
                    stopstreepGeraakt = true;
                    Stoplicht stoplicht = voor.GetComponent("Stoplicht") as Stoplicht;
                    // Red holds the vehicle until wachttijd passes tijdWoedend. After that the
                    // vehicle runs the light once and becomes Woedend, and it simply drives
                    // through every later red. With tijdWoedend 15, a wachttijd of exactly 15
                    // still stops, while 15.02 takes the second branch.
                    if (stoplicht.stoplichtKleur == StoplichtKleur.Rood && wachttijd <= tijdWoedend)
                    {
                        StopMetRijden("stoplicht");
                    }
                    else if (stoplicht.stoplichtKleur == StoplichtKleur.Rood && wachttijd >= tijdWoedend && deelnemerStatus != DeelnemerStatus.Woedend)
                    {
                        GaRijden();
                        (GameObject.Find("Main Camera").GetComponent("AudioSource") as AudioSource).PlayOneShot(woedendGeluid, HandigeFuncties.GetPlayerPrefInt("volume"));
                        SetHumeur(DeelnemerStatus.Woedend);
                    }
                    else
                    {
                        GaRijden();
                    }
                }
                else if (voor.tag == "wegpunt")
                {
                    Wegpunt wegpunt = voor.GetComponent("Wegpunt") as Wegpunt;
                    // Waypoints of other roads are just driven past.
                    if (wegpunt.wegNummer != wegNummer)
                    {
                        GaRijden();
                    }
                    else if (wegpunt.aantalPunten > 0 && deelnemerStatus != DeelnemerStatus.Aangekomen)
                    {
                        // Only when VerhoogScore returns true is the arrival smiley spawned and
                        // the status set to Aangekomen. That status keeps this branch from running
                        // again during the one-second delay.
                        if (deelnemerStatus != DeelnemerStatus.Woedend && (GameObject.Find("achtergrond").GetComponent("achtergrond") as achtergrond).trafficGame.VerhoogScore(wegpunt.aantalPunten))
                        {
                            GameObject smiley = (GameObject)UnityEngine.Object.Instantiate(smileyPrefab, transform.position, Quaternion.identity);
                            smiley.transform.localScale = new Vector3(positieFactor, positieFactor, positieFactor);
                            smiley.name = "smiley: " + name;
                            UnityEngine.Object.Destroy(smiley, 1f);
                            deelnemerStatus = DeelnemerStatus.Aangekomen;
                        }
                        UnityEngine.Object.Destroy(gameObject, 1f);
                    }
                    else
                    {
                        // The strict comparison handles each waypoint once, even while the front
                        // point stays over it for several steps, and it ignores earlier waypoints.
                        // Waypoint 0 only sets speed and indicators; turns start from waypoint 1
                        // onward.
                        if (wegpuntNummer < wegpunt.wegpuntNummer)
                        {
                            wegpuntNummer = wegpunt.wegpuntNummer;
                            snelheid = basisSnelheid * wegpunt.snelheidsFactor;
                            if (wegpuntNummer > 0)
                            {
                                Sturen(wegpunt);
                            }
                            RichtingAangeven(wegpunt);
                        }
                        GaRijden();
                    }
                }
                else if (voor.tag == "deelnemer" && voor.name != "achterkant")
                {
                    Debug.Log("GAME OVER: " + name + " raakt " + voor.name + " " + HandigeFuncties.GetPlayerPrefInt("volume"));
                    GameObject rook = (GameObject)UnityEngine.Object.Instantiate(rookPrefab, puntVoor.position, Quaternion.identity);
                    rook.transform.localScale = new Vector3(positieFactor, positieFactor, positieFactor);
                    rook.name = "rook";
                    UnityEngine.Object.Destroy(rook, 5f);
                    achtergrond achtergrondScript = GameObject.Find("achtergrond").GetComponent("achtergrond") as achtergrond;
                    achtergrondScript.trafficGame.GameOver();
                    (GameObject.Find("Main Camera").GetComponent("AudioSource") as AudioSource).PlayOneShot(crashGeluid, HandigeFuncties.GetPlayerPrefInt("volume"));
                    break;
                }
            }
        }
        // Sets the smiley child's world rotation every step from vectors that do not depend on the
        // z heading, so the face does not turn with the vehicle.
        transform.Find("smiley").transform.rotation = Quaternion.LookRotation(-Vector3.back, transform.forward);
    }

    /// <summary>
    /// Ends a turn by setting the heading to gewensteRichting and moving the vehicle sideways onto
    /// the next waypoint's line, then refreshes the indicators. Waypoints are found by the object
    /// name "wegpunt road.number". Nothing happens when no waypoint wegpuntNummer + 1 exists on
    /// this road.
    /// </summary>
    public virtual void KlikAanWeg()
    {
        if (GameObject.Find("wegpunt " + wegNummer + "." + (wegpuntNummer + 1)) != null)
        {
            Wegpunt volgende = GameObject.Find("wegpunt " + wegNummer + "." + (wegpuntNummer + 1)).GetComponent("Wegpunt") as Wegpunt;
            Vector3 nieuwePositie = transform.position;
            // Headings that are multiples of 180 run horizontally, so only y is aligned; otherwise
            // x.
            if (gewensteRichting % 180 == 0)
            {
                nieuwePositie.y = volgende.transform.position.y;
            }
            else
            {
                nieuwePositie.x = volgende.transform.position.x;
            }
            transform.position = nieuwePositie;
            transform.eulerAngles = new Vector3(0.0f, 0.0f, gewensteRichting);
            RichtingAangeven(GameObject.Find("wegpunt " + wegNummer + "." + wegpuntNummer).GetComponent("Wegpunt") as Wegpunt);
        }
    }

    /// <summary>
    /// Sets the velocity along the current heading, then checks whether an active turn has
    /// overshot. With z at 90, EulerToRichting gives 0, so the velocity is (0, 1) times snelheid
    /// times positieFactor; with z at 0 it is (1, 0).
    /// </summary>
    public virtual void GaRijden()
    {
        if (deelnemerStatus != DeelnemerStatus.Gecrasht)
        {
            rigidbody2D.velocity = new Vector2(Mathf.Sin(HandigeFuncties.EulerToRichting(transform.eulerAngles.z)), Mathf.Cos(HandigeFuncties.EulerToRichting(transform.eulerAngles.z))) * snelheid * positieFactor;
        }
        if (rigidbody2D.angularVelocity != 0)
        {
            // Overshoot shows as a change in the sign of the remaining angle. Turning from 0
            // toward 90 gives deltaHoek 90; once z rounds to 91, DeltaAngle is -1, so the rotation
            // stops and KlikAanWeg snaps the heading to exactly 90.
            if (Mathf.Sign(Mathf.DeltaAngle(Mathf.Round(transform.eulerAngles.z), gewensteRichting)) != Mathf.Sign(deltaHoek))
            {
                rigidbody2D.angularVelocity = 0.0f;
                KlikAanWeg();
                animator.SetTrigger("KnipperNiet");
            }
        }
    }

    /// <summary>
    /// Sets the indicator animation from the road ahead. The segment between the next two waypoints
    /// is compared with the current heading, and a difference over one degree blinks toward the
    /// side where the second waypoint lies in local y, with positive y meaning KnipperLinks. While
    /// a turn is under way the current indicator is kept. With fewer than two waypoints ahead, the
    /// indicators turn off.
    /// </summary>
    public virtual void RichtingAangeven(Wegpunt wegpunt)
    {
        if (rigidbody2D.angularVelocity != 0)
        {
            return;
        }

        if (GameObject.Find("wegpunt " + wegNummer + "." + (wegpuntNummer + 1)) != null && GameObject.Find("wegpunt " + wegNummer + "." + (wegpuntNummer + 2)) != null)
        {
            HandigeFuncties handigeFuncties = new HandigeFuncties();
            Wegpunt wegpunt1 = GameObject.Find("wegpunt " + wegNummer + "." + (wegpuntNummer + 1)).GetComponent("Wegpunt") as Wegpunt;
            Wegpunt wegpunt2 = GameObject.Find("wegpunt " + wegNummer + "." + (wegpuntNummer + 2)).GetComponent("Wegpunt") as Wegpunt;
            float lijnRichting = handigeFuncties.BerekenLijnRichting(wegpunt1.wegpuntPositie.x, wegpunt1.wegpuntPositie.y, wegpunt2.wegpuntPositie.x, wegpunt2.wegpuntPositie.y);
            if (Mathf.Abs(Mathf.DeltaAngle(HandigeFuncties.RichtingToEuler(lijnRichting), Mathf.Round(transform.eulerAngles.z))) > 1)
            {
                int kant = -1;
                if (transform.InverseTransformPoint(wegpunt2.transform.position).y > 0)
                    kant = 1;
                if (kant == -1)
                    animator.SetTrigger("KnipperRechts");
                else
                    animator.SetTrigger("KnipperLinks");
            }
            else
                animator.SetTrigger("KnipperNiet");
        }
        else
            animator.SetTrigger("KnipperNiet");
    }

    /// <summary>
    /// Starts a turn when the segment from the given waypoint to the next one differs from the
    /// heading by more than one degree. The angular velocity is snelheid times 0.31 degrees per
    /// second, positive toward a next waypoint with positive local y. gewensteRichting and
    /// deltaHoek record the target for the overshoot check in GaRijden.
    /// </summary>
    public virtual void Sturen(Wegpunt wegpunt)
    {
        HandigeFuncties handigeFuncties = new HandigeFuncties();
        if (GameObject.Find("wegpunt " + wegNummer + "." + (wegpuntNummer + 1)) != null)
        {
            Wegpunt volgende = GameObject.Find("wegpunt " + wegNummer + "." + (wegpuntNummer + 1)).GetComponent("Wegpunt") as Wegpunt;
            float lijnRichting = handigeFuncties.BerekenLijnRichting(wegpunt.wegpuntPositie.x, wegpunt.wegpuntPositie.y, volgende.wegpuntPositie.x, volgende.wegpuntPositie.y);
            if (Mathf.Abs(Mathf.DeltaAngle(HandigeFuncties.RichtingToEuler(lijnRichting), Mathf.Round(transform.eulerAngles.z))) > 1.0f)
            {
                int kant = -1;
                if (transform.InverseTransformPoint(volgende.transform.position).y > 0.0f)
                    kant = 1;
                rigidbody2D.angularVelocity = kant * snelheid * 0.31f;
                gewensteRichting = HandigeFuncties.RichtingToEuler(lijnRichting);
                deltaHoek = Mathf.DeltaAngle(Mathf.Round(transform.eulerAngles.z), gewensteRichting);
            }
        }
    }

    /// <summary>
    /// Stores the status and fires the matching smiley trigger. Gecrasht reuses the IsWoedend
    /// trigger and also stops the vehicle, Boos also plays its sound, and Aangekomen has no
    /// trigger. The status is stored even without a smiley animator.
    /// </summary>
    public virtual void SetHumeur(DeelnemerStatus status)
    {
        deelnemerStatus = status;
        if (smileyAnimator != null)
        {
            if (deelnemerStatus == DeelnemerStatus.Gecrasht)
            {
                smileyAnimator.SetTrigger("IsWoedend");
                StopMetRijden("crash");
            }
            if (deelnemerStatus == DeelnemerStatus.Woedend)
                smileyAnimator.SetTrigger("IsWoedend");
            if (deelnemerStatus == DeelnemerStatus.Boos)
            {
                (GameObject.Find("Main Camera").GetComponent("AudioSource") as AudioSource).PlayOneShot(boosGeluid, HandigeFuncties.GetPlayerPrefInt("volume"));
                smileyAnimator.SetTrigger("IsBoos");
            }
            if (deelnemerStatus == DeelnemerStatus.Ongeduldig)
                smileyAnimator.SetTrigger("IsOngeduldig");
            if (deelnemerStatus == DeelnemerStatus.Blij)
                smileyAnimator.SetTrigger("IsBlij");
        }
    }

    /// <summary>
    /// Halts movement and rotation and counts this step's time as waiting; when called from
    /// FixedUpdate, deltaTime is the fixed step. The mood rises by at most one level per call: Blij
    /// becomes Ongeduldig past tijdOngeduldig, and Ongeduldig becomes Boos past tijdBoos.
    /// </summary>
    public virtual void StopMetRijden(string reden)
    {
        rigidbody2D.velocity = new Vector2(0.0f, 0.0f);
        rigidbody2D.angularVelocity = 0.0f;
        wachttijd += UnityEngine.Time.deltaTime;
        if (wachttijd > tijdBoos && deelnemerStatus == DeelnemerStatus.Ongeduldig)
        {
            SetHumeur(DeelnemerStatus.Boos);
        }
        else if (wachttijd > tijdOngeduldig && deelnemerStatus == DeelnemerStatus.Blij)
            SetHumeur(DeelnemerStatus.Ongeduldig);
    }

    public virtual void UpdateDeelnemer(float stap)
    {
    }

    public virtual void Update()
    {
    }
}
