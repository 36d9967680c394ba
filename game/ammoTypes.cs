/*
 * Serializable choice between two ammo modes: byClip (0) and byBullet (1).
 */
using System;
using UnityEngine;

[Serializable]
public enum ammoTypes
{
    byClip = 0,
    byBullet = 1,
}
