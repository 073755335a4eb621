using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// Play in a round of the example's Game scene on DreamLords: the local client (the master) and one peer.
public class PlayTests : TestScene
{
    PhotonStandInPeer peer;
    PlayerLocal player;

    // A round of the local player (the master) and a peer, which then stands at peerAt.
    void StartRound(Vector3 peerAt)
    {
        InventoryContainer.instance.ClearItemsContainer();
        peer = RoundSetup.StartPlaying("Peer")[0];
        player = PlayersManager.localPlayer;
        SendPeerState(peerAt);
        StandIn.Run(6);
        peer.ReceivedRpcs.Clear();
    }

    // The peer's player state, as its MsgUpdatePlayer sends it to the master (see PlayerBase.parameter).
    void SendPeerState(Vector3 at, string drops = "", string hits = "", string chest = "", string arrows = "")
    {
        string state = string.Join("\t", new object[] { at.x, at.y, at.z, 0, 0, 0, 1, 0, 0, "Peer", "skin001", 0,
            drops, "", arrows, hits, "", chest, 0, 0, 0, 0, 0, (int)PlayerStatus.Playing, 0, 20, "" });
        peer.RPC(Scenes.MsgUpdatePlayerViewID, "OnMsgUpdatePlayer", PhotonTargets.MasterClient, state);
    }

    // Stands the local player at feet, turned by yaw, looking down by pitch, and lets it settle.
    void Stand(Vector3 feet, float yaw, float pitch = 0f)
    {
        player.transform.position = feet;
        player.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
        player.pictch = pitch;
        StandIn.Run(10);
    }

    // Puts an item into a toolbar slot and selects that slot, as the toolbar toggle does.
    void Hold(Item item, int slot = 0)
    {
        ShortcutContainer.instance.AddItemsToContainer(item, slot);
        UIGameDirector.mInstance.RefreshToolBar();
        UIToggle toggle = UIGameDirector.mInstance.toolBarItemObj[slot].GetComponent<UIToggle>();
        toggle.value = true;
        UIGameDirector.mInstance.ToolToggleValueChanged(toggle);
    }

    static void Tap()
    {
        TapManager.mInstance.TouchStart();
        TapManager.mInstance.TouchUp();
        StandIn.Run(2);
    }

    static void LongPress()
    {
        TapManager.mInstance.TouchStart();
        Thread.Sleep(650);
        StandIn.Step();
        TapManager.mInstance.TouchUp();
        StandIn.Run(2);
    }

    static string Show(Item item)
    {
        return item.id + " " + item.persistentCount + " " + item.nonPersistentCount + " " + item.durability;
    }

    string[] Received(string method)
    {
        return peer.ReceivedRpcs.Where(r => r.methodName == method).Select(r => (string)r.args[0]).ToArray();
    }

    [Fact]
    public void ATapBuildsTheHeldBlockALongPressDigsItAndPeersBuildAndDigToo()
    {
        StartRound(new Vector3(28f, 4.5f, 28f));
        Map map = player.mapData;
        // In front of the house's south wall (z = 10), looking at it.
        Stand(new Vector3(7f, 4.5f, 13f), 180f);
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        Hold(new Item(3, 0, 2));

        Tap();
        Assert.Equal(3, map.GetBlock(7, 6, 11).id);
        Assert.Equal(1, ShortcutContainer.instance.GetItemAtSlot(0).count);
        Assert.Equal(new[] { "3\t7\t6\t11\t" }, Received("MsgAddBlock"));

        LongPress();
        Assert.True(map.GetBlock(7, 6, 11).IsEmpty());
        Assert.Equal(new[] { "0\t7\t6\t11\t" }, Received("MsgRemoveBlock"));

        peer.RPC(Scenes.BlocksNetworkManagerViewID, "MsgAddBlock", PhotonTargets.Others, "17\t20\t5\t20\t");
        peer.RPC(Scenes.BlocksNetworkManagerViewID, "MsgRemoveBlock", PhotonTargets.Others, "0\t7\t6\t10\t");
        StandIn.Run(15);
        Assert.Equal(17, map.GetBlock(20, 5, 20).id);
        Assert.True(map.GetBlock(7, 6, 10).IsEmpty());

        // A chest the peer builds holds no loot: a tap opens it empty.
        peer.RPC(Scenes.BlocksNetworkManagerViewID, "MsgAddBlock", PhotonTargets.Others, "54\t7\t6\t11\t");
        StandIn.Run(15);
        Tap();
        Assert.True(UIGameDirector.mInstance.m_ChestView.activeSelf);
        Assert.All(UIGameDirector.mInstance.chestItemObj, cell => Assert.Null(cell.GetComponent<UIBagItem>().info));
    }

    [Fact]
    public void WithThePointerOffCentreALongPressDigsTheGroundBlockItPointsAtAndATapBuildsOnTop()
    {
        StartRound(new Vector3(28f, 4.5f, 28f));
        Map map = player.mapData;
        // Looking a little up; the pointer low on the screen, on the top faces of grass blocks (y = 4) ahead.
        Stand(new Vector3(16f, 4.5f, 16f), 0f, -10f);
        Hold(new Item(3, 0, 2));

        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(17f, 4.5f, 22f));
        LongPress();
        Assert.True(map.GetBlock(17, 4, 22).IsEmpty());
        Assert.Equal(new[] { "0\t17\t4\t22\t" }, Received("MsgRemoveBlock"));

        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(15f, 4.5f, 22f));
        Tap();
        Assert.Equal(2, map.GetBlock(15, 4, 22).id);
        Assert.Equal(3, map.GetBlock(15, 5, 22).id);
    }

    // The chest part (field 17) of the local player's last state that reached the peer.
    string ChestSync()
    {
        return RoundSetup.Synced(peer, 17);
    }

    [Fact]
    public void AChestOpensWithItsLootATakeGoesToTheBagAndPeersSeeTheTakenSlotsAndTheOpenState()
    {
        StartRound(new Vector3(28f, 4.5f, 28f));
        // The last chest holds one of each skill item.
        Vector3i pos = RegisterChest.ChestsPositionList[RegisterChest.ChestsPositionList.Count - 1];
        string at = pos.x + "," + pos.y + "," + pos.z + ",";
        ChestData chest = ChestsManager.GetItemsInChest(pos);
        Stand(new Vector3(pos.x, 4.5f, pos.z + 2.5f), 180f, 30f);

        Tap();
        Assert.True(UIGameDirector.mInstance.m_ChestView.activeSelf);
        Assert.True(chest.isOpen);
        StandIn.Run(6);
        Assert.Equal(at + "-1,1|", ChestSync());
        BagItemInfo taken = UIGameDirector.mInstance.chestItemObj[1].GetComponent<UIBagItem>().info;
        Assert.Equal(chest.slots[1].id, taken.id);

        // Taken some time after the open, so that only the take tells the peer of it.
        StandIn.Run(320);
        UIGameDirector.mInstance.chestItemObj[1].GetComponent<UIBagItem>().OnClick();
        Assert.Equal(taken.id, BagContainer.instance.GetItemAtSlot(0).id);
        Assert.Equal(0, chest.slots[1].count);
        StandIn.Run(6);
        Assert.Equal(at + "-1,1,1,1|", ChestSync());
        UIGameDirector.mInstance.ChestToRootView();
        Assert.False(UIGameDirector.mInstance.m_ChestView.activeSelf);
        StandIn.Run(6);
        Assert.Equal(at + "-1,0,1,0,-1,0,1,0|", ChestSync());

        // The peer takes slot 0: it is open to the peer until the peer closes it.
        SendPeerState(new Vector3(28f, 4.5f, 28f), chest: at + "0,1|");
        StandIn.Run(6);
        Assert.Equal(0, chest.slots[0].id);
        Assert.Equal(chest.slots.Length - 2, chest.slots.Count(s => s.id != 0));
        Assert.True(chest.isOpen);
        Tap();
        Assert.False(UIGameDirector.mInstance.m_ChestView.activeSelf);
        SendPeerState(new Vector3(28f, 4.5f, 28f), chest: at + "0,0|");
        StandIn.Run(6);
        Assert.False(chest.isOpen);
    }

    [Fact]
    public void AChestStillOpenWhenGetKitsComesIsClosedHereAndForThePeerAndOpensAgain()
    {
        StartRound(new Vector3(28f, 4.5f, 28f));
        Vector3i pos = RegisterChest.ChestsPositionList[RegisterChest.ChestsPositionList.Count - 1];
        ChestData chest = ChestsManager.GetItemsInChest(pos);
        Stand(new Vector3(pos.x, 4.5f, pos.z + 2.5f), 180f, 30f);
        RoundSetup.RunUntil(() => LogicPhotonStream.mInstance.playTime == 19, "at 19 s of play");
        Tap();
        Assert.True(chest.isOpen);

        RoundSetup.RunUntil(() => GameManager.instance.gamePlayingState == GamePlayingState.GetKits, "in GetKits");
        Assert.False(UIGameDirector.mInstance.m_ChestView.activeSelf);
        Assert.False(chest.isOpen);
        StandIn.Run(6);
        Assert.Equal(pos.x + "," + pos.y + "," + pos.z + ",-1,0,-1,0|", ChestSync());
        Tap();
        Assert.True(UIGameDirector.mInstance.m_ChestView.activeSelf);
    }

    // Field 15 (the hits) of the local player's last state that reached the peer.
    string HitsSync()
    {
        return Received("OnMsgUpdatePlayers").Select(p => p.Split('\n')[1].Split('\t')[15]).Last(h => h != string.Empty);
    }

    [Fact]
    public void AHeldToolbarItemIsThrownAheadAndADroppedItemIsPickedUpByWalkingOverIt()
    {
        StartRound(new Vector3(28f, 4.5f, 28f));
        Stand(new Vector3(16f, 4.5f, 16f), 0f);
        Hold(new Item(276, 0, 1, 1561));
        UIToggle slot = UIGameDirector.mInstance.toolBarItemObj[0].GetComponent<UIToggle>();

        UIGameDirector.mInstance.OnPress(slot);
        StandIn.Run(40);
        UIGameDirector.mInstance.OnRelease(slot);
        Assert.Equal(0, ShortcutContainer.instance.GetItemAtSlot(0).id);
        Assert.Equal(0, player.itemInHandNow);
        DroppedItem dropped = player.droppedItems.Single();
        Assert.Equal(276, dropped.item.id);
        Assert.InRange((dropped.position - player.position - Vector3.up * 0.4f).magnitude, 1.9f, 2.1f);
        StandIn.Run(6);
        string drops = RoundSetup.Synced(peer, 12);
        Assert.StartsWith("0," + dropped.position.x + "," + dropped.position.y + "," + dropped.position.z + ",276,0,1,1561", drops);

        // The peer drops 5 persistent apples at (16, 4.8, 14), behind the local player, who walks back over them.
        SendPeerState(new Vector3(28f, 4.5f, 28f), drops: "3,16,4.8,14,260,5,0,-1000");
        StandIn.Run(6);
        EasyTouchMoveController.mInstance.Move(new Vector2(0f, -1f));
        StandIn.Run(20);
        EasyTouchMoveController.mInstance.MoveEnd();
        Assert.Equal("260 5 0 -1000", Show(InventoryContainer.instance.GetItems().Single(i => i.id == 260)));
        StandIn.Run(6);
        Assert.Equal("2,3|", RoundSetup.Synced(peer, 13));
    }

    [Fact]
    public void AMeleeHitAndAnArrowThatHitsReachThePeer()
    {
        StartRound(new Vector3(16f, 4.5f, 18f));
        Stand(new Vector3(16f, 4.5f, 16f), 0f);
        Hold(new Item(276, 0, 1, 1561));
        Tap();
        StandIn.Run(6);
        Assert.Equal("2,276", HitsSync());

        // Ten blocks ahead, the peer is shot with the bow; the arrow comes from the bag.
        SendPeerState(new Vector3(16f, 4.5f, 26f));
        StandIn.Run(6);
        Hold(new Item(261, 0, 1, 384), 1);
        UIDataKit.AddItemToBag(new Item(262, 0, 5));
        peer.ReceivedRpcs.Clear();
        Tap();
        Assert.Equal(4, BagContainer.instance.GetItemAtSlot(0).nonPersistentCount);
        Assert.Single(Received("OnShootArrow"));
        StandIn.Run(20);
        Assert.Equal("2,261", HitsSync());

        // Two arrows the peer shot into blocks (position, direction, rotation each) show here where they hit.
        SendPeerState(new Vector3(16f, 4.5f, 26f), arrows: "20,6,20,0,0,1,0,0,0,1,21.5,6,20,0,0,1,0,0,0,1");
        StandIn.Run(6);
        PlayerBase remote = PlayersManager.GetPlayerByIdentify(peer.Player.ID.ToString());
        Assert.Equal(new[] { new Vector3(20f, 6f, 20f), new Vector3(21.5f, 6f, 20f) }, remote.shootedArrows.Select(a => a.arrow.position));
    }

    [Fact]
    public void TheDeadWaitSixSecondsThenFlyAsSpectatorsWithTheBagSaved()
    {
        StartRound(new Vector3(16f, 4.5f, 18f));
        InventoryContainer.instance.AddItemsToContainer(new Item(276, 1, 0, 1561), 1);
        UIDataKit.InventoryItemToShortcutContainer(1, 0);
        PlayerInfo info = PlayerInfoManager._instance.mPlayerInfo;

        for (int i = 0; i < 3; i++)
        {
            SendPeerState(new Vector3(16f, 4.5f, 18f), hits: "1,276");
            StandIn.Run(6);
        }
        Assert.Equal(0f, info.mHealth);
        Assert.Equal(PlayerStatus.Dying, player.playerStatus);
        Assert.Contains(peer.ReceivedRpcs, r => r.methodName == "OnAddOneChatMessage" && (string)r.args[0] == "System^Peer killed " + player.nickName);
        Assert.Equal("276 1 0 1561", Show(InventoryContainer.instance.GetItemAtSlot(1)));
        Assert.Equal(0, ShortcutContainer.instance.GetItemAtSlot(0).id);
        Assert.Contains("1\t276\t1\t1561", PlayerPrefs.GetString("NewInventory"));

        StandIn.Run(160);
        Assert.Contains("Enter flight mode in 1 seconds.", UIMessageManager.mInstance.chatMsgText.text);
        Assert.Equal(PlayerStatus.Dying, player.playerStatus);
        StandIn.Run(30);
        Assert.Equal(PlayerStatus.Flying, player.playerStatus);
        Assert.True(player.inFlyingMode);
    }

    [Fact]
    public void SnowballsAndTheKnockbackStickKnockThePeerBackAndAThrown368CarriesTheThrower()
    {
        StartRound(new Vector3(16f, 4.5f, 22f));
        Stand(new Vector3(16f, 4.5f, 16f), 0f);
        // The last snowball, used up by the attack, is still thrown.
        Hold(new Item(332, 0, 1));
        Tap();
        Assert.Equal(0, ShortcutContainer.instance.GetItemAtSlot(0).id);
        Assert.Single(Received("OnThrowSnowball"));
        StandIn.Run(15);
        string[] beat = Received("OnBeatBack").Single().Split('\t');
        Assert.Equal("2", beat[0]);
        Assert.True(float.Parse(beat[3]) > 0.9f);

        SendPeerState(new Vector3(16f, 4.5f, 18f));
        StandIn.Run(6);
        peer.ReceivedRpcs.Clear();
        Hold(new Item(3000, 0, 1, 20), 1);
        Tap();
        Assert.Equal("2\t0\t0\t2\t", Received("OnBeatBack").Single());
        Assert.Equal(19, ShortcutContainer.instance.GetItemDurabilityAtSlot(1));

        // The peer's knock-back moves the local player along its x and z.
        peer.RPC(Scenes.MsgUpdatePlayersViewID, "OnBeatBack", PhotonTargets.Others, "1\t-2\t0\t0\t");
        StandIn.Run(2);
        Assert.Equal(14f, player.position.x, 2);

        // Out of the peer's way, a thrown 368 lands on the grass ahead and takes the thrower there.
        Stand(new Vector3(20f, 4.5f, 4f), 0f, 20f);
        Hold(new Item(368, 0, 1), 2);
        Tap();
        Assert.Equal(0, ShortcutContainer.instance.GetItemAtSlot(2).id);
        StandIn.Run(30);
        Assert.InRange(player.position.z, 6.5f, 9f);
        Assert.Equal(20.2f, player.position.x, 1);
    }

    [Fact]
    public void AQuickSecondDragEatsTheHeldFoodOrDrinksTheHeldPotion()
    {
        StartRound(new Vector3(28f, 4.5f, 28f));
        PlayerInfo info = PlayerInfoManager._instance.mPlayerInfo;
        SendPeerState(new Vector3(28f, 4.5f, 28f), hits: "1,276");
        StandIn.Run(6);
        Assert.Equal(13f, info.mHealth);
        Hold(new Item(297, 0, 2));

        TapManager.mInstance.MoveEnd();
        StandIn.Run(10);
        TapManager.mInstance.MoveEnd();
        Assert.Equal(13f, info.mHealth);
        StandIn.Step();
        TapManager.mInstance.MoveEnd();
        Assert.Equal(18f, info.mHealth);
        Assert.Equal(1, ShortcutContainer.instance.GetItemAtSlot(0).count);

        Hold(new Item(801, 0, 2, 30), 1);
        TapManager.mInstance.MoveEnd();
        StandIn.Step();
        TapManager.mInstance.MoveEnd();
        StandIn.Step();
        Assert.Equal(5.6f, player.playerMotor.moveSpeed);
        Assert.True(UIGameDirector.mInstance.mSprintPotionLogo.activeSelf);
        Assert.Equal("30s", UIGameDirector.mInstance.mSprintPotionTime.text);
        Assert.Equal(1, ShortcutContainer.instance.GetItemAtSlot(1).count);
        // While it works, another drink is refused.
        StandIn.Run(10);
        TapManager.mInstance.MoveEnd();
        Assert.Equal(1, ShortcutContainer.instance.GetItemAtSlot(1).count);

        StandIn.Run(30 * 31);
        Assert.Equal(4.3f, player.playerMotor.moveSpeed);
        Assert.False(UIGameDirector.mInstance.mSprintPotionLogo.activeSelf);
    }
}
