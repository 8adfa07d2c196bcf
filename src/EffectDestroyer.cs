/*
 * Removes its effect object four seconds after Start runs.
 */
using UnityEngine;

[System.Serializable]
public class EffectDestroyer : MonoBehaviour {

	public virtual void Start () {
		Destroy(gameObject, 4);
	}
	
	public virtual void Main () {
	}
	
}
