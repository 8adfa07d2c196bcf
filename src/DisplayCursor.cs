/*
 * Shows the cursor object while the pointer is over this collider and the game is not paused.
 * KillCursor destroys the cursor and uses progress 1 to stop further toggling.
 */
using UnityEngine;

[System.Serializable]
public class DisplayCursor : MonoBehaviour {

	public GameObject cursor;
	public bool curSwt;
	public int progress;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		
		if( ( progress == 0 ) && !Com.pause ) {
			cursor.SetActive(curSwt);
		}
	}
	
	public virtual void OnMouseEnter () {
		curSwt = true;
	}
	
	public virtual void OnMouseExit () {
		curSwt = false;
	}
	
	public virtual void KillCursor () {
		progress = 1;
		Destroy(cursor);
	}
	
	public virtual void Main () {
	}
	
}
