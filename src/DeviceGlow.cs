/*
 * Chooses the device texture from Com.progress. During progress 0 or 2, or after a knockout, it
 * shows deviceGlow1. Otherwise deviceGlow2 appears after an 0.8-second delay.
 */
using UnityEngine;

[System.Serializable]
public class DeviceGlow : MonoBehaviour {

	public Texture deviceGlow1;
	public Texture deviceGlow2;
	private float extraTime;
	private int textureID;

	public virtual void Update () {
		
		if( ( Com.progress == 0 ) || ( Com.progress == 2 ) || Com.knockOut ) {
			// Reloading the delay on every idle frame means each switch to glow 2 waits a full 0.8
			// seconds after the last idle frame.
			extraTime = 0.8f;
			if( textureID == 1 ) {
				SetDeviceGlow1();
			}
		} else {
			if( textureID == 0 ) {
				extraTime = extraTime - Time.deltaTime;
				if( !(extraTime >= 0) ) {
					SetDeviceGlow2();
				}
			}
		}
	}
	
	public virtual void SetDeviceGlow1 () {
		renderer.material.mainTexture = deviceGlow1;
		textureID = 0;
	}
	
	public virtual void SetDeviceGlow2 () {
		renderer.material.mainTexture = deviceGlow2;
		textureID = 1;
	}
	
	public virtual void Main () {
	}
	
} // DeviceGlow
