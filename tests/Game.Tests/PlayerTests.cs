using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    public PlayerTests()
    {
        StandIn.Reset();
        StandIn.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "PlayerTests-" + System.Guid.NewGuid() + ".json");
    }

    // The player side of the Game scene on the DreamLords world: the map prefab, the managers that
    // the local player calls, PlayersManager with "Player" (PlayerLocal + CharacterInputController)
    // and "RemotePlayers", and the touch controls. Runs frames until the world has loaded.
    private static PlayerLocal LoadGame()
    {
        GameDataKit.InitData();
        StandIn.RegisterScene("Game", () =>
        {
            WorldConfigure.MapName = "DreamLords";
            Object.Instantiate(Resources.Load("Prefab/Map"));
            new GameObject("ItemsManager").AddComponent<ItemsManager>();
            new GameObject("AudioManager").AddComponent<AudioManager>();

            GameObject players = new GameObject("PlayersManager");
            PlayersManager playersManager = players.AddComponent<PlayersManager>();
            GameObject head = new GameObject("RemotePlayerHead");
            new GameObject("NameText").AddComponent<TextMesh>().transform.parent = head.transform;
            new GameObject("HealthText").AddComponent<TextMesh>().transform.parent = head.transform;
            playersManager.remotePlayerHeadPrefab = head.transform;
            GameObject player = new GameObject("Player");
            player.transform.parent = players.transform;
            PlayerLocal local = player.AddComponent<PlayerLocal>();
            player.AddComponent<CharacterInputController>();
            local.weaponAttachedTo = player.transform;
            GameObject eye = new GameObject("MainCamera");
            eye.tag = "MainCamera";
            eye.transform.parent = player.transform;
            eye.transform.localPosition = new Vector3(0f, 1.6f, 0f);
            eye.AddComponent<Camera>();
            local.mainCamera = eye.transform;
            new GameObject("RemotePlayers").transform.parent = players.transform;

            UIGameDirector ui = new GameObject("UIGameDirector").AddComponent<UIGameDirector>();
            ui.beDamageEffectObj = new GameObject("BeDamageEffect");
            ui.beDamageEffectObj.AddComponent<TweenAlpha>();
            GameObject example = new GameObject("PlayerInfoExample");
            example.transform.parent = new GameObject("PlayerInfoExampleRoot").transform;
            example.AddComponent<UISprite>();
            ui.playerInfoExample = example;
            ui.m_BagView = new GameObject("BagView");
            ui.m_BagView.AddComponent<UIPanel>();
            AddBagCells(ui.toolBarItemObj, "Tool_");
            AddBagCells(ui.inventoryItemObj, "Inventory_");
            AddBagCells(ui.inventoryBagItemObj, "Bag_");

            new GameObject("PlayerGenerator").AddComponent<PlayerGenerator>();
            new GameObject("PlayerInfoManager").AddComponent<PlayerInfoManager>();
            new GameObject("TapManager").AddComponent<TapManager>();
            new GameObject("EasyTouchMoveController").AddComponent<EasyTouchMoveController>();
            new GameObject("JumpButton").AddComponent<JumpButton>();
        });
        StandIn.LoadScene("Game");
        // No toolbar slot is selected at the start of a round.
        UIGameDirector.mInstance.selectToolToggle = null;
        for (int i = 0; i < 1000 && WorldGenerator.GetLoadMapProcess() < 100; ++i)
            StandIn.Step();
        StandIn.Step();
        return PlayersManager.localPlayer;
    }

    private static void AddBagCells(GameObject[] cells, string name)
    {
        for (int i = 0; i < cells.Length; ++i)
        {
            cells[i] = new GameObject(name + (i + 1));
            cells[i].AddComponent<UIBagItem>();
        }
    }

    // Puts the player on the grass (its top is at y = 4.5) and lets it settle.
    private static void PlaceOnGrass(PlayerLocal player, Vector3 feet, float yaw)
    {
        player.transform.position = feet;
        player.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
        StandIn.Run(30);
    }

    [Fact]
    public void AHitLowersTheHealthOfPlayerInfoAndArmourAbsorbsPartOfIt()
    {
        PlayerLocal player = LoadGame();
        PlayerInfo info = PlayerInfoManager._instance.mPlayerInfo;
        Assert.Equal(20f, info.mHealth);

        // A diamond sword (7) on no armour.
        player.OnHitByPlayerId("2", 276);
        Assert.Equal(13f, info.mHealth);
        Assert.Equal(13, player.health);
        Assert.Equal(13f / 20f, PlayerInfoManager._instance.mPlayerInfoHealthSlider.fillAmount, 3);

        // The bag puts a diamond chestplate (24) on: 7 * (1 - 0.8 * 0.24) leaves 5.
        UIToggle chestplateToggle = new GameObject("Armor_2").AddComponent<UIToggle>();
        chestplateToggle.value = true;
        UIGameDirector.mInstance.ArmorToggleValueChanged(chestplateToggle);
        InventoryContainer.instance.AddItemsToContainer(new Item(311, 1, 0, 250), 0);
        UIDataKit.InventorySwapItemWithArmorContainer(new BagItemInfo("Diamond Chestplate", "diamond_chestplate", 0, 1, 311, 250));
        Assert.Equal(311, player.equipedChestplate);
        Assert.Equal(24f, info.mArmor);

        player.OnHitByPlayerId("2", 276);
        Assert.Equal(8f, info.mHealth);
        Assert.Equal(24f, info.mArmor);
    }

    [Fact]
    public void TheJoystickWalksThePlayerOverTheGrassUntilAWallStopsIt()
    {
        PlayerLocal player = LoadGame();
        // South of the house, facing it (-z); its wall runs along z = 10.
        PlaceOnGrass(player, new Vector3(7f, 5f, 16f), 180f);
        Assert.Equal(4.5f, player.position.y, 3);

        EasyTouchMoveController.mInstance.Move(new Vector2(0f, 1f));
        StandIn.Run(15);
        Assert.InRange(player.position.z, 16f - 4.3f * 0.5f - 0.01f, 16f - 4.3f * 0.5f + 0.01f);
        Assert.Equal(7f, player.position.x, 3);
        Assert.Equal(4.5f, player.position.y, 3);
        Assert.True(player.playerMotor.isWalking);

        StandIn.Run(60);
        Assert.Equal(10.5f + 0.3f, player.position.z, 2);
        Assert.Equal(4.5f, player.position.y, 3);

        EasyTouchMoveController.mInstance.MoveEnd();
        StandIn.Step();
        Assert.False(player.playerMotor.isWalking);
    }

    [Fact]
    public void AJumpLeavesTheGroundAndLandsAgain()
    {
        PlayerLocal player = LoadGame();
        PlaceOnGrass(player, new Vector3(20f, 5f, 20f), 0f);
        JumpButton jumpButton = Object.FindObjectOfType<JumpButton>();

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

    [Fact]
    public void ATapReachesTheMotorAsAnAttack()
    {
        PlayerLocal player = LoadGame();
        PlaceOnGrass(player, new Vector3(20f, 5f, 20f), 0f);
        AudioManager.mInstance.audioSource.StandInPlayed.Clear();
        StandIn.Run(10);
        Assert.DoesNotContain(AudioManager.mInstance.attackBase, AudioManager.mInstance.audioSource.StandInPlayed);

        TapManager.mInstance.TouchStart();
        TapManager.mInstance.TouchUp();
        Assert.True(Object.FindObjectOfType<Builder>().MouseButtonDown0);
        // The player state sent every 0.15 s clears isShooting; the tap still gets its attack.
        StandIn.Run(2);

        Assert.False(Object.FindObjectOfType<Builder>().MouseButtonDown0);
        Assert.Single(AudioManager.mInstance.audioSource.StandInPlayed, AudioManager.mInstance.attackBase);
    }
}
