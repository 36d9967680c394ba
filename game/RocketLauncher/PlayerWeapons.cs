/*
 * Each frame, while Fire1 is held, Fire is broadcast to this object and its children, and keys 1
 * and 2 select a child weapon. Start selects child 0.
 */
using UnityEngine;

[System.Serializable]
public class PlayerWeapons : MonoBehaviour
{
    public PlayerWeapons()
    {
    }

    public virtual void Start()
    {
        SelectWeapon(0);
    }

    public virtual void Update()
    {
        if (Input.GetButton("Fire1"))
            BroadcastMessage("Fire");
        if (Input.GetKeyDown("1"))
            SelectWeapon(0);
        else if (Input.GetKeyDown("2"))
            SelectWeapon(1);
    }

    public virtual void SelectWeapon(int index)
    {
        // Only the child at index is activated and every other child is deactivated; an index past
        // the last child deactivates all.
        for (int childIndex = 0; childIndex < transform.childCount; childIndex++)
        {
            if (childIndex == index)
                transform.GetChild(childIndex).gameObject.SetActiveRecursively(true);
            else
                transform.GetChild(childIndex).gameObject.SetActiveRecursively(false);
        }
    }
}
