/*
 * ExplodeBlock sends Explode and KillObject to this object, lowers the block count by one, and
 * destroys both this object and block03.
 */
using UnityEngine;

[System.Serializable]
public class ExplodeBlockHP : MonoBehaviour {

	public GameObject block03;
	
	public virtual void ExplodeBlock () {
		SendMessage("Explode");
		SendMessage("KillObject");
		Com.remains = Com.remains - 1;
		Destroy(block03);
		Destroy(gameObject);
	}

	public virtual void Main () {
	}
	
} // ExplodeBlockHP
