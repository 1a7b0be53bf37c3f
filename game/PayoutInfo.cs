using UnityEngine;
using System;

/// <summary>
/// Pairs an integer amount with an icon ID.
/// </summary>
[System.Serializable]
public class PayoutInfo{
		// Payout amount...
	public int amount;
		// Icon ID...
	public int ID;
}
