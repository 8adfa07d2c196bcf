/*
 * On KillObject, shows tRH and destroys hpBlock three seconds later.
 */
using UnityEngine;

[System.Serializable]
public class InfoReHP : MonoBehaviour {

	public GameObject tRH;
	public GameObject hpBlock;

	public virtual void KillObject () {
		tRH.SetActive(true);
		Destroy(hpBlock,3);
	}

	public virtual void Main () {
	}
	
} // InfoReHP
