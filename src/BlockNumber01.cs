/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 1.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber01 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 1;
	}
	
	public virtual void Main () {
	}
	
}
