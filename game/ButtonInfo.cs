/*
 * Serializable link between a button's sprite object and the action it triggers, chosen from the
 * enum below.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ButtonInfo{
	[System.Serializable]
	public enum FunctionType {
		/// <summary>
		/// Unity saves the chosen member as its integer value, so inserting or reordering members
		/// changes existing selections.
		/// </summary>
		SpinBtn,
		AutoSpin,
		DecreaseLines,
		IncreaseLines,
		DecreaseBet,
		IncreaseBet,
		PayTable,
		MaxBet,
		Settings,
		Lobby,
		BonusCheat,
		ScatterCheat,
		StopAutoSpin,
		PaytableRight,
		PaytableLeft,
		JackPotCheat
	}
	public FunctionType functionType = FunctionType.SpinBtn;
	public GameObject sprite;
}
