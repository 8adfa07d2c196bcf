/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 9.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber09 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 9;
	}
	
	public virtual void Main () {
	}
	
}
