/*
 * Explicit values: NoThing is -1 and Ship1 to Ship10 equal 1 to 10; the default 0 has no name.
 */
using UnityEngine;

public enum ShipType
{
    NoThing = -1,
    Ship1 = 1,
    Ship2 = 2,
    Ship3 = 3,
    Ship4 = 4,
    Ship5 = 5,
    Ship6 = 6,
    Ship7 = 7,
    Ship8 = 8,
    Ship9 = 9,
    Ship10 = 10
}
