/*
 * Static pause state shared by all instances: a plain pause that frees or locks the cursor, a
 * supra pause layered on it, and an auto-dest flag starting true.
 */
using System;
using UnityEngine;

[Serializable]
public partial class FrameListener : MonoBehaviour {
		private static bool paused;
		private static bool supraPaused;
		private static bool autoDest;

		public FrameListener() // constructor
		{ }

		static FrameListener()
		{
			autoDest = true;
		}

		public virtual void Update()
		{  
			
		}
		
		public static void SetSupraPause(bool pausing)
		{
			// Runs only when both flags agree; after a plain SetPause(true), supraPaused is false,
			// so both branches skip.
			if(!paused && !supraPaused){
				SetPause(pausing); 
				supraPaused = pausing;
			}
			if(paused && supraPaused){
				SetPause(pausing);
				supraPaused = pausing;
			}
		}
			
		public static void SetPause(bool pausing)
		{
				Screen.lockCursor = !pausing;
				paused = pausing;
		}
		
		public static bool GetPause()
		{
				return paused;
		}
		
		public static bool GetSupraPause()
		{
				return supraPaused;
		}
		
		public static void setAutoDest(bool setAuto){
			autoDest = setAuto;
		}
		public static bool GetAutoDest(){
			return autoDest;
		}
		public virtual void Main()
		{
			
		}
	
}
