/*
 * Picks a random element using Unity's integer Random.Range, whose upper bound is exclusive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class RandomExtensions
{
    public static T Rnd<T>(this T[] items)
    {
        return items[UnityEngine.Random.Range(0, items.Length)];
    }

    public static T Rnd<T>(this IEnumerable<T> items)
    {
        // For an empty sequence the index is 0, which is out of range for the empty list.
        return items.ToList()[UnityEngine.Random.Range(0, items.Count())];
    }
}
