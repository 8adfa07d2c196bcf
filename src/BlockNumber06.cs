/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 6.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber06 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 6;
	}
	
	public virtual void Main () {
	}
	
}
