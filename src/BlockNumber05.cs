/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 5.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber05 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 5;
	}
	
	public virtual void Main () {
	}
	
}
