/*
 * Two chest kinds: NormalChest at 0 as the default and EpicChest at 1.
 */
using UnityEngine;

public enum TypeChest
{
    NormalChest,
    EpicChest 
}
