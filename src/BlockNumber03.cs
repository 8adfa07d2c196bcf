/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 3.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber03 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 3;
	}
	
	public virtual void Main () {
	}
	
}
