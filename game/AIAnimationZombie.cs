/*
 * Configures a zombie's child model through its legacy Animation component. Every clip loops
 * except the attack clip numbered by attackAnim, which plays once. Start leaves the model
 * crossfading into idle1. SetSpeed picks run1 or idle1, and GetAttackAnim gives the attack number
 * to AIZombie.
 */
using System;
using UnityEngine;

[Serializable]
public class AIAnimationZombie : MonoBehaviour {

    public virtual void Start () {
        childModel.animation.wrapMode = WrapMode.Loop;
        childModel.animation["attack" + attackAnim].wrapMode = WrapMode.Once;
        // Idle and run clips sit on layer -1, below the attack clip's default layer 0, so an
        // attack takes precedence over them.
        childModel.animation["idle1"].layer = -1;
        childModel.animation["idle2"].layer = -1;
        childModel.animation["idle3"].layer = -1;
        childModel.animation["run1"].layer = -1;
        childModel.animation["run2"].layer = -1;
        childModel.animation.Stop();
        childModel.animation.CrossFade("idle1");

    }

    public virtual void SetSpeed (float speed) {
        // The test is strictly greater, so a speed equal to minimumRunSpeed still idles.
        if (speed > minimumRunSpeed) {
            childModel.animation.CrossFade("run1");
		} else { 
            childModel.animation.CrossFade("idle1");
       }
    }
    
    public virtual int GetAttackAnim () {
        return attackAnim;
    }
    
    

    
	public float minimumRunSpeed = 1.0f;
	public GameObject childModel;
	public int runAnim = 1;
	public int iddleAnim = 1;
	public int attackAnim = 1;
        private object randNumber;

    
}
