using UnityEngine;
using System;

/// <summary>
/// The hidden fields hold results worked out while running. LineNumbers and lineNumbers are
/// separate fields that differ only in case.
/// </summary>
[System.Serializable]

public class LineInfo {
		// Line numbers...
	public LineNumbersInfo LineNumbers;
	
		// Position for the box collider parent...
	public Vector3 lineBoxPosition;
	
		// Parent of this line game object;
	public GameObject lineParent;
	
		// Color of this line...
	public Color thisColor;
	
		// Line particle object...
	public GameObject lineparticle;
	
		// The winning value of this line...
	[HideInInspector]
	public float winningValue;
	
		// Is this a winning line...
	[HideInInspector]
	public bool winner;
	
		// The line numbers...
	[HideInInspector]
	public int[] lineNumbers;
	
		// Winning icon ID...
	[HideInInspector]
	public int winningIconID;
	
		// Winning icon IDs...
	[HideInInspector]
	public int[] winningIconIDs;
}
