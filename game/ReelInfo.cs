/*
 * Serializable state for one reel: its object, slot order, spinning flag and a target position.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ReelInfo{
	public GameObject reel;
	/// <summary>
	/// Hidden in the inspector, but still serialized because it is public.
	/// </summary>
	[HideInInspector]
	public float targetPosition;
	public SlotInfo[] slotOrder;
	public bool spinning;
}
