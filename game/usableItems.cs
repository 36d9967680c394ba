/*
 * Casts a ray forward from this object every frame against layer 10 only. A hit sends DisplayText
 * up the hit object's hierarchy and enables a centered crosshair, and releasing E sends Activate
 * to whatever the ray hits.
 */
using UnityEngine;

[System.Serializable]
public class usableItems : MonoBehaviour
{
	public int itemRange = 10;
	private Texture textu;
	private GUIStyle lineStyle;

	public Texture2D crosshairTexture;
	private bool itemTargeted;

	public void Start()
	{
	 	lineStyle = new GUIStyle();
	}

	public void Update()
	{
		itemTargeted = false;

		RaycastHit hit;
		int layerMask = 1 << 10;

		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		
		if (Physics.Raycast(transform.position, fwd, out hit, itemRange, layerMask))
		{
			itemTargeted = true;

			// Sent every frame while the ray stays on the object, so receivers such as
			// usableItemsDesc keep their short display window open.
			hit.collider.SendMessageUpwards("DisplayText", SendMessageOptions.DontRequireReceiver);
		}
		
		if (Input.GetKeyUp("e"))
		{
			if (Physics.Raycast(transform.position,fwd,out hit, itemRange,layerMask))
				hit.collider.SendMessageUpwards("Activate", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void OnGUI () 
	{
		if (itemTargeted && FrameListener.GetPause() == false)
		{
			// A 60 by 60 box is offset by half its size so it sits centered on screen.
			GUI.Box (new Rect (Screen.width / 2 - 60 * 0.5f,Screen.height / 2 - 60 * 0.5f,60,60), crosshairTexture, lineStyle);
		}	
	}
}
