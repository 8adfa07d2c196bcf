/*
 * Handles hover and click on the result window's close button while Com.titleLevel is 10.
 * Com.titleCursor cycles as follows: 106 is idle, 107 means the pointer just entered, 108 means
 * hovering, and 109 means hover was seen again this frame. A click sets level 11, which starts the
 * closing animation.
 */
using UnityEngine;

[System.Serializable]
public class CloseButton : MonoBehaviour {

	public virtual void Update () {
		if (Com.titleCursor == 107) {
			Com.titleCursor = 108;
			ButtonOnEffect();
			return;
		}
		if (Com.titleCursor == 109) {
			Com.titleCursor = 108;
			return;
		}
		// If no OnMouseOver turned 108 into 109 since the last frame, the pointer has left, so the
		// exit effect plays and the cursor goes back to 106.
		if (Com.titleCursor == 108) {
			Com.titleCursor = 106;
			ButtonOffEffect();
		}
	}
	
	public virtual void ButtonOnEffect () {
		animation.CrossFadeQueued("TMBMouseEnter", 0.1f, QueueMode.PlayNow);
	}
	
	public virtual void ButtonOffEffect () {
		animation.CrossFadeQueued("TMBMouseExit", 0.1f, QueueMode.PlayNow);
	}
	
	public virtual void OnMouseDown () {
		if (Com.titleLevel == 10) {
			Com.titleLevel = 11;
		}
	}
	
	public virtual void OnMouseOver () {
		if (Com.titleLevel == 10) {
			if (Com.titleCursor == 106) {
				Com.titleCursor = 107;
			}
			if (Com.titleCursor == 108) {
				Com.titleCursor = 109;
			}
		}
	}

	public virtual void Main () {
	}
	
} // CloseButton
