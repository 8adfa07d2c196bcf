/*
 * While a block holds Com.disposal, eases this object toward target on each axis with SmoothDamp
 * over smoothTime. Otherwise the object stays still.
 */
using UnityEngine;

[System.Serializable]
public class MovePodTarget : MonoBehaviour {

	public Transform target;
	public float smoothTime = 0.3f;
	public float smoothTimeB = 0.3f;
	private float xVelocity;
	private float yVelocity;
	private float zVelocity;
	private float newPositionX;
	private float newPositionY;
	private float newPositionZ;
	private int progress;

	public virtual void Update () {
		
		if( Com.disposal ) {
			// Each axis keeps its own velocity field. Nothing here resets these fields, so they
			// carry over from one disposal to the next.
			newPositionX = Mathf.SmoothDamp(transform.position.x, target.position.x, ref xVelocity, smoothTime);
			newPositionY = Mathf.SmoothDamp(transform.position.y, target.position.y, ref yVelocity, smoothTime);
			newPositionZ = Mathf.SmoothDamp(transform.position.z, target.position.z, ref zVelocity, smoothTime);
			transform.position = new Vector3(newPositionX, newPositionY, newPositionZ);
		}
	}
	
	public virtual void Main () {
	}
	
} // MovePodTarget
