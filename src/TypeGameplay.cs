/*
 * Three gameplay modes numbered 0 to 2, matching the values in the inline comments.
 */
using UnityEngine;

public enum TypeGameplay
{
    Campaign,  //0
    Endless,  //1
    Special   //2
}
