using UnityEngine;
using Xunit;

// The stage played as the example plays it.
public class StageRunTest
{
	[Fact]
	public void StageOneReachesTheGoalAndCountsEachClear()
	{
		Play.Setup();
		Assert.True(Play.Stage1(s => { }));
		Assert.Equal(1, Play.ClearCount(1));
		Assert.True(Play.Stage1(s => { }));
		Assert.Equal(2, Play.ClearCount(1));
		Assert.Empty(Engine.Errors);
	}
}
