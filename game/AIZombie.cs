/*
 * Drives a zombie that chases and attacks the target transform, which defaults to the first object
 * tagged Player. Each Update asks CanSeeTarget. While it sees the target, it runs toward it until
 * within dontComeCloserRange, then turns in place and starts Shoot once per attack-clip length.
 * After losing sight, it heads for the last seen position for a five-second search, then idles.
 * Clip names come from the AIAnimationZombie on the same object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class AIZombie : MonoBehaviour {

    public virtual void Start () {
        if (target == null && GameObject.FindWithTag ("Player")) {
            target = GameObject.FindWithTag ("Player").transform;
        }
        layerMask = ~layerMask;
    }
    
    public virtual void Update () {
	    if (CanSeeTarget()) {
			// Each frame with sight resets the five-second window, so the countdown below only
			// runs once sight is lost.
			searchTimeout = 5;
			attacking = true;
			lastVisiblePlayerPosition = target.position;
            float distance = Vector3.Distance(transform.position, target.position);
            if (distance > dontComeCloserRange) {
                MoveTowards(lastVisiblePlayerPosition);
                childModel.animation.CrossFade("run1",0.01f);
            }
            else {
                RotateTowards(lastVisiblePlayerPosition);
                // lastShot counts down only while in close range. At zero it is reloaded with the
                // attack clip length, so Shoot starts at most once per clip. Its initial -10 lets
                // the first attack begin at once.
                if (lastShot <= 0.0f) {
                    lastShot = childModel.animation["attack" + GetComponent<AIAnimationZombie>().GetAttackAnim()].length;
                    StartCoroutine(Shoot());
                }
                lastShot -= Time.deltaTime;
            }
        }
		else if (attacking) {
			// searchTimeout falls by deltaTime after this check, so the chase toward the last seen
			// spot lasts about five seconds before attacking is cleared.
			if (searchTimeout <= 0) {
                attacking = false;
                childModel.animation.CrossFade("idle1");
            }
			else {
				SearchPlayer(lastVisiblePlayerPosition);
                childModel.animation.CrossFade("run1",0.01f);
			}
			searchTimeout -= Time.deltaTime;
		}
    }
    
    public virtual bool CanSeeTarget () {
        // Without a target or past attackRange, this returns before the linecast, so founded keeps
        // its last value.
        if (target == null || Vector3.Distance(transform.position, target.position) > attackRange) {
            return false;
        }
        RaycastHit hit = new RaycastHit();
        // Any hit marks a sighting and plays foundSound once. The method returns true only if the
        // first collider hit is the target itself, so a wall in between gives false.
        if (Physics.Linecast(transform.position, target.position, out hit, layerMask)) {
            if (!founded) {
                founded = true;
                if (foundSound) {
                    AudioSource.PlayClipAtPoint(foundSound, transform.position);
                }
            }
            return hit.transform == target;
        }
        founded = false;
        return false;
    }
    
    /// <summary>
    /// The attack sound and the Fire broadcast wait for the whole attack clip, so they land as the
    /// animation ends. The broadcast passes target to this object and its children.
    /// </summary>
    public virtual IEnumerator Shoot () {
        childModel.animation.Stop();
        childModel.animation.CrossFade("attack" + GetComponent<AIAnimationZombie>().GetAttackAnim(), 0.01f);
        yield return new WaitForSeconds(childModel.animation["attack" + GetComponent<AIAnimationZombie>().GetAttackAnim()].length);
        if (attackSound) {
            AudioSource.PlayClipAtPoint(attackSound, transform.position);
        }
        BroadcastMessage("Fire",target);
    }

    public virtual void SearchPlayer (Vector3 position) {
        MoveTowards(position);
        if (CanSeeTarget()) {
        }
    }
    
    public virtual void RotateTowards (Vector3 position) {
        Vector3 directionToTarget = position - transform.position;
        directionToTarget.y = 0;
        if (directionToTarget.magnitude >= 0.1f) {
            // Slerp by rotationSpeed * deltaTime eases the turn: at 5 and 0.02 s a frame, it
            // covers 10% of the remaining angle. The next line drops pitch and roll.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(directionToTarget), rotationSpeed * Time.deltaTime);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        }
    }
    
    public virtual void MoveTowards (Vector3 position) {
        if (!FrameListener.GetPause()) {
            Vector3 directionToPlayer = position - transform.position;
            directionToPlayer.y = 0;
            if (directionToPlayer.magnitude >= 0.5f) {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(directionToPlayer), rotationSpeed * Time.deltaTime);
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                // Speed scales with how well the zombie faces the goal. Facing away clamps to 0,
                // so it turns before advancing, and 60 degrees off gives half speed.
                float curSpeed = Vector3.Dot(forward, directionToPlayer.normalized);
                curSpeed = Mathf.Clamp01(curSpeed);
                Vector3 move = forward * speed * curSpeed;
                // SimpleMove takes a velocity in units per second and applies gravity, so no
                // deltaTime is used here.
                GetComponent<CharacterController>().SimpleMove(move);
            }
        }
    }
    
    public virtual AudioSource PlayAudioClip (AudioClip clip, Vector3 position, float volume) {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = ((AudioSource)(go.AddComponent(typeof(AudioSource))));
        source.clip = clip;
        source.volume = volume;
        source.Play();
        Destroy(go, clip.length);
        return source;
    }
    
    public float speed = 3.0f;
    public float rotationSpeed = 5.0f;
    public float shootRange = 15.0f;
    public float attackRange = 30.0f;
    public float shootAngle = 4.0f;
    public Transform target;
    public GameObject childModel;
    public float dontComeCloserRange = 5.0f;
    private bool founded;
    private bool attacking;
    private float searchTimeout;
    private float lastShot = -10.0f;
    public AudioClip attackSound;
    public AudioClip runSound;
    public AudioClip foundSound;
    public float delayShootTime = 1.5f;
    /// <summary>
    /// It is read only after a sighting has set it.
    /// </summary>
    private Vector3 lastVisiblePlayerPosition;
    /// <summary>
    /// At first this holds only layer 18. Start inverts it, so linecasts skip layer 18 and hit
    /// every other layer.
    /// </summary>
    private int layerMask = 1 << 18;
}
