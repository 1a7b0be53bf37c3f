/*
 * Serializable pairing of an audio clip with a name and volume.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AudioInfo{
	public string clipName;
	/// <summary>
	/// The slider limit only applies in the inspector; values set from code are not clamped.
	/// </summary>
	[Range(0.0f, 100.0f)]
	public float audioVolume;
	public AudioClip audioClip;
}
