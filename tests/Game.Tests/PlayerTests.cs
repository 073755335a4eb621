using UnityEngine;
using Xunit;

// The local player in a round of the example's Game scene on DreamLords: its stats in PlayerInfo, and the joystick
// and jump button that move it over the world.
public class PlayerTests : TestScene
{
    // Enters the Game scene and puts the local player at feet, turned by yaw, to settle on the grass (its top at y = 4.5).
    static PlayerLocal Stand(Vector3 feet, float yaw)
    {
        RoundSetup.EnterGame();
        PlayerLocal player = PlayersManager.localPlayer;
        player.transform.position = feet;
        player.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
        StandIn.Run(30);
        return player;
    }

    [Fact]
    public void ArmourAbsorbsPartOfAHitOnTheHealthOfPlayerInfo()
    {
        RoundSetup.EnterGame();
        PlayerLocal player = PlayersManager.localPlayer;
        PlayerInfo info = PlayerInfoManager._instance.mPlayerInfo;
        // The chestplate slot's toggle, then the bag's diamond chestplate (24) into it.
        UIToggle chestplate = UIGameDirector.mInstance.m_BagView.transform.Find("x_2").GetComponent<UIToggle>();
        chestplate.value = true;
        UIGameDirector.mInstance.ArmorToggleValueChanged(chestplate);
        UIDataKit.AddItemToBag(new Item(311, 0, 1, 250));
        UIDataKit.BagSwapItemWithArmorContainer(new BagItemInfo("Diamond Chestplate", "diamond_chestplate", 0, 1, 311, 250));

        // A diamond sword's 7 less 0.8 * 24 % takes 5 (unarmoured, 7).
        player.OnHitByPlayerId("2", 276);
        Assert.Equal(15f, info.mHealth);
        Assert.Equal(15, player.health);
        Assert.Equal(15f / 20f, PlayerInfoManager._instance.mPlayerInfoHealthSlider.fillAmount, 3);
        Assert.Equal(24f, info.mArmor);
    }

    [Fact]
    public void TheJoystickWalksThePlayerOverTheGrassUntilAWallStopsIt()
    {
        // South of the house, facing it (-z): its wall fills z = 9.5 .. 10.5.
        PlayerLocal player = Stand(new Vector3(7f, 5f, 16f), 180f);
        Assert.Equal(4.5f, player.position.y, 3);

        EasyTouchMoveController.mInstance.Move(new Vector2(0f, 1f));
        StandIn.Run(15);
        // Half a second at the walking speed of PlayerInfo (4.3).
        Assert.Equal(16f - 4.3f * 0.5f, player.position.z, 2);
        Assert.True(player.playerMotor.isWalking);

        StandIn.Run(60);
        Assert.Equal(10.5f + 0.3f, player.position.z, 2);
        Assert.Equal(7f, player.position.x, 3);
        Assert.Equal(4.5f, player.position.y, 3);

        EasyTouchMoveController.mInstance.MoveEnd();
        StandIn.Step();
        Assert.False(player.playerMotor.isWalking);
    }

    [Fact]
    public void AJumpLeavesTheGroundAndLandsAgain()
    {
        PlayerLocal player = Stand(new Vector3(20f, 5f, 20f), 0f);
        JumpButton jumpButton = UIGameDirector.mInstance.jumpButton.GetComponent<JumpButton>();

        jumpButton.Down();
        StandIn.Step();
        jumpButton.Up();
        float highest = player.position.y;
        for (int i = 0; i < 60; ++i)
        {
            StandIn.Step();
            highest = Mathf.Max(highest, player.position.y);
        }

        Assert.True(highest > 4.5f + 1.5f);
        Assert.Equal(4.5f, player.position.y, 3);
    }
}
