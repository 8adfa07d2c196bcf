/*
 * Drives the result window from the shared Com.titleLevel. Level 3 plays the open animation and
 * sound and moves to 9, and level 11 plays the close animation and sound and moves to 12.
 * EnableResutWindow spawns the demo animation and sets level 10, and DisbleResutWindow resets to
 * level 0 and hides the screen.
 */
using UnityEngine;

[System.Serializable]
public class AnimateResultWindow : MonoBehaviour {

	public GameObject resultScreen;
	public GameObject closeButton;
	public GameObject demoAnime;
	public AudioClip openSF;
	public AudioClip closeSF;
	
	public virtual void Update () {
		if(Com.titleLevel == 3) {
			animation.Play("OpenResultWindow");
			audio.PlayOneShot(openSF);
			// Moving off level 3 at once stops the open animation and sound from restarting every
			// frame.
			Com.titleLevel = 9;
		}
		
		if(Com.titleLevel == 11) {
			animation.Play("CloseResultWindow");
			audio.PlayOneShot(closeSF);
			Com.titleLevel = 12;
		}
	}

	public virtual void EnableResutWindow () {
		Instantiate(demoAnime);
		Com.titleLevel = 10;
		Com.titleCursor = 106;
		return;
	}

	public virtual void DisbleResutWindow () {
		Com.titleLevel = 0;
		Com.titleCursor = 103;
		resultScreen.SetActive(false);
		return;
	}
	
	public virtual void Main () {
	}
	
	public AnimateResultWindow () {
	}
	
} // AnimateResultWindow
