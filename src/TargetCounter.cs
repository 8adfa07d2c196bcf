/*
 * Eases this object toward the target's position each frame, damping x, y and z separately with
 * Mathf.SmoothDamp over smoothTime seconds. Each axis keeps its own velocity field, which
 * SmoothDamp reads and updates from frame to frame.
 */
using System;
using UnityEngine;

[Serializable]
public class TargetCounter : MonoBehaviour
{
	public Transform target;

	public float smoothTime;

	private float xVelocity;

	private float yVelocity;

	private float zVelocity;

	public TargetCounter()
	{
		this.smoothTime = 0.3f;
	}
	
	public virtual void Update()
	{
		float newPositionX = Mathf.SmoothDamp(this.transform.position.x, this.target.position.x, ref this.xVelocity, this.smoothTime);
		float newPositionY = Mathf.SmoothDamp(this.transform.position.y, this.target.position.y, ref this.yVelocity, this.smoothTime);
		float newPositionZ = Mathf.SmoothDamp(this.transform.position.z, this.target.position.z, ref this.zVelocity, this.smoothTime);
		this.transform.position = new Vector3(newPositionX, newPositionY, newPositionZ);
	}

}
