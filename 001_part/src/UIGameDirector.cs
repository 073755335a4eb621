/*
 * Runs the in-game heads-up UI for a multiplayer round. It switches between the root, pause, bag,
 * chest, setting and loading panels, and fills the 33-slot inventory, bag and chest grids and the
 * six-slot toolbar. It also keeps the armor icons and armor bar current and posts countdowns as
 * local chat lines. A static instance is registered in Awake so other code can reach it, and
 * curView records the shown panel so SwitchView knows which one to leave. Update calls a fixed
 * chain of frame timers. Most of them add Time.deltaTime and act once per interval, reading shared
 * state from GameManager, PlayersManager and LogicPhotonStream.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIGameDirector : MonoBehaviour
{
    /// <summary>
    /// Only the first instance to wake registers itself here, and only that registered instance
    /// clears it again in OnDestroy.
    /// </summary>
    public static UIGameDirector mInstance;
    //-------------------------------------------------------------------------
    // 用于刷新PlayerListNode
    #region Refresh PlayerListNode

    public UIPanel playerScrollViewPanel;
    public GameObject playerItemPrefab;
    public Transform m_playerScrollGridNode;
    public GameObject easyTouchNode;
    /// <summary>
    /// True only after SwitchView has targeted the pause view. It is the gate for rebuilding the
    /// player list in UpdatePlayerList.
    /// </summary>
    bool isPauseNode = false;
    float palyerListRefreshTime = 0.0f;
    /// <summary>
    /// Set in Start from the example sprite's width divided by 1190. For example, a width of 595
    /// gives 0.5, and that value is passed to every player row.
    /// </summary>
    float playerUIScale = 1f;
    [SerializeField]
    float palyerListIntervalTime = 3f;   // playerList每隔一段时间刷新
    /// <summary>
    /// The identity check stops a second, unregistered instance from clearing the reference that
    /// the registered one still holds.
    /// </summary>
    private void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }
    private void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
        // The armor fill is emptied before the first frame. playerNumCanStart must be read before
        // InitBlitzUI, because that method compares the player count against it.
        SetPlayerArmorBar(0);
        playerNumCanStart = ManagerDataKit.GetGameStartNum();
        InitBlitzUI();
    }
    private void Start()
    {
        // The scale is measured from the example sprite before its parent object is destroyed on
        // the next line, so these two steps cannot swap order.
        playerUIScale = playerInfoExample.GetComponent<UISprite>().width / 1190f;
        Destroy(playerInfoExample.transform.parent.gameObject);
        // The UI starts with the root view as the only one of these panels shown, which matches
        // curView's initial RootView.
        m_RootView.SetActive(true);
        m_PauseView.SetActive(false);
        m_BagView.SetActive(false);
        m_ChestView.SetActive(false);
        m_SettingView.SetActive(false);
        m_LoadingView.SetActive(false);
        // The bag panel's window width is divided by 1280. A 1920-wide window gives 1.5, so each
        // 80-unit slot step in the grids becomes 120.
        bagItemUIScale = m_BagView.GetComponent<UIPanel>().GetWindowSize().x / 1280f;
        RefreshToolBar();
        // The chest manager is given its IChest implementation here, before OpenChest or
        // CloseChest can query any chest.
        IChest chest = new MyChest();
        ChestsManager.InitIChestManager(chest);
        // The local player's move speed is copied from player info, so PlayersManager.localPlayer
        // must already exist when Start runs.
        PlayersManager.localPlayer.playerMotor.moveSpeed = PlayerInfoManager._instance.GetPlayerInfoSpeed();
        // When sound is off in user data, the audio listener is disabled and the audio manager
        // object is deactivated.
        if (!UserDataKit.GetSound())
        {
            UISettingDirector.mInstance.audioListener.enabled = false;
            UISettingDirector.mInstance.audioManager.SetActive(false);
        }
    }
    /// <summary>
    /// While the pause view is open, the rows are rebuilt every palyerListIntervalTime seconds (3
    /// by default). All old rows are destroyed, one row is created per player, and
    /// UIGrid.Reposition then lays them out in order.
    /// </summary>
    void UpdatePlayerList()
    {
        if (isPauseNode)
        {
            palyerListRefreshTime += Time.deltaTime;

            if (palyerListRefreshTime > palyerListIntervalTime)
            {
                palyerListRefreshTime = 0.0f;
                NGUITools.DestroyChildren(m_playerScrollGridNode);

                for (var i = 0; i < PlayersManager.allPlayers.Count; ++i)
                {
                    var obj = (GameObject)GameObject.Instantiate(playerItemPrefab);
                    // Setting the parent keeps the world scale, which changes the local scale, so
                    // localScale is forced back to one after parenting.
                    obj.transform.parent = m_playerScrollGridNode;
                    obj.transform.localScale = Vector3.one;

                    obj.GetComponent<UIPlayer>().UpdateData(PlayersManager.allPlayers[i].nickName, PlayersManager.allPlayers[i].playerStatus,playerUIScale);
                }

                m_playerScrollGridNode.GetComponent<UIGrid>().Reposition();
            }
        }
    }
    #endregion

    // -------------------------------------------------------------------------
    // UI Change Panel
    #region UI Change Panel
    public enum CurViewTag
    {
        /// <summary>
        /// The values start at 1. SwitchView maps each tag except ToolView to a panel object. An
        /// unmapped tag falls to the default case, which leaves the previous panel reference in
        /// place.
        /// </summary>
        RootView = 1,
        PauseView = 2,
        BagView = 3,
        ChestView = 4,
        ToolView = 5,    // 因为用于检查curView是否是新的，故currPanel 不包括toolView

        SettingView = 6,

        LoadingView = 7,
    }
    /// <summary>
    /// Holds the panel currently shown. Every shown caller passes it as SwitchView's fromView, and
    /// SwitchView overwrites it with the target.
    /// </summary>
    private CurViewTag curView = CurViewTag.RootView;


    /// <summary>
    /// These are fields rather than locals, so they keep their last value between SwitchView calls
    /// when a tag has no matching case.
    /// </summary>
    GameObject fromPanelObj;
    GameObject toPanelObj;

    public GameObject m_RootView;
    public GameObject m_PauseView;
    public GameObject m_BagView;
    public GameObject m_ChestView;
    public GameObject m_ToolView;
   
    public GameObject m_SettingView;
    public GameObject m_LoadingView;
    public UILabel    m_loadingLabel; 
    /// <summary>
    /// Written by OpenChest. CloseChest reads the chest's contents and updates its status at this
    /// position.
    /// </summary>
    public Vector3i   m_chestpos;
    public UILabel roomName;
    public GameObject playerInfoExample; // 玩家信息栏
    public UIScrollView bagScrollView;
    public UIScrollView chestScrollView;
    
    public void ToRootView()
    {
        // CloseChest acts only while the chest view is active, so this call does nothing when no
        // chest is open.
        CloseChest();
        SwitchView(curView, CurViewTag.RootView);
    }
    public void ChestToRootView()
    {
        CloseChest();
        SwitchView(curView, CurViewTag.RootView);
    }
    /// <summary>
    /// Reads the contents of the chest at m_chestpos, sets that chest's status to false through
    /// ChestsManager, and gives the ChestData to the local player as getItemsFromChestData.
    /// </summary>
    private void CloseChest()
    {
        //玩家打开箱子，如果箱子中，还有东西，那么，在玩家的背包中，玩家背包该箱子下方可拿取东西部位，状态为透明颜色。
        //为了让箱子再次使用，必须将玩家背包中的东西在箱子中清空。然后使箱子变亮。
        if (m_ChestView.activeSelf)
        {
            ChestData itemsInChestArg = ChestsManager.GetItemsInChest(m_chestpos);
            ChestsManager.UpdateChestStatus(m_chestpos, false);
            PlayersManager.localPlayer.getItemsFromChestData = itemsInChestArg;
        }
    }

    public void ToPauseView()
    {
        SwitchView(curView, CurViewTag.PauseView);

        if (PhotonNetwork.room != null)
        {
            // Builds a label such as "Arena (5/16)" from the room name, the current player count
            // and the room's maxPlayers. The label is left as it was when not in a room.
            roomName.text = PhotonNetwork.room.name + " (" + PlayersManager.allPlayersCount.ToString() + "/" + PhotonNetwork.room.maxPlayers.ToString() + ")";
        }
    }
    public void ToBagView()
    {
        // The bag grids are refilled after the switch, and the scroll view is then moved back to
        // its start position.
        SwitchView(curView, CurViewTag.BagView);  
        RefreshInventoryBag();
        bagScrollView.ResetPosition();
    }
    public void ToChestView()
    {
        SwitchView(curView, CurViewTag.ChestView);
        chestScrollView.ResetPosition();
    }
    public void ToSettingView()
    {
        SwitchView(curView, CurViewTag.SettingView);
    }
    public void ToLoadingView()
    {
        SwitchView(curView, CurViewTag.LoadingView);
    }
  
    /// <summary>
    /// First resets TapManager if one exists, so touch input does not carry over into the new
    /// panel. It then resolves the source and target panel objects and sets the per-target touch,
    /// tool-view and pause-list state. ToolClass.PanelJump then moves between the two panels.
    /// curView is updated last.
    /// </summary>
    void SwitchView(CurViewTag fromView, CurViewTag toView)
    {
        if (TapManager.mInstance != null)
        {
            TapManager.mInstance.Reset();
        }
        // 获取原始界面——根据原始界面状态位置、归位
        switch (fromView)
        {
            case CurViewTag.RootView: 
                fromPanelObj = m_RootView;
                break;
            case CurViewTag.PauseView: 
                fromPanelObj = m_PauseView;
                break;
            case CurViewTag.BagView: 
                fromPanelObj = m_BagView;
                break;
            case CurViewTag.ChestView: 
                fromPanelObj = m_ChestView;
                break;
          
            case CurViewTag.SettingView: 
                fromPanelObj = m_SettingView;
                break;
            case CurViewTag.LoadingView: 
                fromPanelObj = m_LoadingView;
                break;
            default: 
                break;
        }

        // 切换的目标界面并设置目标界面状态
        isPauseNode = false;
        // isPauseNode was cleared just above, so leaving the pause view stops the player-list
        // rebuilds. Only the PauseView case sets it back to true.
        switch (toView)
        {
            case CurViewTag.RootView:
                toPanelObj = m_RootView;
                // Touch controls come back after ToolClass.panelJumpTime through a coroutine
                // rather than at once. The tool view is reactivated immediately if it was hidden.
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(()=> {
                    easyTouchNode.SetActive(true);
                }, ToolClass.panelJumpTime));
                if (!m_ToolView.activeSelf)
                {
                    m_ToolView.SetActive(true);
                }  
                break;
            case CurViewTag.PauseView:
                toPanelObj = m_PauseView;
                easyTouchNode.SetActive(false);  
                if (m_ToolView.activeSelf)  
                {
                    m_ToolView.SetActive(false);
                }
                isPauseNode = true;
                // Primes the timer just below the interval. With the default 3 seconds it starts
                // at 2.9, so the first rebuild happens once a little over 0.1 seconds pass on the
                // pause view.
                palyerListRefreshTime = palyerListIntervalTime - 0.1f;
                break;
            case CurViewTag.BagView:
                toPanelObj = m_BagView;
                easyTouchNode.SetActive(false);   
                break;
            case CurViewTag.ChestView:
                toPanelObj = m_ChestView;
                easyTouchNode.SetActive(false);   
                if (m_ToolView.activeSelf) 
                {
                    m_ToolView.SetActive(false);
                }
                break;
                
            // The setting view leaves easyTouchNode and the tool view in whatever state they were
            // in.
            case CurViewTag.SettingView:
                toPanelObj = m_SettingView;  
                break;

            case CurViewTag.LoadingView:
                toPanelObj = m_LoadingView;
                easyTouchNode.SetActive(false);   
                break;
             
            default: 
                break;
        }

        ToolClass.PanelJump(fromPanelObj,toPanelObj); 

        curView = toView;
    }
    /// <summary>
    /// Acts as a toggle: if the bag is visible it returns to the root view, otherwise it opens the
    /// bag and refills its grids.
    /// </summary>
    public void BagBtnPressed()
    {
        if (m_BagView.activeSelf)
        {
            ToRootView();
        }
        else
        {
            ToBagView();
            RefreshInventoryBag();
        }
    }
    #endregion
    #region Chest/Bag
    #region UI Chest&bag
    public GameObject bagItemPrefab;   // bagItem的预设
    public Transform m_bagScrollGridNode;
    float bagItemUIScale = 1f;
    /// <summary>
    /// The 33 slots form a grid of 11 columns by 3 rows; the position formula in OpenChest and
    /// RefreshInventoryBag uses i % 11 and i / 11.
    /// </summary>
    public GameObject[] chestItemObj = new GameObject[33];
    public GameObject[] chestBagItemObj = new GameObject[33];
    public Vector3i curChestpos = Vector3i.zero;   // 用于存储和box交互的箱子的坐标

    public GameObject inventoryNodeObj;
    public GameObject[] inventoryItemObj = new GameObject[33];
    public GameObject[] inventoryBagItemObj = new GameObject[33];

    /// <summary>
    /// Six toolbar slots. RefreshToolBar reads ShortcutContainer items by the same index, so that
    /// container must supply at least six.
    /// </summary>
    public GameObject[] toolBarItemObj = new GameObject[6];
    public UISprite bagScrollviewBg;
    public UIToggle selectToolToggle;
    public UILabel itemNameLabel;

    /// <summary>
    /// Releases the current touch and stores the chest position in both curChestpos and m_chestpos
    /// before switching to the chest view. All 33 chest slots are then cleared and positioned.
    /// Next, chest contents are written into the slot named by each entry's own slot field, not by
    /// loop order. Last, the bag grid shown beside the chest is filled from bagItems.
    /// </summary>
    public void OpenChest(ChestData itemsInChestArg, Item[] bagItems, Vector3i chestpos)
    {
        TapManager.mInstance.TouchUp();
        curChestpos = chestpos;
        m_chestpos = chestpos;
        ToChestView();
        for (var i = 0; i < chestItemObj.Length; ++i)
        {
            chestItemObj[i].GetComponent<UIBagItem>().UpdateData(null, bagItemUIScale);
            // The column is i % 11 shifted by -5 to centre the 11 columns, and each row steps down
            // 80 from a top of 140. For i = 12 at scale 1: column 1 gives x = (1 - 5) * 80 = -320,
            // and row 1 gives y = -80 + 140 = 60.
            chestItemObj[i].transform.localPosition = new Vector3((i % 11 - 5) * 80 * bagItemUIScale, -(i / 11) * 80 * bagItemUIScale + 140, 0);
        }
        
        // 修复bug——玩家 单机模式 boss杀人后瞬移 背包无法打开 20190304
        int chestlength = RegisterChest.ChestsPositionList.Count - 1;

        // Compares chestpos component by component with the last entry of
        // RegisterChest.ChestsPositionList to decide which fill path this chest takes.
        if ((RegisterChest.ChestsPositionList[chestlength].x == chestpos.x) && (RegisterChest.ChestsPositionList[chestlength].y == chestpos.y) && (RegisterChest.ChestsPositionList[chestlength].z == chestpos.z))
        {
            // For that last-registered chest, the Blizestar stage takes names and icons from each
            // slot's id. Other stages take them from GetAllNullItem's id-0 placeholders, while the
            // count, id and durability still come from the chest slots.
            if (GameManager.instance.gamePlayingState == GamePlayingState.Blizestar)
            {
                for (var i = 0; i < itemsInChestArg.slots.Length; ++i)
                {
                    var name = ItemIdNamesList.GetItemName(itemsInChestArg.slots[i].id, 0);
                    var iconName = ItemIdNamesList.GetItemIcon(itemsInChestArg.slots[i].id, 0);
                    var itemInfo = new BagItemInfo(name, iconName, itemsInChestArg.slots[i].slot, itemsInChestArg.slots[i].count, itemsInChestArg.slots[i].id, itemsInChestArg.slots[i].durability);
                    chestItemObj[itemsInChestArg.slots[i].slot].GetComponent<UIBagItem>().UpdateData(itemInfo, bagItemUIScale);
                }
            }
            else
            {
                for (var i = 0; i < itemsInChestArg.slots.Length; ++i)
                {
                    var name = ItemIdNamesList.GetItemName(GetAllNullItem()[i].id, 0);
                    var iconName = ItemIdNamesList.GetItemIcon(GetAllNullItem()[i].id, 0);
                    var itemInfo = new BagItemInfo(name, iconName, itemsInChestArg.slots[i].slot, itemsInChestArg.slots[i].count, itemsInChestArg.slots[i].id, itemsInChestArg.slots[i].durability);
                    chestItemObj[itemsInChestArg.slots[i].slot].GetComponent<UIBagItem>().UpdateData(itemInfo, bagItemUIScale);
                }
            }
        }
        else
        {
            for (var i = 0; i < itemsInChestArg.slots.Length; ++i)
            {
                var name = ItemIdNamesList.GetItemName(itemsInChestArg.slots[i].id, 0);
                var iconName = ItemIdNamesList.GetItemIcon(itemsInChestArg.slots[i].id, 0);
                var itemInfo = new BagItemInfo(name, iconName, itemsInChestArg.slots[i].slot, itemsInChestArg.slots[i].count, itemsInChestArg.slots[i].id, itemsInChestArg.slots[i].durability);
                chestItemObj[itemsInChestArg.slots[i].slot].GetComponent<UIBagItem>().UpdateData(itemInfo, bagItemUIScale);
            }
        }
        // Bag entries are placed by array index i, and their count comes from nonPersistentCount,
        // not persistentCount.
        for (var i = 0; i < bagItems.Length; ++i)
        {
            if (i < bagItems.Length)
            {
                var name = ItemIdNamesList.GetItemName(bagItems[i].id, 0);
                var iconName = ItemIdNamesList.GetItemIcon(bagItems[i].id, 0);
                var itemInfo = new BagItemInfo(name, iconName, i, bagItems[i].nonPersistentCount, bagItems[i].id, bagItems[i].durability);
                chestBagItemObj[i].GetComponent<UIBagItem>().UpdateData(itemInfo, bagItemUIScale);
            }
            else
            {
                chestBagItemObj[i].GetComponent<UIBagItem>().UpdateData(null, bagItemUIScale);
            }
            chestBagItemObj[i].transform.localPosition = new Vector3((i % 11 - 5) * 80 * bagItemUIScale, -(i / 11) * 80 * bagItemUIScale + 140, 0);
        }
    }
    // 获取所有item
    Item[] GetAllNullItem()
    {
        // Each call allocates a new array of 33 Item(0, 0, 1, 1) placeholders, all with id 0.
        Item[] getItemsFromChestArg = new Item[33];

        for (int i = 0; i < 33; i++)
        {
            Item emptyItem = new Item(0, 0, 1, 1);
            getItemsFromChestArg[i] = emptyItem;
        }
        return getItemsFromChestArg;
    }

    /// <summary>
    /// Fills two 33-slot grids. The inventory grid comes from InventoryContainer and uses
    /// persistentCount. The bag grid comes from GetReadyItem or BagContainer and uses
    /// nonPersistentCount. A slot whose id is 0 is cleared with null data.
    /// </summary>
    public void RefreshInventoryBag()
    {
        // 读取数据
        var inventoryItems = InventoryContainer.instance.GetItems();
        for (var i = 0; i < inventoryItemObj.Length; ++i)
        {
            // The container items are indexed by the UI array's length, so the container must
            // return at least as many items as inventoryItemObj has.
            if (inventoryItems[i].id != 0)
            {
                var name = ItemIdNamesList.GetItemName(inventoryItems[i].id, 0);
                var iconName = ItemIdNamesList.GetItemIcon(inventoryItems[i].id, 0);
                var itemInfo = new BagItemInfo(name, iconName, i, inventoryItems[i].persistentCount, inventoryItems[i].id, inventoryItems[i].durability);
                inventoryItemObj[i].GetComponent<UIBagItem>().UpdateData(itemInfo, bagItemUIScale);
            }
            else
            {
                inventoryItemObj[i].GetComponent<UIBagItem>().UpdateData(null, bagItemUIScale);
            }

            inventoryItemObj[i].transform.localPosition = new Vector3((i % 11 - 5) * 80 * bagItemUIScale, -(i / 11) * 80 * bagItemUIScale + 140, 0);
        }

        Item[] bagItems;
        // During the Read stage of a playing game, the bag grid shows the job list as items
        // instead of the real bag contents.
        if (GameManager.instance.gamePlayingState == GamePlayingState.Read && GameManager.instance.gameState == GameState.Playing)
        {
           bagItems = GetReadyItem();
        }
        else
        {
           bagItems = BagContainer.instance.GetItems();
        }
       
        for (var i = 0; i < inventoryBagItemObj.Length; ++i)
        {
            if (bagItems[i].id != 0)
            {
                var name = ItemIdNamesList.GetItemName(bagItems[i].id, 0);
                var iconName = ItemIdNamesList.GetItemIcon(bagItems[i].id, 0);
                var itemInfo = new BagItemInfo(name, iconName, i, bagItems[i].nonPersistentCount, bagItems[i].id, bagItems[i].durability);

                inventoryBagItemObj[i].GetComponent<UIBagItem>().UpdateData(itemInfo, bagItemUIScale);
            }
            else
            {
                inventoryBagItemObj[i].GetComponent<UIBagItem>().UpdateData(null, bagItemUIScale);
            }
            inventoryBagItemObj[i].transform.localPosition = new Vector3((i % 11 - 5) * 80 * bagItemUIScale, -(i / 11) * 80 * bagItemUIScale + 140, 0);
        }

        // Places the inventory block below the bag's three rows. At scale 1 that gives y = -(80 *
        // 3 + 96) = -336.
        inventoryNodeObj.transform.localPosition = new Vector3(0, -(80 * bagItemUIScale * 3 + 96), 0);
     

    }
    /// <summary>
    /// Each job entry becomes Item(id, 0, 1, 99), and the remaining slots are id-0 placeholders.
    /// jobDataList must hold at most 33 entries to fit the array.
    /// </summary>
    Item[] GetReadyItem()
    {
        Item[] getItems = new Item[33];
        List<ItemData> list = GameDataKit.jobDataList;
        for (int i = 0; i < list.Count; ++i)
        {
            Item item = new Item(list[i].Id, 0, 1, 99);
            getItems[i] = item;
        }
        for (int i = list.Count; i < 33; ++i)
        {
            Item emptyItem = new Item(0, 0, 1, 1);
            getItems[i] = emptyItem;
        }
        return getItems;
    }

    // 当下方快捷键被选中时，发生的状态。是物体往上一点
    public void ToolToggleValueChanged(UIToggle toggle)
    {
        // When a toggle turns on, it becomes the selected tool and the local player's hand item is
        // set to its item id, or 0 for an empty slot.
        if (toggle.value)
        {
            selectToolToggle = toggle;   // 方便读取对应的物体
            PlayersManager.localPlayer.itemInHandNow = selectToolToggle.gameObject.GetComponent<UIBagItem>().info == null ? 0 : ((int)selectToolToggle.gameObject.GetComponent<UIBagItem>().info.id);
        }
        else
        {
            // When a toggle turns off, the selection is cleared only if it is the same-named
            // toggle. This keeps a late off-event from wiping a newer selection.
            if (selectToolToggle != null && selectToolToggle.name == toggle.name)
            {
                selectToolToggle = null;
            }
        }
    }
    /// <summary>
    /// Fills the six toolbar slots from ShortcutContainer at a fixed scale of 1, unlike the bag
    /// grids.
    /// </summary>
    public void RefreshToolBar()
    {
        // 读取数据
        var toolBarItem = ShortcutContainer.instance.GetItems();
        for (var i = 0; i < toolBarItemObj.Length; ++i)
        {
            if (toolBarItem[i].id != 0)
            {
                var name = ItemIdNamesList.GetItemName(toolBarItem[i].id, 0);
                var iconName = ItemIdNamesList.GetItemIcon(toolBarItem[i].id, 0);
                // persistentCount is preferred; nonPersistentCount is used when it is 0. For
                // example, persistent 0 and non-persistent 5 shows 5.
                var count = toolBarItem[i].persistentCount == 0 ? toolBarItem[i].nonPersistentCount : toolBarItem[i].persistentCount;
                var itemInfo = new BagItemInfo(name, iconName, i, count, toolBarItem[i].id, toolBarItem[i].durability);

                toolBarItemObj[i].GetComponent<UIBagItem>().UpdateData(itemInfo, 1f);
            }
            else
            {
                toolBarItemObj[i].GetComponent<UIBagItem>().UpdateData(null, 1f);
            }
        }
    }
    /// <summary>
    /// Builds a single line from the item name coloured by ToolClass.ColorString, a stat chosen by
    /// the item data's Tag, and an optional durability part. It then restarts the label's
    /// TweenAlpha. Unknown ids give an empty name and no stat. A Weapon with Damage 7 gives
    /// "&lt;name&gt; Attack + 7 ", with a trailing space.
    /// </summary>
    public void ShowItemInfo(BagItemInfo itemInfo)
    {
        int itemId = itemInfo.id;
        ItemData blockData = GameDataKit.GetItemData((short)itemId);
        string itemName = blockData != null ? blockData.Name:string.Empty;
        string itemType = string.Empty;
        string durabilityStr = string.Empty;
        string infoStr = null;
        itemName = ToolClass.ColorString(itemName, "[FFFF00]");

        switch (blockData != null ? blockData.Tag : string.Empty)
        {
            case "Weapon":
                itemType = "Attack + " + blockData.Damage;
                break;
            case "Armor":
                itemType = "Defense + " + blockData.Defense;
                break;
            case "Block":
                break;
            case "Foods":
                itemType = "HP + " + blockData.Hp;
                break;
            case "Potion":
                // Within Potion, ids 801, 802 and 803 each get their own stat text plus durability
                // shown in seconds. Any other potion id shows the name alone.
                if (itemId == 801)
                {
                    itemType = "Reaching top speed";
                    durabilityStr = "Durability : " + itemInfo.durability + "s";
                }
                else if (itemId == 802)
                { 
                    itemType = "Attack + "+blockData.Damage;
                    durabilityStr = "Durability : " + itemInfo.durability + "s";
                }
                else if (itemId == 803)
                {
                    itemType = "Defense + " + blockData.Defense;
                    durabilityStr = "Durability : " + itemInfo.durability + "s";
                }
                break;   
        }
        infoStr = (itemName + " " + itemType + " " + durabilityStr);
        itemNameLabel.gameObject.SetActive(true);
        itemNameLabel.text = infoStr;
        itemNameLabel.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
        itemNameLabel.gameObject.GetComponent<TweenAlpha>().Play();
    }
    #endregion
    #endregion
    #region Player Armor
    /// <summary>
    /// Set from the armor toggles. EquipArmorWithId writes only into the slot this value names.
    /// </summary>
    public ArmorType curArmorType = ArmorType.invalid;          // 当前盔甲类型--Toggle点击时上角标换位置
    /// <summary>
    /// Index 0 is helmet, 1 chestplate, 2 leggings and 3 boots, and every armor method here uses
    /// that mapping.
    /// </summary>
    public UISprite[] armorLogoSprite = new UISprite[4];        // 盔类材料切换看不到GameObject 只能用Sprite
    public void ArmorToggleValueChanged(UIToggle toggle)        // 当升级盔甲的Toggle点击时
    {
        if (toggle.value)
        {
            // The toggle name must contain '_' followed by an integer. For example, "Armor_3"
            // gives 3, which selects leggings, and any other number gives invalid. A name with no
            // '_' or a non-number makes Split or int.Parse throw.
            var curArmorTypeInt = int.Parse(toggle.name.Split('_')[1]);
            switch (curArmorTypeInt)
            {
                case 1: curArmorType = ArmorType.helmet; break;
                case 2: curArmorType = ArmorType.chestplate; break;
                case 3: curArmorType = ArmorType.leggings; break;
                case 4: curArmorType = ArmorType.boots; break;
                default: curArmorType = ArmorType.invalid; break;
            }
        }
        else
        {
            curArmorType = ArmorType.invalid;
        }
    }
    public void EquipArmorWithId(int armorId, string armorLogoName)
    {
        // The previous id is read before the new one is stored, so PlayerInfoManager receives both
        // the new and the old id. An id of 0 restores the slot's default sprite. When curArmorType
        // is invalid, the call changes nothing.
        switch (curArmorType)
        {
            // 每当装备新盔甲时，先获取该类型盔甲原有的id，进行比较，当id变化了，那么绘图改变,血量改变，速度改变
            case ArmorType.helmet:
                int curHelmetId = PlayersManager.localPlayer.equipedHelmet;
                PlayersManager.localPlayer.equipedHelmet = armorId;
                if (armorId != 0)
                {
                    armorLogoSprite[0].spriteName = armorLogoName;
                }
                else
                {
                    armorLogoSprite[0].spriteName = "armor_helmet";
                }
                PlayerInfoManager._instance.SetPlayerInfoHelmetArmor((short)armorId, (short)curHelmetId); 

                break;
            case ArmorType.chestplate:
                int curChestplateId = PlayersManager.localPlayer.equipedChestplate;
                PlayersManager.localPlayer.equipedChestplate = armorId;
                if (armorId != 0)
                {
                    armorLogoSprite[1].spriteName = armorLogoName;
                }
                else
                {
                    armorLogoSprite[1].spriteName = "armor_chestplate";
                }

                PlayerInfoManager._instance.SetPlayerInfoChestplatesArmor((short)armorId, (short)curChestplateId);
                break;
            case ArmorType.leggings:
                int curLeggingsId = PlayersManager.localPlayer.equipedLeggings;
                PlayersManager.localPlayer.equipedLeggings = armorId;
                if (armorId != 0)
                {
                    armorLogoSprite[2].spriteName = armorLogoName;
                }
                else
                {
                    armorLogoSprite[2].spriteName = "armor_leggings";
                }
                PlayerInfoManager._instance.SetPlayerInfoLeggingsArmor((short)armorId, (short)curLeggingsId);
                break;
            case ArmorType.boots:
                int curBootsId = PlayersManager.localPlayer.equipedBoots;
                PlayersManager.localPlayer.equipedBoots = armorId;
                if (armorId != 0)
                {
                    armorLogoSprite[3].spriteName = armorLogoName;
                }
                else
                {
                    armorLogoSprite[3].spriteName = "armor_boots";
                }
                PlayerInfoManager._instance.SetPlayerInfoBootsArmor((short)armorId, (short)curBootsId);
                break;
            default: break;
        }
    }
    /// <summary>
    /// Clears the armor selection and puts all four icons back to their default sprites. The
    /// player's equipped ids are not touched.
    /// </summary>
    public void InitArmorBar()
    {
        curArmorType = ArmorType.invalid;
        armorLogoSprite[0].spriteName = "armor_helmet";
        armorLogoSprite[1].spriteName = "armor_chestplate";
        armorLogoSprite[2].spriteName = "armor_leggings";
        armorLogoSprite[3].spriteName = "armor_boots";
    }
    /// <summary>
    /// Resets only the icon of the given type. It leaves the player's equipped id and stats as they
    /// are, and ignores other types.
    /// </summary>
    public void UnequipArmorUI(ArmorType type)
    {
        switch (type)
        {
            case ArmorType.helmet:
                armorLogoSprite[0].spriteName = "armor_helmet";
                break;
            case ArmorType.chestplate:
                armorLogoSprite[1].spriteName = "armor_chestplate";
                break;
            case ArmorType.leggings:
                armorLogoSprite[2].spriteName = "armor_leggings";
                break;
            case ArmorType.boots:
                armorLogoSprite[3].spriteName = "armor_boots";
                break;
        }
    }

    public UISprite ArmorBarBG;
    public UISprite ArmorBarSprite;
    /// <summary>
    /// SetPlayerArmorBar divides by ArmorBase and then by 4, so a total of 80 fills the bar. For
    /// example, 30 gives 30 / 20 / 4 = 0.375.
    /// </summary>
    public const float ArmorBase = 20;
    #endregion
    #region Throw Item
    //  我设置了扔东西的时间间隔
    float throwIntevalTime = 1f;
    /// <summary>
    /// OnPress arms this timer and OnRelease cancels it. Holding a filled slot for longer than
    /// throwIntevalTime (1 second) makes UpdateThrowWeaponTime throw the item.
    /// </summary>
    float throwTime = 0.0f;
    bool throwTimerTag = false;
    BagItemInfo readyThrowItemInfo;

    public void OnPress(UIToggle toggle)
    {
        if (toggle.GetComponent<UIBagItem>().info != null)
        {
            throwTimerTag = true;
            readyThrowItemInfo = toggle.GetComponent<UIBagItem>().info;
        }
    }
    public void OnRelease(UIToggle toggle)
    {
        // Releasing an empty slot leaves the timer running, because both checks read the info of
        // the toggle under the event.
        if (toggle.GetComponent<UIBagItem>().info != null)
        {
            throwTime = 0;
            throwTimerTag = false;
        }
    }

   
    void UpdateThrowWeaponTime()
    {
        if (throwTimerTag)
        {
            throwTime += Time.deltaTime;
            if (throwTime > throwIntevalTime)
            {
                throwTime = 0;
                throwTimerTag = false;
                // Throws the item info captured at press time, not the slot's current contents.
                ThrowWeaponItem(readyThrowItemInfo);
            }
        }
    }
    /// <summary>
    /// Clears the hand item if the thrown id is in hand, removes num items from the shortcut slot
    /// at the info's index, drops an item with the same id, count and durability at the player, and
    /// then redraws the toolbar.
    /// </summary>
    void ThrowWeaponItem(BagItemInfo infoArg)
    {
        if (infoArg != null)
        {
            if (infoArg.id == PlayersManager.localPlayer.itemInHandNow)
            {
                PlayersManager.localPlayer.itemInHandNow = 0;
            }
            ShortcutContainer.instance.DropItemsOfSlot(infoArg.index, infoArg.num);
            PlayersManager.localPlayer.DropItemsToGround(new Item(infoArg.id, 0, infoArg.num, infoArg.durability));
            RefreshToolBar();
        }
    }
    #endregion

    // -------------------------------------------------------------------------
    // 血条上的 头像/UI设置 及血条


    /// <summary>
    /// 设置玩家盔甲值并显示
    /// </summary>
    /// <param name="armor">总盔甲值</param>
    public void SetPlayerArmorBar(int armor)
    {
        // Both armor sprites are enabled on every call, even when armor is 0.
        ArmorBarSprite.enabled = true;
        ArmorBarBG.enabled = true;
        float armorBarNum = armor *1f / ArmorBase / 4;
        ArmorBarSprite.fillAmount = armorBarNum;
    }
    /// <summary>
    /// 刷新盔甲值血量
    /// </summary>
    public void RefreshArmorBar()
    {
        // Resets the armor total to zero, then adds the Defense of the item in each of the four
        // armor slots. An empty slot or unknown id adds 0.
        PlayerInfoManager._instance .SetPlayerInfoArmor(string.Empty , 0f);

        for (int i = 0; i < 4; i++)
        {
            int id = ArmorContainer.instance.GetItemAtSlot(i).id;         //  找到在那个格子的盔甲
            ItemData info = GameDataKit.GetItemData((short)id);      //  根据盔甲id 找到装备信息
            if (info == null)
            {
                PlayerInfoManager._instance.AddPlayerInfoArmor(string.Empty ,0f);
            }
            else
            {
                PlayerInfoManager._instance.AddPlayerInfoArmor(string.Empty, info.Defense);
            }
        }
    }

    public void RefreshHealthBar()
    {
        PlayerInfoManager._instance.RefreshPlayerInfoHealthBar();
    }

   public GameObject beDamageEffectObj;
   public void BeDamageEffect()
   {
       // Restarting from the beginning lets the hit flash replay even while a previous fade is
       // still running.
       beDamageEffectObj.GetComponent<TweenAlpha>().ResetToBeginning();
       beDamageEffectObj.GetComponent<TweenAlpha>().Play();
   }

    // -------------------------------------------------------------------------
    // 刷新UI
    float refreshUITime = 0;
    float refreshTimeInterval = 1f; // 刷新UI的时间间隔

    // 刷新UI 
    private void RefreshGameUI()
    {
        // Checks for an automatic start about once per refreshTimeInterval (1 second), not every
        // frame.
        refreshUITime += Time.deltaTime;
        if (refreshUITime > refreshTimeInterval)
        {
            refreshUITime = 0f;
            RefreshStartBtn();   // 刷新开始按钮
        }
    }

    /// <summary>
    /// 16 is the value before Awake replaces it with ManagerDataKit.GetGameStartNum().
    /// </summary>
    int playerNumCanStart = 16;
    private void RefreshStartBtn()
    {

        if (GameManager.instance != null)
        {
            // Only the master client, while the game is Waiting and enough players are present,
            // starts the game through the same path as the start button.
            if (PhotonNetwork.isMasterClient && GameManager.instance.gameState == GameState.Waiting)
            {
                if (PlayersManager.allPlayersCount >= playerNumCanStart)
                {
                    StartBtnPressed();
                }
            }
        }

    }
    public GameObject startBtnObj;
    public GameObject waitingTipLabelObj;
    public UILabel waitingTipLabel;
    // -------------------------------------------------------------------------
    public void StartBtnPressed()
    {
        // Hides the button and broadcasts the start with the current player count through
        // LogicRPC. Outside a room it does nothing.
        if (PhotonNetwork.room != null)
        {

            startBtnObj.SetActive(false);
            
            LogicRPC.mInstance.BroadcastGameStart(PlayersManager.allPlayersCount);

        }
    }
    public void GameStartRefreshUI()
    {
        if (startBtnObj.activeSelf)
        {
            startBtnObj.SetActive(false);
        }
    }
    public void NewRoundRefreshUI()
    {
        // Resets the UI for a new round in order: loading view, default armor icons, refilled
        // toolbar, cleared tool selection, empty armor bar and refilled bag grids.
        ToLoadingView();  //点击开始游戏后执行加载界面

        InitArmorBar();
        // 当游戏开始时，得把toolbar恢复到初始状态
        RefreshToolBar();
        if (selectToolToggle != null)
        {
            selectToolToggle.value = false;
            selectToolToggle = null;
        }

        SetPlayerArmorBar(0);
        RefreshInventoryBag();

        // Restores the tool view's alpha, which DeadUpdate sets to 0 while the player is dying.
        m_ToolView.GetComponent<UIPanel>().alpha = 1f;
        if (waitingTipLabelObj.activeSelf == false)
        {
            waitingTipLabelObj.SetActive(true);
        }
    }

    // -------------------------------------------------------------------------
    public void ExitBtnPress()
    {
        // Touch input is disabled and the map is torn down, then inventory data is saved before
        // the fade to the "Lobby" scene starts.
        easyTouchNode.SetActive(false);
        MapManager.mInstance.DestoryMap();
        MapManager.mInstance.DestoryManager();
        BagManager.instance.SaveInventoryData();
        SceneFadeInOut.mInstance.ToScene("Lobby");
    }

    // -------------------------------------------------------------------------
    // 聊天栏输入框
 
    #region InputLabel
    public void OnChatInputSubmit(UIInput input)
    {

        // Empty input is ignored. Other input is sent as "<player name>^ <text>", with the same
        // '^' separator used by the "System^ " local messages.
        if (input.value != string.Empty)
        {
            // 接下来和lobby中的直接信息公告，其实是大差不差的。
            UIMessageManager.mInstance.AddOneChatMessage(UserDataKit.GetPlayerName() +"^ "   + input.value);   // 据说不能加冒号
        }
    }
    #endregion 设置聊天输入框的显示信息

    // -------------------------------------------------------------------------

    #region 中途退出游戏后将会在（6）秒的倒计时中返回登陆界面在这个过程中将不允许在进行操作
    bool isDisconnected = false;
    const float oneSecondTime = 1f;
    const int disconnectTipTotalCount = 6;
    int disconnectTipCount = 0;
    /// <summary>
    /// Starts at one second, so the first countdown tick lands on the first frame after a
    /// disconnect begins.
    /// </summary>
    float disconnectedTipTime = 1f;
    public void DisconnectedManager()
    {
        // The guard lets this run once per component lifetime. The count stays at 6 after the
        // countdown ends and is never reset, so later calls do nothing.
        if (isDisconnected == false && disconnectTipCount == 0)
        {
            UserDataKit.AddGameTime(LogicPhotonStream.mInstance.playTime); //当中途离开游戏以后将时间能加上发送到服务器
            isDisconnected = true;
            UIMessageManager.mInstance.ClearChatMsgList();   // 断开连接打开倒计时后 情况聊天信息，避免获取不到消息
        }
    }

    /// <summary>
    /// Ticks once per second. Counts 1 to 5 post "Exit in 5" down to "1 seconds", and count 6 posts
    /// "Exit now." and stops the countdown.
    /// </summary>
    private void DisconnectedCheckUpdate()
    {
        if (isDisconnected)
        {
            disconnectedTipTime += Time.deltaTime;
            if (disconnectedTipTime > oneSecondTime)
            {
                disconnectedTipTime = 0;
                disconnectTipCount++;

                if (disconnectTipCount == disconnectTipTotalCount)
                {
                    isDisconnected = false;
                    UIMessageManager.mInstance.AddOneLocalChatMessage("System^ Exit now.");
                }
                else
                {
                    UIMessageManager.mInstance.AddOneLocalChatMessage("System^ Disconnected. Exit in " + (disconnectTipTotalCount - disconnectTipCount) + " seconds.");
                }
            }
        }
    }
    #endregion

    //-------------------------------------------------------------------------
    // 当杀死所有人以后(保留最后一人)---打开26秒的提示信息，然后进行下一次的添加job的操作
    #region game over

    int gameoverTipCount = 0;
    /// <summary>
    /// Messages show 31 - count + 5. Counts 1 to 5 are silent, count 6 shows 30, count 35 shows 1,
    /// and count 36 returns the game to Waiting and resets.
    /// </summary>
    const int gameoverTipTotalCount = 31;
    /// <summary>
    /// Starts at one second, so the first count comes on the first GameOver frame. After that round
    /// the timer is 0, so the next game over counts its first second in full.
    /// </summary>
    float gameoverTipTime = oneSecondTime;  //  gameover的时间间隔

    private void GameOverTipUpdate()     //  gameOVer 提示
    {
        if (GameManager.instance.gameState == GameState.GameOver)
        {
            gameoverTipTime += Time.deltaTime;
            if (gameoverTipTime > oneSecondTime)              //   如果时间大于  game over 时间间隔  
            {
                gameoverTipTime = 0f;
                gameoverTipCount++;          //  比Tip少5  毕竟少5秒的提示游戏结束5秒后开始
               
                if (gameoverTipCount > 5)
                {
                    if (gameoverTipCount == 36)
                    {
                        GameManager.instance.gameState = GameState.Waiting;  // 当等待了（31-5个数字） game over 就结束“再此调用playerspawnFinish
                        gameoverTipCount = 0;
                    }
                    else
                    {
                        UIMessageManager.mInstance.AddOneLocalChatMessage("System^ New round in " + (gameoverTipTotalCount - gameoverTipCount + 5) + " seconds.");
                    }
                    // The remaining time is 19 at count 17 (31 - 17 + 5), which is when the
                    // interstitial is requested.
                    if (gameoverTipTotalCount - gameoverTipCount + 5 == 19)
                    {
                        AdsController.mInstance.ShowInterstitial(900);
                    }
                }
            }
        }
    }


    #endregion
  
    #region local change dead

    public bool beDead = false;  // 判断角色是否 濒危  当角色落入水中时会有动作
    int deadTipCount = 0;
    int deadTipTotalCount = 6;
    float deadTipTime = 0;

    /// <summary>
    /// While the local player is Dying, this ticks once per second. Count 1 hides the touch
    /// controls and makes the tool view transparent. Counts 1 to 5 post "Enter flight mode in 5"
    /// down to "1". Count 6 resets, plays the deadBg fade and brings touch back when it finishes,
    /// clears chat, turns on flying mode and moves the spawn point. The count keeps its value if
    /// the status changes mid-countdown.
    /// </summary>
    private void DeadUpdate()
    {
        if (PlayersManager.localPlayer != null)     // 当 角色生成并已经进入游戏时 同时状态为濒危时
        {                                           // 否则未进入游戏或在真在游戏状态角色濒危则执行

            if (PlayersManager.localPlayer.playerStatus == PlayerStatus.Dying)
            {   
                deadTipTime += Time.deltaTime;
                if (deadTipTime > oneSecondTime)
                {
                    deadTipTime = 0;
                    deadTipCount++;

                    if (deadTipCount == deadTipTotalCount)
                    {
                        deadTipCount = 0;
                        deadBg.GetComponent<TweenAlpha>().ResetToBeginning();
                        deadBg.GetComponent<TweenAlpha>().Play();

                        deadBg.GetComponent<TweenAlpha>().SetOnFinished(()=> {
                            easyTouchNode.SetActive(true);
                        });
                        // 聊天框
                        UIMessageManager.mInstance.ClearChatMsgList();
                        // 玩家飞行
                        PlayersManager.localPlayer.inFlyingMode = true;

                        // 玩家死亡会平滑的看到海底 采集不到周边傻和地图块 (矩阵外的块AmblyServerBlock 由于没有碰撞体所以采集碰撞不到)

                        if (WorldGenerator.mapName.Equals("DreamLords"))
                        {
                            // The map named "DreamLords" uses a fixed spawn point. Other maps use
                            // the generator's player position lowered by 90 on y.
                            PlayerGenerator.mInstance.SetPlayerSpawnPosition(new Vector3(72, 64, 94));
                        }
                        else
                        {
                            PlayerGenerator.mInstance.SetPlayerSpawnPosition(WorldGenerator.mInstance.GetPlayerPos() - new Vector3(0, 90, 0));
                        }
                    }
                    else
                    {
                        if (deadTipCount == 1)
                        {
                            easyTouchNode.SetActive(false);
                            m_ToolView.GetComponent<UIPanel>().alpha = 0f;
                        }
                        UIMessageManager.mInstance.AddOneLocalChatMessage("System^ Enter flight mode in " + (deadTipTotalCount - deadTipCount) + " seconds.");

                    }
                }
            }
        }
    }
 
    public UISprite deadBg;
   
    #endregion
   
    #region StartCountDown
    // isstarCountDown 默认值false 而当player count 大于等于16则将isStartCountDown=true(当localplayer 服务端举行loacllplayer dying时,startCountDownTotalCount =10)
    public bool isStartCountDown = false;    
    int startCountDownCount = 0;
    int startCountDownTotalCount = 15;
    int playingDownTotalCount = 6;
    /// <summary>
    /// Runs while the game is Waiting or Counting. When no countdown is active, a room with a
    /// nonzero startTime calls GameManager.GameStart. During a countdown, startCountDownCount
    /// follows LogicPhotonStream's startTime rather than Time.deltaTime.
    /// </summary>
    private void StartCountDownUpdate()    //
    {
        if (GameManager.instance.gameState == GameState.Waiting || GameManager.instance.gameState == GameState.Counting)
        {
            // 如果倒计时将执行
            if (isStartCountDown)   // 默认是false，当玩家人数大于等于16 则将执行 ；当玩家人数<10在错误代码里将满置为false 将执行 LogicPhotonStream.mInstance.startTime =0
            {


                if (LogicPhotonStream.mInstance.startTime == 0)   // 服务端获取玩家处理 startspawn    服务器向客户端传输时间为0 服务端赋值为10 再向客户端传输 则开始执行10

                {
                    startCountDownCount = 0;
                }
                // diff is an int compared with one second, so the count rises by one per frame
                // while startTime is at least 2 ahead. For startTime 4 and count 2, diff 2 raises
                // the count to 3, and then diff 1 stops it. Reaching 15 needs startTime to reach
                // 16.
                int diff = LogicPhotonStream.mInstance.startTime - startCountDownCount;
                if (diff > oneSecondTime)
                {
                    startCountDownCount++;

                    // At count 15, the countdown ends. The fade plays, chat is cleared,
                    // GameManager starts the game, the jump button and wait panel are hidden, and
                    // the timer label is shown.
                    if (startCountDownCount == startCountDownTotalCount)
                    {
                        startCountDownCount = 0;
                        isStartCountDown = false;

                        // ---------------------------------还给UI---------------------------------//
                        deadBg.GetComponent<TweenAlpha>().ResetToBeginning();
                        deadBg.GetComponent<TweenAlpha>().Play();

                        deadBg.GetComponent<TweenAlpha>().SetOnFinished(() =>
                        {
                            easyTouchNode.SetActive(true);
                        });
                        UIMessageManager.mInstance.ClearChatMsgList();

                        GameManager.instance.GameStartAfterCountDown();//1.LocalPlayer.instance.state = Playing 2.LogicRoomCache 接受玩家长度为0  将LogicPhotnStream 时间为起始时间      
                        HideJumpButton();
                        StartTimerLabel();
                        CloseWaitPlayerCountBG();

                        UIMessageManager.mInstance.AddOneLocalChatMessage("System^ Please open your package and then select your favorite profession.");
                    }
                    else
                    {
                        // On the first step of the countdown, touch controls are turned off until
                        // the deadBg fade finishes at the end.
                        if (startCountDownCount == 1)
                        {
                            // 打开其他面板时该面板是否可用
                            easyTouchNode.SetActive(false);
                        }

                        // 当服务器向客户端传输冲娘的时间减少至6s时，如果是masterclient，房间时open，将房间置为close . 当localplayer游戏人数大于等于16时--LogicPhotonStream.mInstance.startTime = 15s
                        // 进而执行 startCountDownTotalCount - startCountDownCount =15，即startCountDownCount=0----startCountDownTotalCount - startCountDownCount =10，再进一步服务端给客户端传输10至少第6s    HideJumpButton

                        if (startCountDownTotalCount - startCountDownCount <= 6)
                        {
                            // From count 9 on, 6 or fewer remain. The master client closes the
                            // room if it is still open, and the jump button is hidden.
                            if (PhotonNetwork.isMasterClient && PhotonNetwork.room.open)
                            {
                                PhotonNetwork.room.open = false;
                            }
                            HideJumpButton();
                        }
                        // 当倒计时还剩6s时，打开底层客户端显示和调取localplayer的方法 开始游戏------->并　１．调用gamemanager的state（修改gameState为playing playing条件下“当masterclient满足gamestart且等待生成对象GeneratWorld，游戏停止 ->gameState不满足return this 在满足playing状态下执行generator world）边界情况为solo
                        if (startCountDownTotalCount - startCountDownCount <= 5)     
                        {
                            // Counts 10 to 14 leave 5 down to 1, and each is posted as "Entering
                            // game in N seconds."
                            UIMessageManager.mInstance.AddOneLocalChatMessage("System^ Entering game in " + (startCountDownTotalCount - startCountDownCount) + " seconds.");
                            // 点击开始后将显示所有场景地图块、其他对象、主界面ＵＩ　停止游戏会继续执行“我的仓库显示内容”
                        }
                        

                    }
                }
            }
            else
            {
                if (PhotonNetwork.room != null && LogicPhotonStream.mInstance.startTime != 0)    // 当房间不为空，客户端向服务器传输时间不为0,版本执行gamemanager的方法，这是solo走的逻辑----> LogicPhotonStream.mInstance.startTime 在LocalPlayer 的方法46行
                {
                    GameManager.instance.GameStart(PlayersManager.allPlayersCount);     // 如果当前游戏人数大于游戏允许进入人数 先执行StartCountDownUpdate  进而在执行GameManager.instance.GameStart
                }
            }
        }
    }

    public UILabel WaitPlayerCount;
    public GameObject WaitPlayerCountBG;
    public UILabel WaitTime;
    public UILabel WaitMapName;

    public UILabel timer;         // 游戏中全员右侧秒计时器
    public UILabel timerLabel;

    /// <summary>
    /// With the default of 16 and fewer players, the tip reads "Waiting For Players &gt; 16". With
    /// enough players it is blank. The timer background is hidden either way.
    /// </summary>
    void InitBlitzUI()
    {
        if (PlayersManager.allPlayersCount >= playerNumCanStart)
        {
            waitingTipLabel.text = string.Empty;
        }
        else
        {
            waitingTipLabel.text = "Waiting For Players > " + playerNumCanStart;
        }
        InitTimer();
    }

    /// <summary>
    /// Updates only while the wait panel is active. With 7 players, a maximum of 16 and count 3, it
    /// shows "7/16" and "12S" along with the map name.
    /// </summary>
    public void SetWaitPlayerCount()
    {
        if (WaitPlayerCountBG.gameObject.GetActive())
        {
            int waitTime = LogicPhotonStream.mInstance.startTime;
            int allPlayerCount = PlayersManager.allPlayersCount;
            WaitPlayerCount.text = allPlayerCount + "/" + PhotonNetwork.room.maxPlayers;
            WaitTime.text = (startCountDownTotalCount - startCountDownCount) + "S";
            WaitMapName.text = WorldConfigure.MapName;
        }
    }

    public void CloseWaitPlayerCountBG()
    {
        WaitPlayerCountBG.SetActive(false);
    }
    public void OpenWaitPlayerCountBG()
    {
        WaitPlayerCountBG.SetActive(true);
    }

    public GameObject spriteBG;

    public void InitTimer()
    {
        spriteBG.SetActive(false);  // 时间的计时器开关
    }

    /// <summary>
    /// Hides the timer background and shows the wait panel again, which is the reverse of the
    /// countdown's end.
    /// </summary>
    public void RefreshTimer()
    {
        InitTimer();
        WaitPlayerCountBG.SetActive(true);
    }

    public void StartTimerLabel()
    {
        spriteBG.SetActive(true);
    }

    /// <summary>
    /// Arms the next-stage countdown once, when 1 to 6 seconds remain and the current stage's end
    /// minus playTime is above 2. Called from SetRightLabelText, those two values are equal, so
    /// arming happens at 3 to 6 seconds. For example, 5 arms it and 2 does not.
    /// </summary>
    public void SetTimerText(int time)     
    {
        if (time <= playingDownTotalCount)
        {
            if (isNextPlayingStateDown == false)
            {
                if (time > 0)
                {
                    if (GameManager.instance.GamePlayingStatesTime[(int)GameManager.instance.gamePlayingState]- LogicPhotonStream.mInstance.playTime>2)
                    {
                        isNextPlayingStateDown = true;
                    }
                }
            }
        }
        timer.text = time.ToString();
    }

    public UILabel eventName;
    public UILabel SceneName;
    public UILabel PlayerCount;
    public string NextEventString;
    /// <summary>
    /// Works only during Playing. It counts players who are not Flying, names the current and next
    /// stage, shows the jump button in GetKits, and passes the seconds left in this stage to
    /// SetTimerText.
    /// </summary>
    public void SetRightLabelText()
    {
        Debuger.Log("SetRightLabelText -> GameManager.instance.gameState"+ GameManager.instance.gameState);
        if (GameManager.instance.gameState != GameState.Playing)
        {
            return;
        }
        Debuger.Log("SetRightLabelText runing");
        var playerNumTemp=0;
        // The loop runs to allPlayersCount but indexes allPlayers, so that list must hold at least
        // allPlayersCount entries.
        for (int i = 0; i < PlayersManager.allPlayersCount; i++)
        {
            if (PlayersManager.allPlayers.Count>0 && PlayersManager.allPlayers[i] != null && PlayersManager.allPlayers[i].playerStatus != PlayerStatus.Flying)
            {
                playerNumTemp++;
            }
        }
        PlayerCount.text = playerNumTemp.ToString();
        var index = (int)GameManager.instance.gamePlayingState ;
        Debuger.Log("SetRightLabelText runing indexindexindexindex ： " + (int)GameManager.instance.gamePlayingState);
        string eventNameStr=string.Empty;
        string NextEventStr=string.Empty;
        switch (GameManager.instance.gamePlayingState)
        {
            case GamePlayingState.Read:
                eventNameStr = "Ready";
                NextEventStr = "Get Kits";
                break;
            case GamePlayingState.GetKits:
                eventNameStr = "Get Kits";
                NextEventStr = "Blize Star";
                ShowJumpButton();
                break;
            case GamePlayingState.Blizestar:
                eventNameStr = "Blitz Star";
                NextEventStr = "Chest Reset";
                break;
            case GamePlayingState.ChestReaet:
                eventNameStr = "Chest Reset";
                NextEventStr = "Death Match";
                break;
            case GamePlayingState.DeathMatch:
                eventNameStr = "Death Match";
                NextEventStr = string.Empty;
                break;
        }
        // The label text is written only when it differs, and NextEventString is stored for
        // NextPlayingStateUpdate's messages.
        if (!eventName.text.Equals(eventNameStr))
        {
            eventName.text = eventNameStr;
        }
        if (!NextEventString.Equals(NextEventStr))
        {
            NextEventString = NextEventStr;
        }
        // A stage index past the time table shows "unlimit" and never calls SetTimerText, so no
        // next-stage countdown can start.
        if (index >= GameManager.instance.GamePlayingStatesTime.Length)
        {
            timer.text = "unlimit";
            return;
        }
        var time = (GameManager.instance.GamePlayingStatesTime[index]- LogicPhotonStream.mInstance.playTime );
        SetTimerText(time);
        Debuger.Log("GameManager.instance.GamePlayingStatesTime[index] ： "+ GameManager.instance.GamePlayingStatesTime[index]);
    }

    public GameObject jumpButton;
    private void HideJumpButton()
    {
        jumpButton.SetActive(false);
    }
    private void ShowJumpButton()
    {
        if (!jumpButton.GetActive())
        {
            jumpButton.SetActive(true);
        }
    }
    public void TheftPlayer(string you,string target,int id,int count)
    {
        ItemData itemInfo = GameDataKit.GetItemData((short)id);
        // The id must resolve to item data, because Name is read without a null check. An example
        // message is "A TheftPlayer B. Get <item> Count:2".
        UIMessageManager.mInstance.AddOneLocalChatMessage(you + " TheftPlayer " + target + ". Get " + itemInfo.Name + " Count:" + count);
    }
    public void BeTheft(string you, string thefter, int id, int count)
    {
        ItemData itemInfo = GameDataKit.GetItemData((short)id);
        UIMessageManager.mInstance.AddOneLocalChatMessage(thefter +" Theft You .You Lost " + itemInfo.Name + " Count:" + count);
    }
    public bool isNextPlayingStateDown = false;
    private float playingDownTime = 0f;
    private int playingDownCount = 0;

    /// <summary>
    /// Once SetTimerText arms it, this ticks each second. Counts 1 to 5 post "5" down to "1 seconds
    /// after entering the &lt;next stage&gt;", and count 6 disarms it.
    /// </summary>
    void NextPlayingStateUpdate()
    {
        if (isNextPlayingStateDown)
        {
            playingDownTime += Time.deltaTime;
            if (playingDownTime > oneSecondTime)
            {
                playingDownTime = 0;
                playingDownCount++;
                if (playingDownCount == playingDownTotalCount)
                {
                    playingDownCount = 0;
                    isNextPlayingStateDown = false;
                }
                else
                {
                    UIMessageManager.mInstance.AddOneLocalChatMessage("System^ " + (playingDownTotalCount - playingDownCount) + " seconds after entering the " + NextEventString);
                }
            }
        }
    }
    /// <summary>
    /// The order matters within a frame. SetRightLabelText, which can arm the next-stage countdown,
    /// runs before NextPlayingStateUpdate, so counting starts that same frame. The right-side
    /// labels and wait panel update only while in a room.
    /// </summary>
    void Update()
    {
        RefreshGameUI();
        UpdatePlayerList();
        UpdateThrowWeaponTime();
        DisconnectedCheckUpdate();
        GameOverTipUpdate();
        DeadUpdate();
        StartCountDownUpdate();
        if (PhotonNetwork.room != null)
        {
            SetRightLabelText();
            SetWaitPlayerCount();
        }
        NextPlayingStateUpdate();
    }
    #endregion
   

    #region 判断游戏中的job(设置左侧job信息栏的VIP字样
    public TweenAlpha mJobTweenAlpha; // 判断玩家是否VIP 开通VIP 长按待机界面语言文档VIP字样
    public void ShowJobVipLabel()
    {
        // Resets the tween and plays it forward from the start, so repeated calls replay the whole
        // fade.
        mJobTweenAlpha.ResetToBeginning();
        mJobTweenAlpha.PlayForward();
    }
    #endregion

    #region power Potion
    public GameObject mSprintPotionLogo;
    public GameObject mAttackPotionLogo;
    public GameObject mDefensePotionLogo;
    public UILabel mSprintPotionTime;
    public UILabel mAttackPotionTime;
    public UILabel mDefensePotionTime;
    #endregion
    /// <summary>
    /// Replays the same deadBg fade used at death and at the end of the start countdown.
    /// </summary>
    public void ShowWhiteLight()
    {
        deadBg.GetComponent<TweenAlpha>().ResetToBeginning();
        deadBg.GetComponent<TweenAlpha>().Play();
    }
}
