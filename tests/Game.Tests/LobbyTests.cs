/*
 * Drives the Lobby scene through UILobbyDirector the way a player would. The tests cover
 * connecting, choosing a region, the paged and searchable room list, creating and joining rooms,
 * and leaving. Each test enters through Home with EnterLobby. PeerRoom then puts rooms made by
 * other peers on the PhotonStandIn server, and StandIn.Run advances enough frames for the lobby's
 * timed refresh to list them. Rows and RowNames read the list back from the scroll grid's
 * children, in their on-screen order, so row assertions depend on that order.
 */
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The Lobby screen's jobs, from the example's Lobby scene reached through Home's Play button, over the Photon
// stand-in; other players are peers of the stand-in server.
public class LobbyTests : TestScene
{
    // A little over the 2 s between two room list refreshes.
    const int RefreshFrames = 70;

    // The chosen map is static: each test starts from the default one.
    public LobbyTests()
    {
        // Several tests assert on WorldConfigure.MapName after a join or create, so a value left
        // by an earlier test would make them pass or fail by accident.
        WorldConfigure.MapName = UserDataKit.mapNameArray[0];
    }

    // Home's Play button fades into the Lobby, which connects and joins the lobby on its next frame.
    static UILobbyDirector EnterLobby()
    {
        Load("Home");
        UIHomeDirector.mInstance.PlayBtnPressed();
        // Thirty frames cover the fade from Home and the connect-and-join on the lobby's following
        // frame, so callers can use the returned director at once.
        StandIn.Run(30);
        return UILobbyDirector.mInstance;
    }

    // A room made by another player, with the properties the lobby lists (the password hashed as the game lists it).
    static PhotonStandInPeer PeerRoom(string name, string map, string password = "", byte maxPlayers = 8, CloudRegionCode? region = null)
    {
        Hashtable properties = new Hashtable();
        properties.Add("map", map);
        properties.Add("roundTime", 20);
        // Any non-empty password marks the room locked, so the default "" gives an open room whose
        // row shows RoomStatus_Valid.
        properties.Add("enablePassword", password != string.Empty);
        // The hash is taken over the room name as well as the password. A join therefore succeeds
        // only when the typed password, hashed with this room's name, gives the same string.
        properties.Add("password", ToolClass.HashPassword(name, password));
        // A null region leaves the peer on the default region. That is why the eu room in the
        // servers test appears only after the EU button is pressed.
        PhotonStandInPeer peer = PhotonStandIn.AddPeer("Host of " + name, null, region);
        // Only keys named in customRoomPropertiesForLobby reach the lobby's room list. Without
        // them, rows could not show the map or the locked status.
        peer.CreateRoom(name, new RoomOptions { maxPlayers = maxPlayers, customRoomProperties = properties, customRoomPropertiesForLobby = new[] { "map", "roundTime", "enablePassword", "password" } });
        return peer;
    }

    static List<UIRoom> Rows(UILobbyDirector lobby)
    {
        List<UIRoom> rows = new List<UIRoom>();
        // Iterating a Transform yields its children in hierarchy order. Every child is assumed to
        // carry a UIRoom.
        foreach (Transform row in lobby.m_RoomsScrollGridNode)
            rows.Add(row.GetComponent<UIRoom>());
        return rows;
    }

    static string[] RowNames(UILobbyDirector lobby)
    {
        return Rows(lobby).Select(row => row.nameLabel.text).ToArray();
    }

    /// <summary>
    /// The submit handlers read the value from the UIInput they are given, so a fresh object set to
    /// the wanted text is enough.
    /// </summary>
    static UIInput Input(string value)
    {
        UIInput input = new GameObject("Input").AddComponent<UIInput>();
        input.value = value;
        return input;
    }

    /// <summary>
    /// The frame counts trace the reconnect cycle. 33 frames after the disconnect the label reads
    /// "Connecting", and after 31 more it reads "Connecting." while still offline. 36 more frames
    /// bring the reconnect, which clears the label and lets the create view open again.
    /// </summary>
    [Fact]
    public void ConnectsOnEntryAndReconnectsEveryThreeSecondsWhileTheLabelCycles()
    {
        UILobbyDirector lobby = EnterLobby();
        Assert.True(PhotonNetwork.connected);
        Assert.True(lobby.newRoomViewBtn.gameObject.activeSelf);
        Assert.Equal(string.Empty, lobby.usConnecting.text);

        PhotonNetwork.Disconnect();
        StandIn.Run(33);
        Assert.Equal("Connecting", lobby.usConnecting.text);
        // While offline, ToCreateView leaves the new-room view closed.
        lobby.ToCreateView();
        Assert.False(lobby.m_NewRoomView.activeSelf);
        StandIn.Run(31);
        Assert.Equal("Connecting.", lobby.usConnecting.text);
        Assert.False(PhotonNetwork.connected);

        StandIn.Run(36);
        Assert.True(PhotonNetwork.connected);
        Assert.Equal(string.Empty, lobby.usConnecting.text);
        lobby.ToCreateView();
        Assert.True(lobby.m_NewRoomView.activeSelf);
    }

    [Fact]
    public void TheServersViewPingsTheRegionsAndARegionButtonListsThatRegionsRooms()
    {
        UILobbyDirector lobby = EnterLobby();
        PeerRoom("Prairie", "DreamLords");
        PeerRoom("Alps", "SeaIsland", region: CloudRegionCode.eu);
        StandIn.Run(RefreshFrames);
        Assert.Equal(new[] { "Prairie" }, RowNames(lobby));
        // The region buttons stay disabled until the servers view has pinged the regions.
        Assert.All(lobby.ServerBtn, button => Assert.False(button.enabled));

        lobby.ToServersView();
        StandIn.Run(5);
        Assert.All(lobby.ServerBtn, button => Assert.True(button.enabled));
        // All regions share one ping sprite here because every region of the PhotonStandIn server
        // answers alike.
        Assert.All(lobby.regionSprite, sprite => Assert.Equal("ping_5", sprite.spriteName));

        // "Image Button(EU)".
        lobby.ServerBtnPressed(lobby.ServerBtn[1].gameObject);
        StandIn.Run(RefreshFrames);
        Assert.Equal(CloudRegionCode.eu, PhotonNetwork.PhotonServerSettings.PreferredRegion);
        Assert.True(lobby.newRoomViewBtn.gameObject.activeSelf);
        Assert.Equal(new[] { "Alps" }, RowNames(lobby));
    }

    [Fact]
    public void TheRoomListShowsTwentyRowsAPageAndTheSearchFiltersThem()
    {
        UILobbyDirector lobby = EnterLobby();
        PeerRoom("Castle", "SeaIsland", "1234");
        // With maxPlayers 1 the host alone fills the room, so its row gets RoomStatus_Invalid.
        // Castle's password gives RoomStatus_Locked.
        PeerRoom("Room 2", "DreamLords", maxPlayers: 1);
        // Rooms 3 to 21 add 19 rooms to the first two, 21 in all: a full page of 20 and "Room 21"
        // alone on page two.
        for (int i = 3; i <= 21; i++)
            PeerRoom("Room " + i, "DreamLords");
        StandIn.Run(RefreshFrames);

        List<UIRoom> rows = Rows(lobby);
        Assert.Equal(20, rows.Count);
        Assert.Equal("[FFD700]SeaIsland[-]", rows[0].mapLabel.text);
        // Only the host is in each room, out of the default maximum of 8.
        Assert.Equal("1/8", rows[0].playerCountLabel.text);
        Assert.Equal(new[] { "RoomStatus_Locked", "RoomStatus_Invalid", "RoomStatus_Valid" }, rows.Take(3).Select(row => row.statusSprite.spriteName));
        lobby.NextPageBtnPressed();
        StandIn.Step();
        Assert.Equal(new[] { "Room 21" }, RowNames(lobby));
        lobby.PrePageBtnPressed();
        StandIn.Step();
        Assert.Equal(20, Rows(lobby).Count);

        lobby.SearchBtnPressed();
        Assert.True(lobby.m_SearchView.activeSelf);
        lobby.searchInput.value = "Castle";
        lobby.SearchOkBtnPressed();
        StandIn.Run(RefreshFrames);
        Assert.Equal(new[] { "Castle" }, RowNames(lobby));
        Assert.Equal("Search Result", lobby.roomViewTitleLabel.text);
        // Leaving the search restores the unfiltered list after the next refresh.
        lobby.SearchBackPressed();
        StandIn.Run(RefreshFrames);
        Assert.Equal(20, Rows(lobby).Count);

        lobby.SearchBtnPressed();
        lobby.searchInput.value = "Tower";
        lobby.SearchOkBtnPressed();
        StandIn.Run(RefreshFrames);
        // A keyword that matches no room empties the grid and shows the no-result tip instead.
        Assert.Empty(Rows(lobby));
        Assert.Equal("No result is found.Please change the keywords and try again.", lobby.noRoomResultTipLabel.text);
    }

    /// <summary>
    /// From the default settings, one MapNameBtnPressed selects SeaIsland and one
    /// MaxPlayerBtnPressed selects 8. The slider is then moved to 0.5, which shows 20 minutes, and
    /// finally to 1, which stores 30 in roundTime.
    /// </summary>
    [Fact]
    public void CreatingARoomMakesItOnTheServerWithItsSettings()
    {
        UILobbyDirector lobby = EnterLobby();
        lobby.ToCreateView();
        lobby.MapNameBtnPressed();
        Assert.Equal(">>> SeaIsland <<<", lobby.m_MapNameLabel.text);
        lobby.MaxPlayerBtnPressed();
        Assert.Equal("Max Player :  8", lobby.m_MaxPlayerLabel.text);
        Assert.Equal(3, ManagerDataKit.GetGameStartNum());
        Assert.Equal(8, ManagerDataKit.GetGameMaxPlayerNum());
        UIToggle toggle = new GameObject("Toggle").AddComponent<UIToggle>();
        toggle.value = true;
        lobby.PasswordToggleValueChanged(toggle);
        lobby.PasswordInputSubmit(Input("1234"));
        lobby.RoomNameInputSubmit(Input("Glass House"));
        lobby.PlayNameInputSubmit(Input("Steve"));
        lobby.m_RoundTimeSlider.value = 0.5f;
        lobby.RoundTimeSliderValueChanged();
        Assert.Equal(">>> 20 mins <<<", lobby.m_RoundTimeLabel.text);
        lobby.m_RoundTimeSlider.value = 1f;
        lobby.RoundTimeSliderValueChanged();

        lobby.CreateNewRoom();
        Assert.True(lobby.m_LoadingView.activeSelf);
        StandIn.Step();

        Room room = PhotonNetwork.room;
        // The typed name "Glass House" reaches the server masked as "Gl*** House".
        Assert.Equal("Gl*** House", room.name);
        Assert.Equal(8, room.maxPlayers);
        Assert.Equal("SeaIsland", room.customProperties["map"]);
        Assert.Equal(30, room.customProperties["roundTime"]);
        Assert.Equal(true, room.customProperties["enablePassword"]);
        // The room lists its password only as a hash of it.
        Assert.DoesNotContain("1234", (string)room.customProperties["password"]);
        Assert.NotEmpty((string)room.customProperties["password"]);
        Assert.Equal("Steve", PhotonNetwork.playerName);
        Assert.Equal("SeaIsland", WorldConfigure.MapName);
    }

    [Fact]
    public void APasswordRoomIsJoinedWithItsPasswordOnly()
    {
        UILobbyDirector lobby = EnterLobby();
        PhotonStandInPeer host = PeerRoom("Castle", "SeaIsland", "1234");
        StandIn.Run(RefreshFrames);

        // Clicking a locked row opens the password view rather than joining.
        Rows(lobby)[0].OnClick();
        Assert.True(lobby.m_PasswordView.activeSelf);
        lobby.passwordInput.value = "4321";
        lobby.PasswordJoinBtnPressed();
        StandIn.Step();
        // A wrong password shows the error tip and leaves the client outside any room. Going back
        // hides the tip, so the next attempt starts clean.
        Assert.True(lobby.m_PasswordErrorTipObj.activeSelf);
        Assert.Null(PhotonNetwork.room);
        lobby.PasswordJoinBackPressed();
        Assert.False(lobby.m_PasswordErrorTipObj.activeSelf);
        Assert.True(lobby.m_RoomsView.activeSelf);

        Rows(lobby)[0].OnClick();
        lobby.passwordInput.value = "1234";
        lobby.PasswordJoinBtnPressed();
        StandIn.Step();
        Assert.Equal("Castle", PhotonNetwork.room.name);
        // The successful join puts two players in the host's room: the host and this client.
        Assert.Equal(2, host.PlayerList.Length);
        Assert.Equal("SeaIsland", WorldConfigure.MapName);
    }

    [Fact]
    public void ARandomJoinLoadsTheJoinedRoomsMap()
    {
        UILobbyDirector lobby = EnterLobby();
        PeerRoom("Island", "SeaIsland");

        lobby.RandomBtnPressed();
        StandIn.Step();
        Assert.Equal("Island", PhotonNetwork.room.name);
        Assert.Equal("SeaIsland", WorldConfigure.MapName);
        // After the random join, the joined room's map is loaded into the scene, found through its
        // "Map" tag.
        Assert.NotNull(GameObject.FindWithTag("Map"));
    }

    [Fact]
    public void AFailedJoinOrCreateGoesBackToTheRoomList()
    {
        UILobbyDirector lobby = EnterLobby();
        PeerRoom("Castle", "SeaIsland", maxPlayers: 2);
        StandIn.Run(RefreshFrames);
        // Alex fills Castle's second and last place after the list was refreshed, so the row still
        // offers a join that the server then refuses.
        PhotonStandIn.AddPeer("Alex").JoinRoom("Castle");

        Rows(lobby)[0].OnClick();
        Assert.True(lobby.m_LoadingView.activeSelf);
        StandIn.Step();
        Assert.Null(PhotonNetwork.room);
        Assert.True(lobby.m_RoomsView.activeSelf);
        Assert.False(lobby.m_LoadingView.activeSelf);

        // Creating a room whose name is already taken fails in the same way, returning to the room
        // list.
        lobby.ToCreateView();
        lobby.RoomNameInputSubmit(Input("Castle"));
        lobby.CreateNewRoom();
        StandIn.Step();
        Assert.Null(PhotonNetwork.room);
        Assert.True(lobby.m_RoomsView.activeSelf);
    }

    [Fact]
    public void JoiningARoomShowsTheLoadingProgressThenTheGameWithItsMap()
    {
        UILobbyDirector lobby = EnterLobby();
        PhotonStandInPeer host = PeerRoom("Island", "SeaIsland");
        StandIn.Run(RefreshFrames);

        Rows(lobby)[0].OnClick();
        Assert.Equal(8, ManagerDataKit.GetGameMaxPlayerNum());
        List<string> shown = new List<string>();
        // The loop is capped at 1000 steps so a load that never finishes ends the test instead of
        // hanging it. It records the label once per frame until the scene changes.
        for (int i = 0; i < 1000 && SceneManager.GetActiveScene().name == "Lobby"; i++)
        {
            StandIn.Step();
            shown.Add(lobby.mLoadingLabel.text);
        }

        // At least one intermediate percentage must have been shown, not only the start and end
        // values.
        Assert.Contains(shown, text => text.StartsWith("Loading...[") && text != "Loading...[0%]" && text != "Loading...[100%]");
        Assert.Equal("Loading...[100%]", shown.Last());
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal("SeaIsland", WorldConfigure.MapName);
        Assert.NotNull(GameObject.FindWithTag("Map"));
        Assert.Equal(100, WorldGenerator.GetLoadMapProcess());
        Assert.Equal(2, host.PlayerList.Length);
    }

    [Fact]
    public void HomeDisconnectsAndGoesBackToHome()
    {
        UILobbyDirector lobby = EnterLobby();
        // The disconnect and the interstitial flag are set at once, before the 120 frames of the
        // return to Home.
        lobby.HomeBtnPressed();
        Assert.False(PhotonNetwork.connected);
        Assert.True(AdsController.mInstance.needShowInterstitial);

        StandIn.Run(120);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        // The client must still be offline once Home is active, meaning the lobby's reconnect
        // cycle has stopped.
        Assert.False(PhotonNetwork.connected);
    }
}
