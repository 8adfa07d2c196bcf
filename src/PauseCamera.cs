/*
 * While Com.pause is set, disables camFX, shows the pause text and pauses this audio source and
 * all audio, every frame. After unpausing, progress 1 makes the restore run once, which re-enables
 * camFX, hides the text and calls Play on the audio source.
 */
using UnityEngine;

[System.Serializable]
public class PauseCamera : MonoBehaviour {

	public GameObject textPause;
	public Behaviour camFX;
	public bool camFXOldEn;
	public int progress;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		
		if( Com.pause ) {
			camFX.enabled = false;
			textPause.SetActive(true);
			
			audio.Pause();
			AudioListener.pause = true;

			progress = 1;
		}
		
		if( !Com.pause && ( progress == 1 ) ) {
			camFX.enabled = true;
			textPause.SetActive(false);

			AudioListener.pause = false;
			audio.Play();
			
			progress = 0;
		}
	}
	
	public virtual void Main () {
	}
	
} // PauseCamera
