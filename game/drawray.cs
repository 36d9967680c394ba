/*
 * Draws a red editor gizmo ray from the object's position along its forward axis; needsSelection
 * decides whether it shows only while the object is selected or always, because each callback
 * draws only for its own flag value.
 */
using System;
using Boo;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class drawray : MonoBehaviour
{
    public bool needsSelection;
    public drawray()
    {
        this.needsSelection = false;
    }
    public virtual void OnDrawGizmosSelected()
    {
        if (needsSelection)
        {
            Gizmos.color = Color.red;
            // TransformDirection turns local forward into world space, and 50000 sets the ray's
            // length.
            Vector3 direction = transform.TransformDirection(Vector3.forward) * 50000;
            Gizmos.DrawRay(transform.position, direction);
        }
    }
    public virtual void OnDrawGizmos()
    {
        if (!needsSelection)
        {
            Gizmos.color = Color.red;
            Vector3 direction = transform.TransformDirection(Vector3.forward) * 50000;
            Gizmos.DrawRay(transform.position, direction);
        }
    }
    public virtual void Main()
    {
    }
}
