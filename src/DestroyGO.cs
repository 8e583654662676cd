using System;
using UnityEngine;

public class DestroyGO : MonoBehaviour
{
	/// <summary>
	/// Delay in seconds before the GameObject is destroyed; Start reads it once.
	/// </summary>
	public float seconds = 5f;

	private void Start()
	{
		UnityEngine.Object.Destroy(base.transform.gameObject, this.seconds);
	}

	private void Update()
	{
	}
}
