/*
 * Destroys its object when the result window reaches level 12 or its animation stops playing.
 */
using UnityEngine;

[System.Serializable]
public class DemoAnimeDestroyer : MonoBehaviour {

	public virtual void Update () {
		if((Com.titleLevel == 12) || (!animation.isPlaying)) {
			Destroy(gameObject);
		}
	}
	
	public virtual void Main () {
	}
	
}
