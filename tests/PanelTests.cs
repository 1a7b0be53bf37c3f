/*
 * Checks that the paytable arrows on scene 1 move the table by 15000 a page and stop at 0 and
 * -30000, and that the two share buttons post their achievement texts as the last two FBHandler
 * posts.
 */
using UnityEngine;
using Xunit;

public class PanelTests : Game
{
	[Fact]
	public void ThePaytableArrowsMoveBetweenItsThreePagesAndStopAtEitherEnd()
	{
		Start(1);
		Transform table = GameObject.Find("Paytable").transform;
		foreach ((string arrow, float x) in new[] { ("Right", -15000f), ("Right", -30000), ("Right", -30000), ("Left", -15000), ("Left", 0), ("Left", 0) })
		{
			Do("tap " + arrow + "Arrow;wait 2");
			Assert.Equal(x, table.localPosition.x);
		}
	}

	[Fact]
	public void EachShareButtonPostsTheAchievementFromItsLabel()
	{
		Start(1);
		Do("tap Share;tap ShareAchievement");
		Assert.Contains("Earned the \"Big Win\" Achievement", FBHandler.posts[^2]);
		Assert.Contains("Earned the \"High Roller\" Achievement", FBHandler.posts[^1]);
	}
}
