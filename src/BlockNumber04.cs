/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 4.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber04 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 4;
	}
	
	public virtual void Main () {
	}
	
}
