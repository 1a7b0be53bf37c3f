using UnityEngine;
using System;

/// <summary>
/// Exactly five fields, so each line spans five reels and picks one of three rows per reel.
/// </summary>
[System.Serializable]
public class LineNumbersInfo{
		// Options for slot...
	[System.Serializable]
	public enum slot{
		/// <summary>
		/// Saved as integers; keep this order.
		/// </summary>
		Top,
		Middle,
		Bottom
	}
		// Choices for first reel...
	public slot firstReel;
		// Choices for second reel...
	public slot secondReel;
		// Choices for third reel...
	public slot thirdReel;
		// Choices for forth reel...
	public slot forthReel;
		// Choices for fifth reel...
	public slot fifthReel;
}
