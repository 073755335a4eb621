using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The round in the Game scene, entered from the Lobby: waiting, start and countdown, phases, game over and new round,
// chat and system messages, player sync, disconnect. Other players are peers of the Photon stand-in in the same room.
public class RoundTests : TestScene
{
    /// <summary>
    /// Reads the chat label as it is displayed, so assertions see the colour tags and line breaks
    /// the message manager writes.
    /// </summary>
    static string Chat { get { return UIMessageManager.mInstance.chatMsgText.text; } }

    /// <summary>
    /// Drops y so that a spawn check compares only x and z on the ground plane.
    /// </summary>
    static Vector2 Ground(Vector3 v) { return new Vector2(v.x, v.z); }

    /// <summary>
    /// Arguments of each RPC of that method name the peer received, in arrival order; calling
    /// Single() on the result also checks that the RPC came exactly once.
    /// </summary>
    static List<object[]> Received(PhotonStandInPeer peer, string method)
    {
        return peer.ReceivedRpcs.Where(r => r.methodName == method).Select(r => r.args).ToList();
    }

    /// <summary>
    /// A bare UIInput holding the text, which is what OnChatInputSubmit reads; each call adds a new
    /// GameObject to the scene.
    /// </summary>
    static UIInput Input(string text)
    {
        UIInput input = new GameObject("ChatInput").AddComponent<UIInput>();
        input.value = text;
        return input;
    }

    /// <summary>
    /// Alone in a new room, the client waits at the birth point and the panel shows one player
    /// against the room's capacity; a second player raises the count to 2.
    /// </summary>
    [Fact]
    public void EnteringWaitsOnTheBirthPointShowingMapAndPlayers()
    {
        RoundSetup.EnterGame();

        Assert.Equal(GameState.Waiting, GameManager.instance.gameState);
        // The prefab name is built from the loaded map's name, so the check follows whatever map
        // WorldConfigure holds.
        GameObject birth = (GameObject)Resources.Load("Prefabs/Birth_Point_" + WorldConfigure.MapName);
        Assert.Equal(Ground(birth.transform.position), Ground(PlayersManager.localPlayer.position));
        UIGameDirector ui = UIGameDirector.mInstance;
        Assert.True(ui.WaitPlayerCountBG.activeSelf);
        Assert.Equal("DreamLords", ui.WaitMapName.text);
        Assert.Equal("1/" + PhotonNetwork.room.maxPlayers, ui.WaitPlayerCount.text);

        // Bob counts as a player only once AddPlayer's SendState has reached the master, which
        // happens during the frames of the next Run.
        RoundSetup.AddPlayer("Bob", PlayerStatus.Waiting);
        StandIn.Run(10);
        Assert.Equal("2/" + PhotonNetwork.room.maxPlayers, ui.WaitPlayerCount.text);
    }

    /// <summary>
    /// Three peers join while the client waits, making four players; the round starts with no Start
    /// press, and the start broadcast carries 4.
    /// </summary>
    [Fact]
    public void MasterStartsAtTheThresholdCountsDownAndDealsTheChests()
    {
        RoundSetup.EnterGame();
        var peers = new[] { "Bob", "Ann", "Cid" }.Select(n => RoundSetup.AddPlayer(n, PlayerStatus.Waiting)).ToArray();

        // At most 60 frames, so the start has to follow the joins almost at once.
        RoundSetup.RunUntil(() => GameManager.instance.gameState == GameState.Counting, "counting", 60);
        Assert.Equal(new object[] { 4 }, Received(peers[0], "OnBroadcastGameStart").Single());
        RoundSetup.RunUntil(() => Chat.Contains("Entering game in 5 seconds."), "told of the entry", 600);
        // By the time the five-second notice shows, the room is closed to new joins.
        Assert.False(PhotonNetwork.room.open);
        // Touch input is off through the countdown and comes back with the fade into the game.
        Assert.False(UIGameDirector.mInstance.easyTouchNode.activeSelf);
        RoundSetup.RunUntil(() => GameManager.instance.gameState == GameState.Playing, "playing", 300);
        RoundSetup.RunUntil(() => UIGameDirector.mInstance.easyTouchNode.activeSelf, "touch back", 120);

        // The first child of the map prefab is where the local player stands once playing, again
        // compared without height.
        GameObject map = (GameObject)Resources.Load("Prefabs/" + WorldConfigure.MapName);
        Assert.Equal(Ground(map.transform.GetChild(0).position), Ground(PlayersManager.localPlayer.position));
        Assert.Equal(PlayerStatus.Playing, PlayersManager.localPlayer.playerStatus);
        // Of the two random chests one is culled and one stays with the two fixed ones.
        Vector3i culled = JsonUtility.FromJson<Vector3i>(((string)Received(peers[0], "OnChestPosToDestroy").Single()[0]).TrimEnd('_'));
        StandIn.Run(2);
        // Block id 0 means the culled chest's cell is now empty in the local map.
        Assert.Equal(0, PlayersManager.localPlayer.mapData.GetBlock(culled.x, culled.y, culled.z).id);
        Assert.Empty(RegisterChest.ChestsRandomPositionList);
        // 3 = 2 fixed chests + 1 surviving random chest; the other random chest was culled.
        Assert.Equal(3, RegisterChest.ChestsPositionList.Count);
        Assert.DoesNotContain(culled, RegisterChest.ChestsPositionList);
        Assert.Single(Received(peers[0], "OnSynchronizeChestData"));
        Assert.Single(Received(peers[0], "OnMsgStartGame"));
        // Every remaining chest has been filled, and index 2, the random chest added after the two
        // fixed ones, holds exactly these item ids.
        foreach (Vector3i chest in RegisterChest.ChestsPositionList)
            Assert.NotEmpty(ChestsManager.GetItemsInChest(chest).slots);
        Assert.Equal(new short[] { 352, 353, 439 }, ChestsManager.GetItemsInChest(RegisterChest.ChestsPositionList[2]).slots.Select(s => s.id));
    }

    /// <summary>
    /// Bob arrives when the countdown reads 5: the state stays Counting, startTime goes back to 0
    /// and the timer shows 15S again.
    /// </summary>
    [Fact]
    public void APlayerArrivingDuringTheCountdownRestartsIt()
    {
        RoundSetup.EnterGame();
        UIGameDirector.mInstance.StartBtnPressed();
        // Polls each frame until startTime is exactly 5, so Bob's arrival lands in the middle of
        // the countdown.
        RoundSetup.RunUntil(() => LogicPhotonStream.mInstance.startTime == 5, "counting", 300);

        RoundSetup.AddPlayer("Bob", PlayerStatus.Waiting);
        StandIn.Run(10);

        Assert.Equal(GameState.Counting, GameManager.instance.gameState);
        Assert.Equal(0, LogicPhotonStream.mInstance.startTime);
        Assert.Equal("15S", UIGameDirector.mInstance.WaitTime.text);
    }

    [Fact]
    public void PhasesFollowThePlayTime()
    {
        PhotonStandInPeer bob = RoundSetup.StartPlaying("Bob")[0];
        UIGameDirector ui = UIGameDirector.mInstance;
        // The profession the player picks from the bag in the Ready phase.
        PlayerInfoManager._instance.mPlayerInfo.playerJobID = 901;
        Vector3i chest = RegisterChest.ChestsPositionList[0];
        // The first chest is marked open so the chest-reset phase can be seen to close and refill
        // it.
        ChestsManager.UpdateChestStatus(chest, true);
        // Half-second frames: the master's play time goes up a second every second frame.
        float step = 0.51f;

        // 100 frames of 0.51 s cover about 51 s of play time, enough to reach the GetKits change
        // at playTime 21; the HUD then shows the event, the next event, 59 left and 2 players.
        RoundSetup.RunUntil(() => GameManager.instance.gamePlayingState == GamePlayingState.GetKits, "getting kits", 100, step);
        Assert.Equal(21, LogicPhotonStream.mInstance.playTime);
        Assert.Equal(new[] { "Get Kits", "Blize Star", "59", "2" }, new[] { ui.eventName.text, ui.NextEventString, ui.timer.text, ui.PlayerCount.text });

        RoundSetup.RunUntil(() => GameManager.instance.gamePlayingState == GamePlayingState.Blizestar, "in Blitz Star", 200, step);
        // Only the non-empty slots are compared, in bag order; item 260 comes with a
        // nonPersistentCount of 5.
        Assert.Equal(new[] { 267, 299, 260 }, BagContainer.instance.GetItems().Where(i => i.id != 0).Select(i => i.id));
        Assert.Equal(5, BagContainer.instance.GetItems().Single(i => i.id == 260).nonPersistentCount);

        RoundSetup.RunUntil(() => GameManager.instance.gamePlayingState == GamePlayingState.ChestReaet, "chests reset", 400, step);
        StandIn.Run(2);
        // The reset sends Bob a second chest sync after the one at the start, and the chest opened
        // before is closed again with items in it.
        Assert.Equal(2, Received(bob, "OnSynchronizeChestData").Count);
        Assert.False(ChestsManager.GetItemsInChest(chest).isOpen);
        Assert.NotEmpty(ChestsManager.GetItemsInChest(chest).slots);

        RoundSetup.RunUntil(() => GameManager.instance.gamePlayingState == GamePlayingState.DeathMatch, "in the death match", 200, step);
        // In the death match the dead overlay is faded in and the local player stands on one of
        // the DeathMatch prefab's child points.
        Assert.True(ui.deadBg.alpha > 0f);
        GameObject points = (GameObject)Resources.Load("Prefabs/DeathMatch_" + WorldConfigure.MapName);
        Assert.Contains(Ground(PlayersManager.localPlayer.position), points.transform.Cast<Transform>().Select(p => Ground(p.position)));
        // Every point can be drawn, the last one too.
        var drawn = new HashSet<Vector2>();
        // Each GoDeathMatch call moves the local player to a drawn point, and the set keeps the
        // distinct ground positions, whose count must reach childCount.
        for (int i = 0; i < 60; i++)
        {
            GameManager.instance.GoDeathMatch();
            drawn.Add(Ground(PlayersManager.localPlayer.position));
        }
        Assert.Equal(points.transform.childCount, drawn.Count);
        // One more frame updates the HUD: the death match has no next event and its timer reads
        // unlimit.
        StandIn.Step(step);
        Assert.Equal(new[] { "Death Match", "", "unlimit" }, new[] { ui.eventName.text, ui.NextEventString, ui.timer.text });
    }

    [Fact]
    public void GameOverShowsTheResultThenANewRoundWaits()
    {
        PhotonStandInPeer bob = RoundSetup.StartPlaying("Bob")[0];
        Vector3i culled = JsonUtility.FromJson<Vector3i>(((string)Received(bob, "OnChestPosToDestroy").Single()[0]).TrimEnd('_'));

        // With Bob Flying, the local player wins the round within 60 frames; the broadcast to Bob
        // carries "1^" followed by the local name.
        RoundSetup.SendState(bob, new Vector3(10, 4.5f, 10), PlayerStatus.Flying);
        RoundSetup.RunUntil(() => GameManager.instance.gameState == GameState.GameOver, "over", 60);
        StandIn.Run(15);
        Assert.Equal("System^ Game Over! You are the winner.", UIMessageManager.mInstance.systemMsgText.text);
        Assert.Equal("1^" + UserDataKit.GetPlayerName(), (string)Received(bob, "OnBroadcastGameOver").Single()[0]);
        // Each client words the result for its own player.
        Assert.Empty(Received(bob, "OnAddOneSystemMessage"));

        // After the 30-second notice, up to 1200 frames (40 s) for Waiting, and then the map
        // reload must reach 100.
        RoundSetup.RunUntil(() => Chat.Contains("New round in 30 seconds."), "told of the new round", 300);
        RoundSetup.RunUntil(() => GameManager.instance.gameState == GameState.Waiting, "waiting", 1200);
        RoundSetup.RunUntil(() => WorldGenerator.GetLoadMapProcess() == 100, "reloaded", 300);

        GameObject birth = (GameObject)Resources.Load("Prefabs/Birth_Point_" + WorldConfigure.MapName);
        // The new round resets the start: birth point, Waiting, no phase, countdown 0, room open,
        // waiting panel shown.
        Assert.Equal(Ground(birth.transform.position), Ground(PlayersManager.localPlayer.position));
        Assert.Equal(PlayerStatus.Waiting, PlayersManager.localPlayer.playerStatus);
        Assert.Equal(GamePlayingState.Null, GameManager.instance.gamePlayingState);
        Assert.Equal(0, LogicPhotonStream.mInstance.startTime);
        Assert.True(PhotonNetwork.room.open);
        Assert.True(UIGameDirector.mInstance.WaitPlayerCountBG.activeSelf);
        // Both random chests are registered again, and the culled cell holds 54 again, which the
        // block set names Chest.
        Assert.Equal(2, RegisterChest.ChestsRandomPositionList.Count);
        Assert.Equal(54, PlayersManager.localPlayer.mapData.GetBlock(culled.x, culled.y, culled.z).id);
    }

    [Fact]
    public void TheNewRoundLoadsBackToTheWaitingScreenAndStartsAgain()
    {
        // Round two starts only by pressing Start, unlike the four-player auto start.
        PhotonStandInPeer bob = RoundSetup.StartPlaying("Bob")[0];
        RoundSetup.SendState(bob, new Vector3(10, 4.5f, 10), PlayerStatus.Flying);
        RoundSetup.RunUntil(() => GameManager.instance.gameState == GameState.GameOver, "over", 60);
        RoundSetup.RunUntil(() => GameManager.instance.gameState == GameState.Waiting, "waiting", 1500);
        RoundSetup.RunUntil(() => WorldGenerator.GetLoadMapProcess() == 100, "reloaded", 300);
        StandIn.Run(15);

        // Two players in a room of 16 are below the auto-start threshold: the master presses Start.
        UIGameDirector ui = UIGameDirector.mInstance;
        // After the reload, the root view, touch input, waiting panel and Start button are shown,
        // and the loading view is hidden.
        Assert.Equal(new[] { true, false, true, true, true }, new[] { ui.m_RootView, ui.m_LoadingView, ui.easyTouchNode, ui.WaitPlayerCountBG, ui.startBtnObj }.Select(o => o.activeSelf));
        // Bob is sent as Waiting before Start, because his last state from round one was Flying.
        RoundSetup.SendState(bob, new Vector3(10, 4.5f, 10), PlayerStatus.Waiting);
        ui.StartBtnPressed();
        RoundSetup.RunUntil(() => GameManager.instance.gameState == GameState.Playing, "playing round 2", 900);
    }

    [Fact]
    public void ChatReachesEveryClientColoursSystemLinesAndExpires()
    {
        RoundSetup.EnterGame();
        PhotonStandInPeer bob = RoundSetup.AddPlayer("Bob", PlayerStatus.Waiting);
        StandIn.Run(2);
        // The join notice is the first line, coloured gold by [FFD700] and closed by [-].
        Assert.Equal("[FFD700][System]: Bob join the room.[-]", Chat.Split('\n')[0]);

        UIGameDirector.mInstance.OnChatInputSubmit(Input(string.Empty));
        UIGameDirector.mInstance.OnChatInputSubmit(Input("hello"));
        // Bob sends name^ text to All; each client shows it as [name]: text.
        bob.RPC(Scenes.LogicRPCViewID, "OnAddOneChatMessage", PhotonTargets.All, "Bob^ hi");
        StandIn.Run(2);
        // The local message reached Bob as its name followed by "^ hello".
        Assert.Contains(new object[] { UserDataKit.GetPlayerName() + "^ hello" }, Received(bob, "OnAddOneChatMessage"));
        Assert.Contains("[" + UserDataKit.GetPlayerName() + "]: hello", Chat.Split('\n'));
        Assert.Contains("[Bob]: hi", Chat.Split('\n'));

        for (int i = 1; i <= 7; i++)
            UIGameDirector.mInstance.OnChatInputSubmit(Input("line " + i));
        StandIn.Run(2);
        Assert.Equal(Enumerable.Range(2, 6).Select(i => "[" + UserDataKit.GetPlayerName() + "]: line " + i), Chat.Split('\n'));

        // Eight seconds of frames empty the chat.
        StandIn.Run(8 * 30);
        Assert.Equal(string.Empty, Chat);
    }

    [Fact]
    public void SystemMessagesKeepTheLastFourForSevenSeconds()
    {
        RoundSetup.EnterGame();
        PhotonStandInPeer bob = RoundSetup.AddPlayer("Bob", PlayerStatus.Waiting);
        // Five notices in a row, but the display keeps only the newest four, oldest first.
        for (int i = 1; i <= 5; i++)
            bob.RPC(Scenes.LogicRPCViewID, "OnAddOneSystemMessage", PhotonTargets.All, "notice " + i);
        StandIn.Run(2);
        Assert.Equal("notice 2\nnotice 3\nnotice 4\nnotice 5", UIMessageManager.mInstance.systemMsgText.text);

        // Still shown after 6 s and gone after 8 s, so the notices expire between the two.
        StandIn.Run(6 * 30);
        Assert.NotEqual(string.Empty, UIMessageManager.mInstance.systemMsgText.text);
        StandIn.Run(2 * 30);
        Assert.Equal(string.Empty, UIMessageManager.mInstance.systemMsgText.text);
    }

    [Fact]
    public void APeersPlayerAppearsMovesAndLeaves()
    {
        RoundSetup.EnterGame();
        PhotonStandInPeer bob = RoundSetup.AddPlayer("Bob", PlayerStatus.Waiting);
        // Players are looked up by the peer's player ID as a string.
        string id = bob.Player.ID.ToString();
        // skin002 and helmet 310 go into the skin and helmet fields of the state, and the remote
        // model takes both.
        RoundSetup.SendState(bob, new Vector3(10, 4.5f, 12), PlayerStatus.Waiting, "skin002", 310);
        StandIn.Run(10);

        PlayerRemote remote = Assert.IsType<PlayerRemote>(PlayersManager.GetPlayerByIdentify(id));
        Assert.Equal("Bob", remote.nickName);
        Assert.Equal(new Vector3(10, 4.5f, 12), remote.transform.position);
        Assert.Equal(PlayerStatus.Waiting, remote.playerStatus);
        Assert.Equal("skin002", remote.skinName);
        Assert.Equal(310, remote.equipedHelmet);
        Assert.Contains("Player <Bob> entered the room.", Chat);
        // The master sends every player's state out to all, its own with it.
        string[] states = ((string)Received(bob, "OnMsgUpdatePlayers").Last()[0]).Split('\n');
        Assert.Contains(PhotonNetwork.player.ID.ToString(), states);
        Assert.Contains(states, s => s.Contains("\t" + UserDataKit.GetPlayerName() + "\t"));

        // On a device whose locale writes a decimal comma, states still travel with a decimal point; Ann stops while
        // Bob still walks, and her model stands still.
        PhotonStandInPeer ann = RoundSetup.AddPlayer("Ann", PlayerStatus.Waiting);
        StandIn.Run(10);
        // A copy of the invariant culture with a comma for decimals and a dot for grouping;
        // TestScene's Dispose restores the original culture.
        CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        // Ann moves 0.1 on z and Bob 2 on x; PlayerState formats with the invariant culture
        // whatever the current one is.
        RoundSetup.SendState(ann, new Vector3(10, 4.5f, 10.1f), PlayerStatus.Waiting);
        RoundSetup.SendState(bob, new Vector3(12, 4.5f, 12), PlayerStatus.Playing, "skin002", 310);
        StandIn.Run(6);
        // Bob's model moves toward x = 12 over several frames: partway after 6 frames, past 11
        // after 12, exactly there after 42.
        Assert.InRange(remote.transform.position.x, 10.01f, 10.99f);
        StandIn.Run(6);
        Assert.InRange(remote.transform.position.x, 11f, 11.99f);
        Assert.True(PlayersManager.GetPlayerByIdentify(ann.Player.ID.ToString()).playerModel.isStatic);
        StandIn.Run(30);
        Assert.Equal(new Vector3(12, 4.5f, 12), remote.transform.position);
        Assert.Equal(PlayerStatus.Playing, remote.playerStatus);

        ann.LeaveRoom();
        bob.LeaveRoom();
        // Once both have left, only the local player is counted, Bob's model is hidden and the
        // leave notice is in the chat.
        StandIn.Run(2);
        Assert.Null(PlayersManager.GetPlayerByIdentify(id));
        Assert.Equal(1, PlayersManager.allPlayersCount);
        Assert.False(remote.isVisible);
        Assert.Contains("[System]: Bob leave the room.", Chat);
    }

    [Fact]
    public void AClientInAnotherRoomFollowsItsMaster()
    {
        // The host is the master of a SeaIsland room, and EnterGame reads that map from the room's
        // map property.
        PhotonStandInPeer host = RoundSetup.HostRoom("Host", "Hosted", "SeaIsland");
        RoundSetup.EnterGame("Hosted");
        Assert.False(PhotonNetwork.isMasterClient);
        Assert.Equal("SeaIsland", UIGameDirector.mInstance.WaitMapName.text);
        // The host's update is its ID line followed by its state, so the client creates a player
        // named Host.
        host.RPC(Scenes.MsgUpdatePlayersViewID, "OnMsgUpdatePlayers", PhotonTargets.All, host.Player.ID + "\n" + RoundSetup.PlayerState(new Vector3(14, 4.5f, 12), PlayerStatus.Waiting, "Host"));
        StandIn.Run(10);
        // The client sends its own state to the host, as master, and the name appears between
        // tabs.
        Assert.Contains(Received(host, "OnMsgUpdatePlayer"), a => ((string)a[0]).Contains("\t" + UserDataKit.GetPlayerName() + "\t"));
        Assert.Equal("Host", PlayersManager.GetPlayerByIdentify(host.Player.ID.ToString()).nickName);

        // The start message went before this client came: the streamed start time starts its countdown.
        for (int t = 1; t <= 16 && GameManager.instance.gameState != GameState.Playing; t++)
        {
            // Streams start time t on the logic stream view and runs 31 frames, just over a
            // second; the state must never drop back to Waiting, and by t = 16 it must be Playing.
            host.Stream(Scenes.LogicPhotonStreamViewID, 0, t);
            StandIn.Run(31);
            Assert.NotEqual(GameState.Waiting, GameManager.instance.gameState);
        }
        Assert.Equal(GameState.Playing, GameManager.instance.gameState);

        host.RPC(Scenes.LogicRPCViewID, "OnChestPosToDestroy", PhotonTargets.All, "{\"x\":10,\"y\":5,\"z\":10}_");
        // Chests are separated by ^ and items within a chest by ~, each item written as JSON with
        // id, count, slot and durability.
        string chests = "{\"id\":268,\"count\":1,\"slot\":0,\"durability\":0}~{\"id\":297,\"count\":3,\"slot\":0,\"durability\":0}^{\"id\":262,\"count\":5,\"slot\":1,\"durability\":0}~{\"id\":352,\"count\":1,\"slot\":0,\"durability\":0}";
        host.RPC(Scenes.LogicRPCViewID, "OnSynchronizeChestData", PhotonTargets.All, chests);
        host.RPC(Scenes.MsgStartGameViewID, "OnMsgStartGame", PhotonTargets.All);
        StandIn.Run(2);
        // The second chest's slots read 297 then 262, and after the cull three chests remain.
        Assert.Equal(new short[] { 297, 262 }, ChestsManager.GetItemsInChest(RegisterChest.ChestsPositionList[1]).slots.Select(s => s.id));
        Assert.Equal(3, RegisterChest.ChestsPositionList.Count);
    }

    [Fact]
    public void ADroppedConnectionCountsDownSavesTheTimeAndExits()
    {
        RoundSetup.StartPlaying("Bob");
        StandIn.Run(100);
        // Play time after 100 frames is positive, and it is saved to UserDataKit as soon as the
        // disconnect countdown begins.
        int played = LogicPhotonStream.mInstance.playTime;
        Assert.True(played > 0);

        PhotonNetwork.Disconnect();
        // The countdown message starts at 5 seconds and must reach 1 within another 150 frames.
        RoundSetup.RunUntil(() => Chat.Contains("Disconnected. Exit in 5 seconds."), "counting down", 150);
        Assert.Equal(played, UserDataKit.GetGameTime());
        RoundSetup.RunUntil(() => Chat.Contains("Disconnected. Exit in 1 seconds."), "at the last second", 150);
        // The exit runs once: the stand-in prints exceptions of the scripts to standard error.
        var errors = new StringWriter();
        TextWriter stderr = System.Console.Error;
        System.Console.SetError(errors);
        try
        {
            // Up to 100 frames to get back to the Lobby, with standard error captured the whole
            // time and restored in finally.
            RoundSetup.RunUntil(() => SceneManager.GetActiveScene().name == "Lobby", "back in the lobby", 100);
        }
        finally { System.Console.SetError(stderr); }
        Assert.DoesNotContain("Exception", errors.ToString());

        // The object tagged Map has been destroyed, and leaving did not change the saved play
        // time.
        Assert.Null(GameObject.FindWithTag("Map"));
        Assert.Equal(played, UserDataKit.GetGameTime());

        // A new room of one: the players of the last game are gone.
        RoundSetup.RunUntil(() => UILobbyDirector.mInstance.newRoomViewBtn.gameObject.activeSelf, "in the lobby");
        UILobbyDirector.mInstance.CreateNewRoom();
        RoundSetup.RunUntil(() => SceneManager.GetActiveScene().name == "Game", "in the Game scene");
        StandIn.Run(2);
        // The new room counts only the local player, both in PlayersManager and on the waiting
        // panel.
        Assert.Equal(1, PlayersManager.allPlayersCount);
        Assert.Equal("1/" + PhotonNetwork.room.maxPlayers, UIGameDirector.mInstance.WaitPlayerCount.text);
    }

}
