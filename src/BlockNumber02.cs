/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 2.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber02 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 2;
	}
	
	public virtual void Main () {
	}
	
}
