/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 10.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber10 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 10;
	}
	
	public virtual void Main () {
	}
	
}
