/*
 * Eases this object toward the target's position each frame, damping each axis separately with
 * Mathf.SmoothDamp over smoothTime seconds. It also prints a message on every frame in which the y
 * velocity's magnitude is below 0.001, including while at rest.
 */
using System;
using UnityEngine;

[Serializable]
public class TargetCounter1 : MonoBehaviour
{
	public Transform target;

	public float smoothTime;

	private float xVelocity;

	private float yVelocity;

	private float zVelocity;

	public TargetCounter1()
	{
		this.smoothTime = 0.3f;
	}
	
	public virtual void Update()
	{
		float newPositionX = Mathf.SmoothDamp(this.transform.position.x, this.target.position.x, ref this.xVelocity, this.smoothTime);
		float newPositionY = Mathf.SmoothDamp(this.transform.position.y, this.target.position.y, ref this.yVelocity, this.smoothTime);
		float newPositionZ = Mathf.SmoothDamp(this.transform.position.z, this.target.position.z, ref this.zVelocity, this.smoothTime);
		this.transform.position = new Vector3(newPositionX, newPositionY, newPositionZ);
		if (!(Mathf.Abs(this.yVelocity) >= 0.001f))
		{
			print("OK!!");
		}
	}

}
