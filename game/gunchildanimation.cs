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
        // Secondary clip names start empty, and only TakeOutAnim checks for an empty name, so set
        // these before calling the secondary methods.
        this.secondaryReloadAnim = string.Empty;
        this.secondaryFireAnim = string.Empty;
    }
    /// <summary>
    /// Speed is clip length divided by the wanted duration, so the clip ends after reloadTime
    /// seconds: a 2 s clip with reloadTime 0.5 plays at speed 4. reloadTime is boxed, so the
    /// division is resolved at run time.
    /// </summary>
    public virtual void ReloadAnim(object reloadTime)
    {
        ((Component)(this)).animation.Stop(reloadAnim);
        ((Component)(this)).animation[reloadAnim].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", ((Component)(this)).animation[reloadAnim].clip.length, reloadTime));
        ((Component)(this)).animation.Rewind(reloadAnim);
        ((Component)(this)).animation.Play(reloadAnim);
    }
    public virtual void FireAnim()
    {
        ((Component)(this)).animation.Rewind(fireAnim);
        ((Component)(this)).animation.Play(fireAnim);
    }
    public virtual void SecondaryReloadAnim(object reloadTime)
    {
        ((Component)(this)).animation[secondaryReloadAnim].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", ((Component)(this)).animation[secondaryReloadAnim].clip.length, reloadTime));
        ((Component)(this)).animation.Rewind(secondaryReloadAnim);
        ((Component)(this)).animation.Play(secondaryReloadAnim);
    }
    public virtual void SecondaryFireAnim()
    {
        ((Component)(this)).animation.Rewind(secondaryFireAnim);
        ((Component)(this)).animation.Play(secondaryFireAnim);
    }
    public virtual void TakeOutAnim()
    {
        if (takeOutAnim == string.Empty)
        {
            return;
        }
        ((Component)(this)).animation.Stop(takeOutAnim);
        ((Component)(this)).animation.Rewind(takeOutAnim);
        ((Component)(this)).animation[takeOutAnim].speed = ((Component)(this)).animation[takeOutAnim].clip.length / 0.6000000238418579f;
        ((Component)(this)).animation.Play(takeOutAnim);
    }
    /// <summary>
    /// This uses the same stretch as ReloadAnim, so one shot's animation lasts fireRate seconds.
    /// </summary>
    public virtual void singleFireAnim(object fireRate)
    {
        ((Component)(this)).animation.Stop(fireAnim);
        ((Component)(this)).animation[fireAnim].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", ((Component)(this)).animation[fireAnim].clip.length, fireRate));
        ((Component)(this)).animation.Rewind(fireAnim);
        ((Component)(this)).animation.Play(fireAnim);
    }
    public virtual void singleSecFireAnim(object fireRate)
    {
        ((Component)(this)).animation.Stop(secondaryFireAnim);
        ((Component)(this)).animation[secondaryFireAnim].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", ((Component)(this)).animation[secondaryFireAnim].clip.length, fireRate));
        ((Component)(this)).animation.Rewind(secondaryFireAnim);
        ((Component)(this)).animation.Play(secondaryFireAnim);
    }
    public virtual void ReloadIn(object reloadTime)
    {
        ((Component)(this)).animation[reloadIn].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", ((Component)(this)).animation[reloadIn].clip.length, reloadTime));
        ((Component)(this)).animation.Rewind(reloadIn);
        ((Component)(this)).animation.Play(reloadIn);
        ((Component)(this)).SendMessageUpwards("PlayReloadInSound");
    }
    public virtual void ReloadOut(object reloadTime)
    {
        ((Component)(this)).animation[reloadOut].speed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator(@"op_Division", ((Component)(this)).animation[reloadOut].clip.length, reloadTime));
        ((Component)(this)).animation.Rewind(reloadOut);
        ((Component)(this)).animation.Play(reloadOut);
        ((Component)(this)).SendMessageUpwards("PlayReloadEndSound");
    }
    public virtual void Main()
    {
    }
}
