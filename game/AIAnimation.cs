/*
 * Plays idle or run on a legacy Animation component depending on the speed passed to SetSpeed.
 */
using UnityEngine;

[System.Serializable]
public class AIAnimation : MonoBehaviour
{
    public float minimumRunSpeed;

    public AIAnimation()
    {
        minimumRunSpeed = 1f;
    }

    public virtual void Start()
    {
        animation.wrapMode = WrapMode.Loop;
        animation["shoot"].wrapMode = WrapMode.Once;
        // Layer -1 puts the looping motion clips below the default layer, so the once-only shoot
        // clip blends over them.
        animation["idle"].layer = -1;
        animation["walk"].layer = -1;
        animation["run"].layer = -1;
        animation.Stop();
        animation.CrossFade("idle");
    }

    public virtual void SetSpeed(float speed)
    {
        if (speed > minimumRunSpeed)
            animation.CrossFade("run");
        else
            animation.CrossFade("idle");
    }
}
