/*
 * Shows frame time and frame rate in a hidden GUIText, refreshed about once per updateInterval
 * seconds of real time. Update counts frames. When the interval passes, it creates the text object
 * on first use, divides the frame count by the elapsed seconds and resets the count. OnDisable
 * destroys the text object.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[Serializable]
public class XftFpsDisplay : MonoBehaviour
{
	private GUIText gui;

	private float updateInterval;

	private double lastInterval;

	private int frames;

	public XftFpsDisplay()
	{
		this.updateInterval = 1;
	}

	public virtual void Start()
	{
		this.lastInterval = Time.realtimeSinceStartup;
		this.frames = 0;
	}

	public virtual void OnDisable()
	{
		if (this.gui)
		{
			UnityEngine.Object.DestroyImmediate(this.gui.gameObject);
		}
	}

	public virtual void Update()
	{
		this.frames++;
		float timeNow = Time.realtimeSinceStartup;
		if (!(timeNow <= this.lastInterval + this.updateInterval))
		{
			if (!this.gui)
			{
				GameObject gameObject = new GameObject("FPS Display", new Type[]
				{
					typeof(GUIText)
				});
				// HideAndDontSave keeps the object out of the hierarchy and scene saves, so
				// OnDisable must destroy it.
				gameObject.hideFlags = HideFlags.HideAndDontSave;
				gameObject.transform.position = Vector3.zero;
				this.gui = gameObject.guiText;
				this.gui.pixelOffset = new Vector2(120, 55);
			}
			// For example, 50 frames over 1.25 seconds gives 40 FPS and 25.0 ms; Mathf.Max keeps
			// ms finite at zero FPS.
			float fps = (float)(this.frames / (timeNow - this.lastInterval));
			float ms = 1000 / Mathf.Max(fps, 1.0E-05f);
			this.gui.text = ms.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
			this.frames = 0;
			this.lastInterval = timeNow;
		}
	}

}
