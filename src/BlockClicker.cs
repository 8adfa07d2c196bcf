/*
 * A block's own state machine. When an answer goes wrong (Com.exactitude false), the block
 * switches to the alert texture and drops its cursor. It then waits for the shared Com.disposal
 * lock and turns on the pod movement. Once it passes z -3.65 it costs hit points and removes
 * itself. During the answer phase, a click on it is counted and checked against the block's
 * number.
 */
using UnityEngine;

[System.Serializable]
public class BlockClicker : MonoBehaviour {

	public GameObject target;
	public GameObject explotion;
	public Behaviour podMove;
	public Texture alertTexture;
	public int progress;
	public float[] damageRatio;
	public float[] restoration;
	public int[] point;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {

		if( progress == 0 && !Com.exactitude ) {
			renderer.material.mainTexture = alertTexture;

			SendMessage("KillCursor");

			progress = 1;
		}
		
		// Com.disposal acts as a lock, so only one block starts its pod at a time; the others stay
		// at progress 1 until it is released.
		if( progress == 1 && !Com.disposal ) {
			Com.disposal = true;
			podMove.enabled = true;
			
			progress = 2;
		}
		
		if( progress == 2 ){
			if(!(transform.position.z >= (-3.65f))) {
				progress = 3;
			}
		}
		
		if( progress == 3 ) {
			
			Com.damaged = true;
			
			SendMessageUpwards("GetBlockNumber");
			// GetBlockNumber writes this block's number into Com.blockNumber, which indexes the
			// arrays; for example, block 3 loses 1.2 × damageRatio[2] hit points.
			Com.hitPoint = Com.hitPoint - ( 1.2f * damageRatio[( Com.blockNumber - 1 )] );

			Com.disposal = false;

			SendMessageUpwards("KillObject");
		}
	}
	
	
	public virtual void OnMouseDown () {
		if( !(Com.pause) && ( Com.progress == 3 ) && ( Com.exactitude ) ) {
			Com.answer = Com.answer + 1;
			Debug.Log(Com.answer);
			
			SendMessageUpwards("GetBlockNumber");
			
			// Com.answer was just incremented, so the n-th click is correct only on block n;
			// blocks must be clicked in number order.
			if(Com.blockNumber == Com.answer) {
				Com.progress = 4;
				
				SendMessageUpwards("GetBlockNumber");
				Com.score = Com.score + point[( Com.blockNumber - 1 )];
				// After the restoration is added, hit points are kept between 0 and 15.
				Com.hitPoint = Mathf.Clamp(( Com.hitPoint + restoration[( Com.blockNumber - 1 )] ), 0, 15 );
				explotion.SetActive(true);
			} else {
				Debug.Log("Miss!!");
				Com.progress = 5;
				Com.exactitude = false;
			}
		}
	}
	
	
	public virtual void Main () {
	}
	
} // BlockClicker
