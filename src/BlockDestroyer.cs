/*
 * On KillObject, lowers the shared block count Com.remains by one and destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class BlockDestroyer : MonoBehaviour {

	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void KillObject () {
		Com.remains = Com.remains - 1;
		Destroy(gameObject);
	}
	
	public virtual void Main () {
	}
	
}
