/*
 * Serializable entry for one level: icon texture, scene name and locked flag.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LevelInfo{
	public Texture Icon;
	public string sceneName;
	public bool Locked;
}
