/*
 * Serializable set of four weapon kinds: gun, launcher, sustained and melee.
 */
using System;

[Serializable]
public enum gunTypes
{
    gun = 0,
    launcher = 1,
    sustained = 2,
    melee = 3,
}
