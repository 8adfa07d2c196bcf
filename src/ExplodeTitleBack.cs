/*
 * On its first Update, sends Explode to this object and then destroys it.
 */
using UnityEngine;

[System.Serializable]
public class ExplodeTitleBack : MonoBehaviour {

	public virtual void Start () {
	}
	
	public virtual void Update () {
		SendMessage("Explode");
		Destroy(gameObject);
	}
	
	public virtual void Main () {
	}
	
} // ExplodeTitleBack
