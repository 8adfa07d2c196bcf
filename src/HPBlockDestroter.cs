/*
 * Destroys its object as soon as it receives KillObject.
 */
using UnityEngine;

[System.Serializable]
public class HPBlockDestroter : MonoBehaviour {

	public virtual void KillObject () {
		Destroy(gameObject);
	}

	public virtual void Main () {
	}
	
} // HPBlockDestroter
