/*
 * Holds one queued road user: its type and the road it will join.
 */
using System;

[Serializable]
public class Wachtende
{
    public DeelnemerType type;

    public Weg weg;

    public Wachtende(Weg weg_in, DeelnemerType type_in)
    {
        this.weg = weg_in;
        this.type = type_in;
    }
}
