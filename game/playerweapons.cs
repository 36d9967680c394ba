/*
 * Turns the player's input into messages for the weapons array. Update broadcasts Fire and Fire2,
 * switches weapons with keys 1 to 9 and 0, and broadcasts Reload. Key switching is skipped when
 * aimmode forbids it or the weapon's weaponlocking reports isLocked. LateUpdate sends KickbackZ
 * once per press, ceaseFiring on release and Cooldown while Fire1 is up. autoFire is static, so
 * FullAuto and SemiAuto affect every instance.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class playerweapons : MonoBehaviour {
    
    public virtual void Start () {
        // Activates the inspector's selectedWeapon at start so the others begin deselected.
        SelectWeapon(selectedWeapon);
    }
    
    public virtual void LateUpdate () {
        // Input is ignored entirely while FrameListener.GetPause() returns true.
        if (!FrameListener.GetPause()) {
            // canKickback allows one KickbackZ per press and is set back to true only on release.
            // On a press frame where it is already false, the release test runs instead.
            if (Input.GetButtonDown ("Fire1") && canKickback) {
                BroadcastMessage ("KickbackZ");
                canKickback = false;
            }
        
            else if (Input.GetButtonUp ("Fire1")) {
                BroadcastMessage ("ceaseFiring");
                canKickback = true;
            }
        
            // This also fires on the release frame, after ceaseFiring.
            if (!Input.GetButton ("Fire1")) {
                BroadcastMessage ("Cooldown");
            }
        }
    }
    
    public virtual void Update () {
        if (!FrameListener.GetPause()) {
            // Full-auto broadcasts Fire every held frame, leaving any rate limit to the receivers.
            // Semi-auto fires only on the press frame.
            if (Input.GetButton ("Fire1") && autoFire) {
                BroadcastMessage ("Fire");
            } else if (Input.GetButtonDown ("Fire1")) {
                BroadcastMessage ("Fire");
            }
            if (Input.GetButton ("Fire2") && autoFire) {
                BroadcastMessage ("Fire2");
            } else if (Input.GetButtonDown ("Fire2")) {
                BroadcastMessage ("Fire2");
            }    
            // Returning here skips the Reload check as well as the number keys.
            if (!aimmode.canSwitchWeaponAim)
                return;
            // Keys 1 to 9 give indices 0 to 8, and key 0 gives 9. The length test ignores keys
            // past the array, so with 3 weapons key 4 does nothing. The else chain takes at most
            // one key per frame.
            if (Input.GetKeyDown ("1") && weapons.Length >= 1) {
                // isLocked is read by name from the weapon's weaponlocking component through the
                // UnityScript runtime, so a locked weapon is not selected by its key.
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[0].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (0);
                    // selectedWeapon is assigned whether or not SelectWeapon went ahead.
                    selectedWeapon = 0;
                }
            } else
            if (Input.GetKeyDown ("2") && weapons.Length >= 2) {
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[1].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (1);
                    selectedWeapon = 1;
                }
            } else 
            if (Input.GetKeyDown ("3") && weapons.Length >= 3) {
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[2].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (2);
                    selectedWeapon = 2;
                }
            } else 
            if (Input.GetKeyDown ("4") && weapons.Length >= 4) {
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[3].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (3);
                    selectedWeapon = 3;
                }
            } else 
            if (Input.GetKeyDown ("5") && weapons.Length >= 5) {
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[4].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (4);
                    selectedWeapon = 4;
                }
            } else 
            if (Input.GetKeyDown ("6") && weapons.Length >= 6) {
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[5].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (5);
                    selectedWeapon = 5;
                }
            } else 
            if (Input.GetKeyDown ("7") && weapons.Length >= 7) {
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[6].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (6);
                    selectedWeapon = 6;
                }
            } else 
            if (Input.GetKeyDown ("8") && weapons.Length >= 8) {
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[7].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (7);
                    selectedWeapon = 7;
                }
            } else 
            if (Input.GetKeyDown ("9") && weapons.Length >= 9) {
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[8].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (8);
                    selectedWeapon = 8;
                }
            } else 
            if (Input.GetKeyDown ("0") && weapons.Length >= 10) {
                if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(weapons[9].gameObject.GetComponent("weaponlocking"), "isLocked"))) {
                    SelectWeapon (9);
                    selectedWeapon = 9;
                }
            }
            if (Input.GetButtonDown ("Reload")) {
                BroadcastMessage ("Reload");
            }
        }
    }
    /// <summary>
    /// Does nothing while gunscript.takingOut is set. Otherwise it sends selectWeapon to the weapon
    /// at index and deselectWeapon to every other entry, each to its children as well. An index
    /// outside the array deselects all.
    /// </summary>
    public virtual void SelectWeapon (int index) {
        if (gunscript.takingOut) {
            return;
        }
        for (int i = 0; i < weapons.Length; i++) {
            
            if (i == index)
                weapons[i].gameObject.BroadcastMessage ("selectWeapon");
            else
                weapons[i].gameObject.BroadcastMessage ("deselectWeapon");
        }
    }
    public virtual void FullAuto () {
        autoFire = true;
    }
    public virtual void SemiAuto () {
        autoFire = false;
    }
    public virtual void deactivateWeapons() {
        // Unlike SelectWeapon, this does not check takingOut.
        for (int i = 0; i < weapons.Length; i++) {
            weapons[i].gameObject.BroadcastMessage ("deselectWeapon");
        }
    }
    public virtual void setWeapon (GameObject gun, int element) {
        if (gunscript.takingOut) {
            return;
        }
        // No select or deselect message is sent, so the new gun keeps its state until the next
        // SelectWeapon. An element outside the array throws IndexOutOfRangeException.
        weapons[element] = gun;
    }
    public GameObject[] weapons;
    public static bool autoFire = false;
    private bool canKickback = true;
    public int selectedWeapon = 0;
}
