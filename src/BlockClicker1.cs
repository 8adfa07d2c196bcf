/*
 * A block that flies at the camera after a wrong answer. Once no other block holds Com.disposal,
 * it drops its cursor and takes the lock. It then moves toward the main camera each frame until z
 * falls below -3.65, costs hit points and removes itself. A wrong click on it shows the alert
 * texture and ends the round's correctness.
 */
using UnityEngine;

[System.Serializable]
public class BlockClicker1 : MonoBehaviour {
	
	public GameObject target;
	public GameObject explotion;
	public Texture alertTexture;
	public int progress;
	public float[] damageRatio;
	public float[] restoration;
	public int[] point;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {

		if( progress == 0 && !Com.exactitude && !Com.disposal ) {
			SendMessage("KillCursor");
			Com.disposal = true;
			progress = 1;
		}
		
		if( progress == 1 ) {
			
			target = GameObject.FindWithTag("MainCamera");
			// Turning to face the camera first makes transform.forward carry the block straight at
			// it, at 11.5 units per second.
			transform.LookAt(target.transform);
			transform.position = transform.position + transform.forward * (Time.deltaTime * 11.5f);
			
			if(!(transform.position.z >= (-3.65f))) {
				progress = 2;
			}
		}
		
		if( progress == 2 ) {
			
			Com.damaged = true;
			
			SendMessageUpwards("GetBlockNumber");
			// Damage is indexed by the number that GetBlockNumber just wrote; block 2 costs 1.2 ×
			// damageRatio[1].
			Com.hitPoint = Com.hitPoint - ( 1.2f * damageRatio[( Com.blockNumber - 1 )] );
			// Releasing the lock lets the next waiting block start its flight.
			Com.disposal = false;
			SendMessageUpwards("KillObject");
		}
	}
	
	public virtual void OnMouseDown () {
		if( !Com.pause && ( Com.progress == 3 ) && ( Com.exactitude ) ) {
			Com.answer = Com.answer + 1;
			Debug.Log(Com.answer);
			
			SendMessageUpwards("GetBlockNumber");
			
			// A click is correct only when the running click count equals this block's number, so
			// blocks must be clicked in order 1, 2, 3.
			if(Com.blockNumber == Com.answer) {
				Com.progress = 4;
				
				SendMessageUpwards("GetBlockNumber");
				Com.score = Com.score + point[( Com.blockNumber - 1 )];
				Com.hitPoint = Mathf.Clamp(( Com.hitPoint + restoration[( Com.blockNumber - 1 )] ), 0, 15 );
				explotion.SetActive(true);
			} else {
				Debug.Log("Miss!!");
				renderer.material.mainTexture = alertTexture;
				Com.progress = 5;
				Com.exactitude = false;
			}
		}
	}
	
	public virtual void Main () {
	}
	
} // BlockClicker1
