using UnityEngine;

/// <summary>
/// Component attached to a bonus object in the scene, so it lives on a GameObject rather than
/// inside another record.
/// </summary>
[System.Serializable]
public class BonusObjectValue : MonoBehaviour {
		// Value to display...
	public float Value;
	public bool displayValue;
}
