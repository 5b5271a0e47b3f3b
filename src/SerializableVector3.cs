/*
 * Converts implicitly from Vector3 and compares the three floats exactly, so two fog keys match
 * only when every component is identical. The hash mixes the three component hashes with shifts.
 */
using System;
using UnityEngine;

// A Vector3 that BinaryFormatter can save; keys the fog tiles of CurrentGameState.MapFog.
[Serializable]
public struct SerializableVector3
{
    public float x;
    public float y;
    public float z;

    public static implicit operator SerializableVector3(Vector3 v)
    {
        return new SerializableVector3 { x = v.x, y = v.y, z = v.z };
    }

    public override bool Equals(object obj)
    {
        if (!(obj is SerializableVector3))
        {
            return false;
        }
        SerializableVector3 other = (SerializableVector3)obj;
        return x == other.x && y == other.y && z == other.z;
    }

    public override int GetHashCode()
    {
        return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
    }
}
