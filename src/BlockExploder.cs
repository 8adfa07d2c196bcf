/*
 * ExplodeBlock sends Explode to this object, then sends KillObject to it and its parents.
 */
using UnityEngine;

[System.Serializable]
public class BlockExploder : MonoBehaviour {
	
	public virtual void ExplodeBlock () {
		SendMessage("Explode");
		SendMessageUpwards("KillObject");
		return;
	}

	public virtual void Main () {
	}
	
} // BlockExploder
