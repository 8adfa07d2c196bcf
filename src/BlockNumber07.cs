/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 7.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber07 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 7;
	}
	
	public virtual void Main () {
	}
	
}
