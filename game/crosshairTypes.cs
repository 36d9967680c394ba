/*
 * Serializable three-way crosshair classification: Friend, Foe and Other, numbered 0 to 2.
 */
using System;

[Serializable]
public enum crosshairTypes
{
    Friend = 0,
    Foe = 1,
    Other = 2,
}
