// Stand-ins for the outside services that the game's handlers reach: the store (billing), Facebook
// sharing and the achievements service. None reaches a network; each prints what it is told.
using System;
using System.Collections.Generic;
using UnityEngine;

// The store: a billing stand-in. It answers unpaid, so no level is bought; only a test's own call
// may make it answer paid, and a paid purchase sets PlayerPrefs "unlock_level_N" to 1.
public static class SoomlaShopHandler
{
	internal static bool answersPaid;

	public static void buyLevel(int level)
	{
		if (!answersPaid)
		{
			Debug.Log("Store: level " + level + " not bought (unpaid)");
			return;
		}
		PlayerPrefs.SetInt("unlock_level_" + level, 1);
		Debug.Log("Store: level " + level + " bought");
	}
}

// Facebook sharing: keeps and prints each post.
public static class FBHandler
{
	public static readonly List<string> posts = new List<string>();

	public static void shareOnFB(string link, string name, string caption, string picture, Action callback)
	{
		string post = name + ": " + caption + " " + link + " " + picture;
		posts.Add(post);
		Debug.Log("Shared: " + post);
		callback?.Invoke();
	}
}

// The achievements service: keeps and prints the spins, coins and level that it is told.
public class archievementHandler : MonoBehaviour
{
	public int spins, coins, level;

	public void addSpin() { spins++; Debug.Log("Achievements: spin " + spins); }
	public void addCoins(int total) { coins = total; Debug.Log("Achievements: coins " + total); }
	public void setLVL(int newLevel) { level = newLevel; Debug.Log("Achievements: level " + newLevel); }
}
