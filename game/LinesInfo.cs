using UnityEngine;
using System;

/// <summary>
/// Shared line look plus one LineInfo per payline.
/// </summary>
[System.Serializable]
public class LinesInfo {
		// The line texture to use...
	public Texture lineBlock;
	
		// The line shader to use...
	public Shader lineShader;
	
		// The width of the lines...
	public float lineWidth;
	
		// The line options...
	public LineInfo[] lineInfo;
}
