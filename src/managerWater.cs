/*
 * Scrolls the renderer's main texture sideways at scrollSpeed per second; the offset jumps back to
 * 0 at ±1, about every 6.7 s by default.
 */
using System;
using UnityEngine;

[Serializable]
public class managerWater : MonoBehaviour
{
	public float offset;

	public float scrollSpeed = 0.15f;

	public managerWater()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		this.offset += 1f * this.scrollSpeed * Time.deltaTime;
		if (this.offset >= 1f || this.offset <= -1f)
		{
			this.offset = 0f;
		}
		base.renderer.material.SetTextureOffset("_MainTex", new Vector2(this.offset, 0f));
	}
}
