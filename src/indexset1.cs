/*
 * Value type that pairs an int index with an int data value, both defaulting to 0.
 */
using UnityEngine;

public struct indexset1
{
    public int index;
    public int data;
}
