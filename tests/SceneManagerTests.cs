using UnityEngine;
using Xunit;

public class SceneManagerTests : Game {
	[Theory]
	[InlineData(3, 3, 4)]
	[InlineData(2, 3, 3)]
	public void IncScoreUnlocksTheNextLevelOnlyFromTheHighestAndKeepsIt(int played, int unlocked, int expected) {
		PlayerPrefs.SetInt("LevelUnlock", unlocked);
		Load("Scorp_Map1_" + played);
		Get<SceneManager>("SceneManager").IncScore(1);
		Assert.Equal(expected, Get<SceneManager>("SceneManager").getScore());
		Assert.Equal(expected, PlayerPrefs.GetInt("LevelUnlock"));
	}
}
