using UnityEngine;
using System;

/// <summary>
/// Binds one TextMesh to one displayed value.
/// </summary>
[System.Serializable]
public class DisplayInfo{
		// Display object options...
	[System.Serializable]
	public enum FunctionType {
		LineCount,
		BetAmount,
		TotalBet,
		TotalWin
	}
		// Assigned display function...
	public FunctionType functionType;
		// Display text object...
	public TextMesh textObject;
}
