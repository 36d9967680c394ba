/*
 * Serializable enum with two options, UseDecals (0) and BulletPenetration (1).
 */
using System;

[Serializable]
public enum wizardScripts
{
    UseDecals = 0,
    BulletPenetration = 1,
}
