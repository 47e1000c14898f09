/*
 * Holds a prefab array and returns an element by index or at random.
 */
using UnityEngine;

public class RandomFactory
{
    public GameObject[] Objects;

    public GameObject Get(int i)
    {
        // Out-of-range indexes return null; GetRandom on an empty array lands here, since Range(0,
        // 0) yields 0.
        if (i >= 0 
            && i < Objects.Length)
        {
            return Objects[i];
        }
        else
        {
            return null;
        }
    }

    public GameObject GetRandom()
    {
        return Get(Random.Range(0, Objects.Length));
    }
}
