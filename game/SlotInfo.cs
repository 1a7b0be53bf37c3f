/*
 * Serializable data for one slot: icon ID, sprite and particle objects, size and animation flags.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SlotInfo{
	public int ID;

	public GameObject sprite;
	public GameObject particle;

	public Vector2 size;

	public bool canAnimate;
	public bool animating;
}
