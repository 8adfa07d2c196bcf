/*
 * Turns this object every frame so its forward axis points at the assigned target transform.
 */
using System;
using UnityEngine;

[Serializable]
public class FaceTarget : MonoBehaviour
{
	public Transform target;

	public float smooth;

	public float distance;

	private float yVelocity;

	public FaceTarget()
	{
		this.smooth = 0.3f;
		this.distance = 5;
	}

	public virtual void Update()
	{
		this.transform.LookAt(this.target);
	}

}
