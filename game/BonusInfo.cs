using UnityEngine;
using System;

/// <summary>
/// Scene objects used by the bonus round; unassigned references are null.
/// </summary>
[System.Serializable]
public class BonusInfo{
		// Bonus text...
	public GameObject bonusText;
	
		// Bonus background...
	public GameObject bonusBackground;
	
		// Bonus info parent...
	public GameObject bonusInfoParent;
	
		// Bonus amount text...
	public TextMesh bonusAmountText;
	
		// Bonus camera...
	public Camera bonusCamera;
	
		// Bonus item info...
	public BonusItemInfo[] bonusItemInfo;
	
		// List of possible winning amounts...
	public float[] winningAmounts;
	
		// List of objects that can be faded...
	public SpriteRenderer[] fadeObjects;
}
