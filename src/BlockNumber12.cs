/*
 * Answers a GetBlockNumber message by setting Com.blockNumber to 12.
 */
using UnityEngine;

[System.Serializable]
public class BlockNumber12 : MonoBehaviour {

	public virtual void GetBlockNumber () {
		Com.blockNumber = 12;
	}
	
	public virtual void Main () {
	}
	
}
