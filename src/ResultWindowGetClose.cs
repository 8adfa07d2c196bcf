/*
 * A click sets Com.titleLevel to 3, which makes the result window play its open animation.
 */
using UnityEngine;

[System.Serializable]
public class ResultWindowGetClose : MonoBehaviour {

	public virtual void OnMouseDown () {
		Com.titleLevel = 3;
		return;
	}
	
	public virtual void Main () {
	}
	
} // ResultWindowGetClose
