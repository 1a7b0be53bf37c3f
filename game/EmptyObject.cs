/*
 * Serializable plain data holding a spin flag and two temporary integer states.
 */
using UnityEngine;

[System.Serializable]
public class EmptyObject {
	public bool spinning;
	public int tempBonusState;
	public int tempScatter;
}
