using UnityEngine;
using System;

/// <summary>
/// The @ lets the C# keyword object be used as a field name.
/// </summary>
[System.Serializable]
public class BonusItemInfo{
		// Bonus object...
	public GameObject @object;
	
		// Value opacity...
	[HideInInspector]
	public float valueOpacity;
}
