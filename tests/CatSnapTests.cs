/*
 * Checks that the CatSnap button records the mode, the scene and the player's exact position
 * before it loads CatSnap, so play can resume there.
 */
using UnityEngine;
using Xunit;

public class CatSnapTests : Play
{
    [Fact]
    public void TheCatSnapButtonKeepsTheModeAndWhereThePlayerWasAndLoadsCatSnap()
    {
        NewGame();
        Do("move -8 3");
        Vector3 at = GameManager.instance.player.transform.position;
        Do("click Button-CatSnap");
        Assert.Equal("CatSnap", Scene);
        Assert.Equal("catsnap", CurrentGameState.mode);
        Assert.Equal("Fort Pawprint", CurrentGameState.currentScene);
        Assert.Equal(new[] { at.x, at.y, at.z }, CurrentGameState.currentPosition);
        Assert.Empty(Engine.Errors);
    }
}
