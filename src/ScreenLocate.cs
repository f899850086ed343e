/*
 * Three screen locations: Home 0, Multiplayer 1 and Clan 2.
 */
using UnityEngine;

public enum ScreenLocate
{
    Home,      
    Multiplayer,    
    Clan
}
