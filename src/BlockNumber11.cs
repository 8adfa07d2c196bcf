/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 11.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber11 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 11;
	}
	
	public virtual void Main () {
	}
	
}
