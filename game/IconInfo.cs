using UnityEngine;
using System;

/// <summary>
/// Per-symbol data: type, rarity, art, animation speeds and payouts.
/// </summary>
[System.Serializable]
public class IconInfo{
	/// <summary>
	/// Unity saves enum fields as integers, so inserting or reordering members changes the meaning
	/// of saved values. Add new members at the end.
	/// </summary>
	[System.Serializable]
	public enum IconType {
		Normal,
		Bonus,
		Scatter,
		Wild,
		JackPot
	}
	public IconType iconType = IconType.Normal;

	// Icon Frequency
	[System.Serializable]
	public enum Frequency {
		MostCommon,
		Common,
		LessCommon,
		Rare,
		VeryRare
	}
	public Frequency frequency = Frequency.MostCommon;
	
	// Icon name...
	public string Name;
	
	// Icon sprite...
	public Sprite sprite;
	
	// Icon particle...
	public GameObject particle;
	
	// Animated icon sprites...
	public Sprite[] spriteAnimation;
	
	// Speed of sprite animation...
	public float animatedFramesPerSecond;
	
	// Speed of particle animation...
	public float animatedParticleFramesPerSecond;
	
	// Icon payout...
	[Range(0.0f, 1000.0f)]
	public float xTwo;
	/// <summary>
	/// Range limits only the inspector slider; values assigned in code are not clamped.
	/// </summary>
	[Range(0.0f, 10000.0f)]
	public float xThree;
	[Range(0.0f, 100000.0f)]
	public float xFour;
	[Range(0.0f, 9000000.0f)]
	public float xFive;
	
	// If we are using a JackPot sprite..
	public TextMesh JackPotText;
}
