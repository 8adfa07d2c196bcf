/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 8.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber08 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 8;
	}
	
	public virtual void Main () {
	}
	
}
