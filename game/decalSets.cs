/*
 * Serializable enum of five values, a through e, numbered 0 to 4.
 */
using System;

[Serializable]
public enum decalSets
{
    a = 0,
    b = 1,
    c = 2,
    d = 3,
    e = 4,
}
