/*
 * When Disable is called, it deactivates the whole game object this component sits on.
 */
using UnityEngine;

[System.Serializable]
public class DisableSelf : MonoBehaviour {

	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void Disable () {
		gameObject.SetActive(false);
	}
	
	public virtual void Main () {
	}
	
}
