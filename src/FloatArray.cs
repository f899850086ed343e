/*
 * Wraps a float array in a serializable class with one public field.
 */
using System;

[Serializable]
public class FloatArray
{
    public float[] array;
}
