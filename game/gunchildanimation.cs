/*
 * Plays weapon animation clips on this GameObject's Animation component, looking up each clip by
 * the name held in a public string field. Most methods set a clip's speed so its full length fits
 * a given time, then rewind it and play it from the start. The reload-in and reload-out steps also
 * send a message up the hierarchy so a parent can play the matching sound.
 */
using System;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class gunchildanimation : MonoBehaviour
{
    public string reloadAnim;
    public string fireAnim;
    public string takeOutAnim;
    public string reloadIn;
    public string reloadOut;
    public string secondaryReloadAnim;
    public string secondaryFireAnim;
    public gunchildanimation()
    {
        this.reloadAnim = "Reload";
        this.fireAnim = "Fire";
        this.takeOutAnim = "TakeOut";
        this.reloadIn = "ReloadIn";
        this.reloadOut = "ReloadOut";
        // Secondary clip names start empty, so they must be set before the secondary methods are
        // called.
        this.secondaryReloadAnim = string.Empty;
        this.secondaryFireAnim = string.Empty;
    }
    public virtual void ReloadAnim(object reloadTime)
    {
        animation.Stop(reloadAnim);
        // The time arrives as an untyped object, so the division is resolved at runtime; a 2 s
        // clip with reloadTime 0.5 gets speed 4 and finishes in 0.5 s.
        animation[reloadAnim].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", animation[reloadAnim].clip.length, reloadTime));
        animation.Rewind(reloadAnim);
        animation.Play(reloadAnim);
    }
    public virtual void FireAnim()
    {
        animation.Rewind(fireAnim);
        animation.Play(fireAnim);
    }
    public virtual void SecondaryReloadAnim(object reloadTime)
    {
        animation[secondaryReloadAnim].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", animation[secondaryReloadAnim].clip.length, reloadTime));
        animation.Rewind(secondaryReloadAnim);
        animation.Play(secondaryReloadAnim);
    }
    public virtual void SecondaryFireAnim()
    {
        animation.Rewind(secondaryFireAnim);
        animation.Play(secondaryFireAnim);
    }
    public virtual void TakeOutAnim()
    {
        // An empty name skips the take-out step.
        if (takeOutAnim == string.Empty)
        {
            return;
        }
        animation.Stop(takeOutAnim);
        animation.Rewind(takeOutAnim);
        // Fixed 0.6 s duration: a 1.2 s clip plays at speed 2.
        animation[takeOutAnim].speed = animation[takeOutAnim].clip.length / 0.6f;
        animation.Play(takeOutAnim);
    }
    public virtual void singleFireAnim(object fireRate)
    {
        animation.Stop(fireAnim);
        // Scaling by fireRate makes the clip span one firing interval.
        animation[fireAnim].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", animation[fireAnim].clip.length, fireRate));
        animation.Rewind(fireAnim);
        animation.Play(fireAnim);
    }
    public virtual void singleSecFireAnim(object fireRate)
    {
        animation.Stop(secondaryFireAnim);
        animation[secondaryFireAnim].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", animation[secondaryFireAnim].clip.length, fireRate));
        animation.Rewind(secondaryFireAnim);
        animation.Play(secondaryFireAnim);
    }
    public virtual void ReloadIn(object reloadTime)
    {
        animation[reloadIn].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", animation[reloadIn].clip.length, reloadTime));
        animation.Rewind(reloadIn);
        animation.Play(reloadIn);
        // SendMessageUpwards calls PlayReloadInSound on this object and its ancestors.
        SendMessageUpwards("PlayReloadInSound");
    }
    public virtual void ReloadOut(object reloadTime)
    {
        animation[reloadOut].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", animation[reloadOut].clip.length, reloadTime));
        animation.Rewind(reloadOut);
        animation.Play(reloadOut);
        SendMessageUpwards("PlayReloadEndSound");
    }
    public virtual void Main()
    {
    }
}
