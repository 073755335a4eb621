/*
 * Drives the locally controlled player in a networked block world. It turns the motor's input
 * flags into attacks, block digging and placing, arrow and snowball throws, chest opening and item
 * pickup, and reports each of these to an IPlayerLocal listener. Outgoing events are queued in
 * private lists and dictionaries, and the overridden string property getters serialize them into
 * comma- and pipe-separated text; some getters empty their queue on the first read, while others
 * keep resending until a 2-second timer runs out. UpdatePlayerFrame is the per-frame entry point
 * and runs each check on its own timer. EspecialInitialize must run first, since the frame and
 * item-in-hand logic use the motor, camera and model it creates.
 */
using Dest.Math;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Globalization;

public class PlayerLocal : PlayerBase
{
    /// <summary>
    /// Listener for gameplay events such as walking, attacking, hits, pickups and building; set
    /// through InitIPlayerLocal, and most calls to it are skipped while it is null.
    /// </summary>
    private IPlayerLocal _iPlayerLocal = null;

    /// <summary>
    /// Drop records waiting to be sent; the dropedItemsToGround getter serializes them and clears
    /// them once its timer reaches 2 seconds.
    /// </summary>
    private List<DroppedItem> _dropedIetmsToGroundData = new List<DroppedItem>();
    private float _dropedItemsToGroundTime = 0f;

    /// <summary>
    /// Per-player counter for dropped items; it advances only when a spawn succeeds and is reset to
    /// 0 by ClearGameStatus.
    /// </summary>
    private int _droppedItemIndex = 0;

    private int _gameMatchTimeInSeconds = 0;

    private float _getItemsFromChestTime = 0f;

    /// <summary>
    /// Chest interactions waiting to be sent, grouped by chest block position; opening the same
    /// chest twice adds a second entry under the same key.
    /// </summary>
    private Dictionary<Vector3i, List<ChestData>> _getItemsFromChestData = new Dictionary<Vector3i, List<ChestData>>();

    /// <summary>
    /// Hits dealt by this player, appended through hitPlayersInfoData and emptied on each read of
    /// hitPlayersInfo.
    /// </summary>
    private List<HitPlayerInfo> _hitPlayersInfoData = new List<HitPlayerInfo>();

    /// <summary>
    /// Checked before an arrow is fired; in this class it is only ever set to false, when the held
    /// arrow model fails to spawn.
    /// </summary>
    private bool _isShootingArrows = false;

    /// <summary>
    /// Indexes of picked-up ground items, keyed by the id of the player who dropped them.
    /// </summary>
    private Dictionary<string, List<int>> _pickupItemsFromGroundData = new Dictionary<string, List<int>>();

    private float _pickupItemsFromGroundTime = 0f;

    /// <summary>
    /// Cached Camera component of mainCamera, filled in EspecialInitialize or lazily by the FOV and
    /// clip-plane setters.
    /// </summary>
    private Camera _mainCamera = null;

    private float _nextTimeCheckAttack = 0f;

    private float _nextTimeCheckPickItems = 0f;

    private float _nextTimeShootArrows = 0f;

    private float _nextTimeUpdateStatus = 0f;

    /// <summary>
    /// 射出的箭信息
    /// </summary>
    private List<ShootedArrow> _shootedArrowsOnBlocksData = new List<ShootedArrow>();

    public Transform mainCamera = null;

    [HideInInspector]
    public Map mapData
        = null;

    [HideInInspector]
    public PlayerLocalData playerData
        = null;

    public Transform weaponCamera = null;

    public ParticleSystem blockDebris;

    /// <summary>
    /// Rotation saved by the inDyingMode setter and restored by the inFlyingMode setter.
    /// </summary>
    private Quaternion normalRotation;

    /// <summary>
    /// Seconds accumulated since the last network update; reset once it passes 0.15.
    /// </summary>
    private float timecontinued;

    private float timecontinuedCheckPickupItems;

    /// <summary>
    /// Absolute Time.time deadline for the next attack check, unlike the accumulators above;
    /// AttackImmediately zeroes it to force a check.
    /// </summary>
    public float timecontinuedCheckAttack;

    /// <summary>
    /// Absolute Time.time deadline before another arrow may be fired; each shot pushes it 1 second
    /// ahead.
    /// </summary>
    public float timecontinuedCheckShootArrows;

    /// <summary>
    /// Arrow model shown nocked on the bow in the right arm; it is hidden while an arrow is in
    /// flight and shown again on a later attack check.
    /// </summary>
    private Transform arrowTransform;

    private Transform bipedRightArm;

    void Start()
    {
    }

    void Update()
    {
        // Fires once per frame for as long as the motor reports walking, not once per step.
        if(this.playerMotor != null 
            && this.playerMotor.isWalking == true
            && this._iPlayerLocal != null)
        {
            this._iPlayerLocal.PlayerWalk();
        }
    }

    public void InitIPlayerLocal(IPlayerLocal tIPlayerLocal)
    {
        this._iPlayerLocal = tIPlayerLocal;
    }

    /// <summary>
    /// Resets per-match state back to defaults: timers, queued network data, health 20, no armor
    /// and an empty hand and containers. Assigning itemInHandNow and inFlyingMode runs their
    /// setters, so this notifies the listener, removes held models, sets playerStatus to Flying and
    /// restores normalRotation. playerMotor must already exist.
    /// </summary>
    public void ClearGameStatus()
    {
        this._getItemsFromChestTime = 0f;
        this._dropedItemsToGroundTime = 0f;
        this._pickupItemsFromGroundTime = 0f;
        this._nextTimeUpdateStatus = 0f;
        this._nextTimeCheckAttack = 0f;
        this._nextTimeCheckPickItems = 0f;

        this._droppedItemIndex = 0;

        this._getItemsFromChestData.Clear();
        this._dropedIetmsToGroundData.Clear();
        this._pickupItemsFromGroundData.Clear();
        this._shootedArrowsOnBlocksData.Clear();
        this._hitPlayersInfoData.Clear();

        // Clears the record of who last killed this player.
        this.beKilledTime = 0;
        this.beKilledPlayerId = string.Empty;

        this.health = 20;
        this.equipedHelmet = 0;
        this.equipedChestplate = 0;
        this.equipedLeggings = 0;
        this.equipedBoots = 0;

        this.playerMotor.isSneaking = false;

        this.itemInHandNow = 0;
        this.inFlyingMode = false;

        ArmorContainer.instance.ClearItemsContainer();
        ShortcutContainer.instance.ClearItemsContainer();
        BagContainer.instance.ClearItemsContainer();
    }
    /// <summary>
    /// 设置初始化参数
    /// </summary>
    public override void EspecialInitialize()
    {
        playerData = new PlayerLocalData();

        // The motor has to exist before the rest of the class runs, because Update,
        // UpdatePlayerFrame and the flying and dying properties all read it.
        this.playerMotor = new LocalPlayerMotor();
        this.playerMotor.InitializeMotor();
        //获得玩家名称
        this.identify = PhotonNetwork.player.ID.ToString();
        this.nickName = UserDataKit.GetPlayerName();
        this.skinName = UserDataKit.GetSkinName();

        this._mainCamera = this.mainCamera.GetComponent<Camera>();

        // Uses a different weapon-camera pose only when this object sits directly under an object
        // named "PlayersManager".
        if(this.transform.parent.name == "PlayersManager")
        {
            weaponCamera.localPosition = new Vector3(-0.257f, 2.5f, -0.102f);
            weaponCamera.localRotation = Quaternion.Euler(40.60893f, 0, 0);
        }

        this.playerModel.isStatic = true;
    }

    /// <summary>
    /// Throws the item ahead of the player: the forward vector is turned by a random yaw of -50 to
    /// 50 degrees, and the spawn point is 2 units along it and 0.3 to 0.5 units up. For example,
    /// with a 0° yaw and 0.4 lift, a player at the origin facing +z drops the item at (0, 0.4, 2).
    /// </summary>
    public void DropItemsToGround(Item item)
    {
        Vector3 tDir = Quaternion.AngleAxis(Random.Range(-50f, 50f), Vector3.up) * xform.forward;
        Vector3 tPos = xform.position + Vector3.up * Random.Range(0.3f, 0.5f) + tDir * 2.0f;
        // If SpawnItemOnGround returns null, nothing is queued and the index is not consumed, so
        // the next drop reuses it.
        DroppedItem tDroppedItem = SpawnItemOnGround(this._droppedItemIndex, item, tPos);
        if(tDroppedItem != null)
        {
            this._droppedItemIndex++;
            this.dropedItemsToGroundData = tDroppedItem;
        }
    }

    /// <summary>
    /// Same as DropItemsToGround, but the item lands exactly at the given position, with no random
    /// spread.
    /// </summary>
    public void DropItemsToGroundFromChest(Item item, Vector3 pos)
    {
        DroppedItem tDroppedItem = SpawnItemOnGround(this._droppedItemIndex, item, pos);
        if(tDroppedItem != null)
        {
            this._droppedItemIndex++;
            this.dropedItemsToGroundData = tDroppedItem;
        }
    }

    //被别的玩家的武器击中
    public override void OnHitByPlayerId(string hitter, int weaponId)
    {
        if (this._iPlayerLocal != null)
            this._iPlayerLocal.BeHitByPlayer(hitter, weaponId);
    }

    public bool inFlyingMode
    {
        get { return (this.playerMotor as LocalPlayerMotor).inFlyingMode; }
        // Whatever the value, this sets the status to Flying, restores the rotation saved when
        // dying, and strips all armor models before passing the flag to the motor.
        set
        {
            this.playerStatus = PlayerStatus.Flying;
            this.rotation = normalRotation;
            playerModel.modelBiped.ClearAllArmors();
            (this.playerMotor as LocalPlayerMotor).inFlyingMode = value;
        }
    }

    public bool inDyingMode
    {
        get { return this.playerStatus == PlayerStatus.Dying; }
        // Saves the current rotation so that a later inFlyingMode assignment can restore it, then
        // tips the model over on its x axis.
        set
        {
            this.playerStatus = PlayerStatus.Dying;
            (this.playerMotor as LocalPlayerMotor).inFlyingMode = value;
            normalRotation = this.rotation;
            this.rotation = Quaternion.Euler(-90f, this.rotation.y, this.rotation.z);
        }
    }

    private void RotatePlayer()
    {}

    public override string hitPlayersInfo
    {
        // Serializes queued hits as hitterId,weaponId pairs joined by commas, then empties the
        // queue, so each hit is sent once. For example, hits ("3", 261) and ("5", 0) give
        // "3,261,5,0".
        get
        {
            if (this._hitPlayersInfoData.Count == 0)
                return string.Empty;
            StringBuilder tInfo = new StringBuilder();
            for (int i = 0; i < this._hitPlayersInfoData.Count; i++)
            {
                var tHitPlyaerInfo = this._hitPlayersInfoData[i];
                tInfo.AppendFormat("{0},{1}",
                    tHitPlyaerInfo.hitPlayerId, tHitPlyaerInfo.weaponId);
                if (i != this._hitPlayersInfoData.Count - 1)
                    tInfo.Append(",");
            }
            this._hitPlayersInfoData.Clear();
            return tInfo.ToString();
        }
        set
        {
            base.hitPlayersInfo = value;
        }
    }

    public HitPlayerInfo hitPlayersInfoData
    {
        // Write-only queue input: each assignment appends one hit and never replaces earlier ones.
        set { this._hitPlayersInfoData.Add(value); }
    }

    public override string dropedItemsToGround
    {
        // Each drop becomes 8 comma-separated fields: index, x, y, z, item id, persistent count,
        // non-persistent count and durability. Records are joined by commas, so the reader splits
        // every 8 values. The invariant culture keeps '.' as the decimal mark so that decimal
        // commas cannot break the field count.
        get
        {
            if (this._dropedIetmsToGroundData.Count == 0)
                return string.Empty;
            StringBuilder tInfo = new StringBuilder();
            for(int i = 0; i < this._dropedIetmsToGroundData.Count; ++i)
            {
                var tDropInfo = this._dropedIetmsToGroundData[i];
                tInfo.AppendFormat(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7}",
                    tDropInfo.index, tDropInfo.position.x, tDropInfo.position.y, tDropInfo.position.z,
                    tDropInfo.item.id, tDropInfo.item.persistentCount, tDropInfo.item.nonPersistentCount, tDropInfo.item.durability);
                if (i != this._dropedIetmsToGroundData.Count - 1)
                    tInfo.Append(",");
            }
            // The timer grows by one frame delta per read, so the queue is resent on every read
            // and cleared only after enough reads for those deltas to add up to 2 seconds.
            this._dropedItemsToGroundTime += Time.deltaTime;
            if (this._dropedItemsToGroundTime >= 2.0f)
            {
                this._dropedItemsToGroundTime = 0f;
                this._dropedIetmsToGroundData.Clear();
            }
            return tInfo.ToString();
        }
        set
        {
            base.dropedItemsToGround = value;
        }
    }

    public DroppedItem dropedItemsToGroundData
    {
        // Each assignment appends a drop record to the queue.
        set
        {
            this._dropedIetmsToGroundData.Add(value);
        }
    }

    public override int itemInHandNow
    {
        get
        {
            return base.itemInHandNow;
        }
        // Order matters: the listener is told first, and children of the right arm are removed
        // while the old value is still stored, so they are removed only when the previous item was
        // not the bare hand. The new value is stored after that, and then either the bare arm is
        // shown or a model of the new item is attached.
        set
        {
            if (this._iPlayerLocal != null)
                this._iPlayerLocal.ChangeItemInHand(value);
            
            Transform bipedRightArm = playerModel.modelBiped.bipedRightArm;

            if (this.itemInHandNow != 0 && bipedRightArm.childCount > 0)
            {
                // Children are copied to a list first because unspawning them while enumerating
                // the transform would change the collection being walked.
                var tListDestory = new List<Transform>();
                foreach (Transform one in bipedRightArm)
                    tListDestory.Add(one);
                foreach (Transform one in tListDestory)
                    ItemsManager.UnSpawnItem(one);
            }


            
            base.itemInHandNow = value;
            if (this.itemInHandNow == 0)
            {
                // hand
                bipedRightArm.GetComponent<MeshRenderer>().enabled = true;
                if (PlayersManager.gPlayersManager.playerModelAppearance == PlayerModelAppearance.Plaza)
                    playerModel.modelBiped.heldItemRight = 284;
                else
                    playerModel.modelBiped.heldItemRight = 0;
            }
            else
            {
                if (PlayersManager.gPlayersManager.playerModelAppearance == PlayerModelAppearance.Plaza)
                    bipedRightArm.GetComponent<MeshRenderer>().enabled = false;
                // item
                float tOffsetY = 0f;
                // Cube items are raised 0.45 when spawned, and other items 0.08.
                if (isItemCube(this.itemInHandNow))
                    tOffsetY = 0.45f;
                else
                    tOffsetY = 0.08f;
                Transform tTransform = SpawnAllItem(this.itemInHandNow, tOffsetY);
                if (tTransform != null)
                {
                    tTransform.parent = bipedRightArm;
                    tTransform.gameObject.layer = bipedRightArm.gameObject.layer;
                    // The arm's model space is scaled, so the item is scaled up by 13.5 to look
                    // normal in it.
                    tTransform.localScale = Vector3.one * 13.5f;
                    // Bows and other items get the same local position; the rotation differs only
                    // for cube items in the non-bow branch.
                    if (value == 261 || value == 3001)
                    {
                        // bow
                        playerModel.modelBiped.aimedBow = false;
                        playerModel.modelBiped.heldItemRight = 283;
                        tTransform.localPosition = new Vector3(1.03f, 7.54f, -5.32f);
                        tTransform.localRotation = Quaternion.Euler(40.64642f, -5.266541f, 85.97552f);
                    }
                    else
                    {
                        // other
                        playerModel.modelBiped.aimedBow = false;
                        playerModel.modelBiped.heldItemRight = 283;
                        tTransform.localPosition = new Vector3(1.03f, 7.54f, -5.32f);
                        if (isItemCube(value))
                            tTransform.localRotation = Quaternion.Euler(-53.95508f, 162.2007f, -171.4832f);
                        else
                            tTransform.localRotation = Quaternion.Euler(40.64642f, -5.266541f, 85.97552f);
                    }
                }
            }
        }
    }

    public override float pictch
    {
        // Converts Unity's 0–360 local x angle to a signed pitch in the range (-180, 180]. For
        // example, 350 becomes -10. 180 becomes -180 at the first step and then goes back to 180
        // at the second step.
        get
        {
            float tVal = this.mainCamera.localEulerAngles.x;
            if (tVal >= 180)
                tVal -= 360;
            if (tVal <= -180)
                tVal += 360;
            return tVal;
        }
        set
        {
            Vector3 tEuler = this.mainCamera.localEulerAngles;
            tEuler.x = value;
            this.mainCamera.localEulerAngles = tEuler;
        }
    }

    public override string skinName
    {
        get
        {
            return base.skinName;
        }
        set
        {
            // Falls back to the default skin when the lookup fails, and stores the texture's own
            // name. The getter can therefore return a name other than the one assigned, and
            // assigning that unknown name again repeats the lookup.
            if (base.skinName != value)
            {
                Texture2D tSkin = SkinsManager.GetLocalSkin(value);
                if (tSkin == null)
                    tSkin = SkinsManager.defaultSkin;
                playerModel.skin = tSkin;
                base.skinName = tSkin.name;
            }
        }
    }

    public override string armorName
    {
        get
        {
            return base.armorName;
        }
        set
        {
            // Same fallback-and-store-texture-name rule as skinName, applied to the armor texture.
            if (base.armorName != value)
            {
                Texture2D tArmor = SkinsManager.GetLocalArmor(value);
                if (tArmor == null)
                    tArmor = SkinsManager.defaultArmor;
                playerModel.armor = tArmor;
                base.armorName = tArmor.name;
            }
        }
    }

    public override string legName
    {
        get
        {
            return base.legName;
        }
        set
        {
            // Same fallback-and-store-texture-name rule as skinName, applied to the leg texture.
            if (base.legName != value)
            {
                Texture2D tLeg = SkinsManager.GetLocalLeg(value);
                if (tLeg == null)
                    tLeg = SkinsManager.defaultLeg;
                playerModel.leg = tLeg;
                base.legName = tLeg.name;
            }
        }
    }

    public override Transform modelParent
    {
        get
        {
            // Held models are parented to the weapon attachment rather than to this transform.
            return weaponAttachedTo;
        }
    }

    /// <summary>
    /// 根据物品ID，返回当前攻击范围
    /// </summary>
    private int GetAttackDistance()
    {
        // Reach of the block ray in units: bows (261, 3001) reach 30, the bare hand (0) reaches 4,
        // and any other item reaches 6.
        switch (this.itemInHandNow)
        {
            case 261:
            case 3001:
                return 30;
            case 0:
                return 4;
            default:
                return 6;
        }
    }

    public override void UpdatePlayerFrame()
    {
        #region 5.0拉取地图数据
        // The map is found lazily and only once, so calls before a Map exists just retry on the
        // next frame.
        if (this.mapData == null)
            this.mapData = (Map)FindObjectOfType(typeof(Map)); 
        #endregion

        // Re-reads the Photon ID while the stored identity is still -1.
        if (int.Parse(this.identify) == -1)
            this.identify = PhotonNetwork.player.ID.ToString();

        // While a bow is held, the attack animation flag is left alone rather than mirroring the
        // shooting input.
        if (this.itemInHandNow != 261 && this.itemInHandNow != 3001)
            this.playerModel.isAttacking = this.playerMotor.isShooting;
        
        this.timecontinued += Time.deltaTime;
        
        // Sends a player update whenever more than 0.15 s has built up; any overshoot is dropped,
        // so updates come at most about once per 0.15 s.
        if (this.timecontinued > 0.15f)
        {
            this.timecontinued = 0f;
            MsgUpdatePlayer.TriggerNetworkEvent();
        }

        this.timecontinuedCheckPickupItems += Time.deltaTime;
        if (this.timecontinuedCheckPickupItems > 0.3f)
        {
            this.timecontinuedCheckPickupItems = 0f;
            //执行捡起物品
            foreach(var player in PlayersManager.allPlayers)
            {
                var tDroppedItem = player.CheckPickupItems(this.position);
                if(tDroppedItem != null)
                {
                    bool isAdd = false;

                    // Non-persistent and persistent counts are split into separate Items and go to
                    // the bag and the inventory respectively. The pickup counts as done if either
                    // add succeeds.
                    if(tDroppedItem.item.nonPersistentCount > 0 && BagContainer.instance.AddItemsToContainer(new Item(tDroppedItem.item.id, 0, tDroppedItem.item.nonPersistentCount, tDroppedItem.item.durability)))
                    {
                        isAdd = true;
                    }

                    if(tDroppedItem.item.persistentCount > 0 && InventoryContainer.instance.AddItemsToContainer(new Item(tDroppedItem.item.id, tDroppedItem.item.persistentCount, 0, tDroppedItem.item.durability)))
                    {
                        isAdd = true;
                    }

                    if(isAdd)
                    {
                        player.PickupItems(tDroppedItem.index);
                        this.pickupItemsFromGroundData = tDroppedItem;

                        // Unlike the other listener calls, this one is unguarded, so
                        // InitIPlayerLocal must have run by the time a pickup succeeds.
                        this._iPlayerLocal.PlayerGetItem(tDroppedItem.index);
                    }
                    break;
                }
            }
        }
        
        // 非持续性射击检测
        if (this.timecontinuedCheckAttack < Time.time)
        {
            // Keeps an arrow nocked on a held bow. When the right arm holds only one child, which
            // is the bow, a fresh arrow model (item 262) is spawned and attached. Otherwise the
            // existing arrow is shown again after being hidden by a shot.
            if (itemInHandNow == 261 || itemInHandNow == 3001)
            {
                //手持弓箭
                if(this.playerModel.modelBiped.bipedRightArm.childCount == 1)
                {
                    this.arrowTransform 
                        = SpawnAllItem(262, 0.08f);
                    this.bipedRightArm = this.playerModel.modelBiped.bipedRightArm;
                    if (this.arrowTransform == null)
                    {
                        this._isShootingArrows = false;
                    }
                    else
                    {
                        this.arrowTransform.SetParent(this.bipedRightArm);
                        this.arrowTransform.gameObject.layer = this.bipedRightArm.gameObject.layer;
                        this.arrowTransform.localScale = Vector3.one * 10f;
                        this.arrowTransform.localPosition = new Vector3(0.8f, 10.3f, -5.4f);
                        this.arrowTransform.localRotation = Quaternion.Euler(61.08264f, 172.6181f, -94.7717f);
                    }
                }
                else
                {
                    if(this.arrowTransform != null)
                        this.arrowTransform.gameObject.SetActive(true);
                }
            }
            // The attack check runs at most once per 0.15 s, even while the fire input is held.
            this.timecontinuedCheckAttack = Time.time + 0.15f;

            if (this.playerMotor.isShooting)
            {
                // Read before the callbacks, which may use up the last one and empty the hand.
                int tItemInHand = this.itemInHandNow;
                if (this._iPlayerLocal != null)
                    this._iPlayerLocal.PlayerAttack(this.itemInHandNow);

                // The listener may change the player's state during PlayerAttack, so the rest of
                // the attack is skipped unless the player is still Playing.
                if (this.playerStatus != PlayerStatus.Playing)
                    return;

                //中心发射线初始设置
                Ray tRay = new Ray(mainCamera.position, mainCamera.forward);
                int tRange = 5;

                //查看击中方块
                var tCubeHit 
                    = MapRayIntersection.Intersection(this.mapData, tRay, GetAttackDistance());
                if (tCubeHit != null)
                {
                    // ... coordinates of block just after set position by intersection point
                    Vector3 pos = (Vector3)tCubeHit;
                    // Blocks are centred on integer coordinates, so stepping 0.01 along the ray
                    // puts the point inside the block that was hit. For example, a face hit at x =
                    // 3.5 moving in +x becomes 3.51, which rounds to block 4.
                    pos += tRay.direction * 0.01f;
                    int x = Mathf.RoundToInt(pos.x);
                    int y = Mathf.RoundToInt(pos.y);
                    int z = Mathf.RoundToInt(pos.z);

                    BlockData Tdata = mapData.GetBlock(x, y, z);

                    switch (Tdata.id)
                    {
                        case 54:     // Chest
                        case 166:    // RandomChest
                            {
                                Vector3i tChestPos = new Vector3i(x, y, z);
                                ChestContainer.instance.RefreshWithChest(tChestPos);

                                var tItemsInChest = ChestsManager.GetItemsInChest(tChestPos);
                                // The chest UI opens only if the chest is not already marked open.
                                // It is then marked open and queued for sync. The return that
                                // follows ends this attack whether or not the UI opened.
                                if(UIGameDirector.mInstance != null && tItemsInChest.isOpen == false)
                                {
                                    UIGameDirector.mInstance.OpenChest(tItemsInChest, BagContainer.instance.GetItems(), tChestPos);
                                    ChestsManager.UpdateChestStatus(tChestPos, true);
                                    PlayersManager.localPlayer.getItemsFromChestData = tItemsInChest;
                                }
                            }
                            return;
                    }
                }//if (tCubeHit != null)

                // 鼠标点击位置射线
                Vector3 tOriginalPos = tRay.origin;
                Segment3 tAttackSegment3 = new Segment3(tOriginalPos, tOriginalPos + tRay.direction * 100);

                // Finds another player along a 100-unit segment from the camera; the hit is acted
                // on further down, after the ranged attacks.
                var tDynamicPlayer = PlayersManager.CheckRaycastPlayers(tAttackSegment3);
                // 弓箭射击检测函数
                if (itemInHandNow == 261 || itemInHandNow == 3001)
                {
                    // 手持物品发射
                    if(_isShootingArrows == false && this.timecontinuedCheckShootArrows <= Time.time)
                    {
                        this.timecontinuedCheckShootArrows = Time.time + 1f;
                        //减少背包里面的物品
                        if(ShortcutContainer.instance.DropItemsOfId(262, 1))
                        {
                            if (UIGameDirector.mInstance != null)
                                UIGameDirector.mInstance.RefreshToolBar();
                        }
                        else 
                        {
                            if(BagContainer.instance.DropNonPersistentItemsOfId(262, 1)
                                || InventoryContainer.instance.DropPersistentItemsOfId(262, 1))
                            {
                                //Do nothing.
                            }
                            else
                            {
                                //如果掉落失败、返回
                                return;
                            }
                        }

                        if (arrowTransform != null) 
                            arrowTransform.gameObject.SetActive(false);
                        
                        var tArrow = SpawnAllItem(262, 0.08f);
                        if (tArrow != null) 
                        {
                            // The projectile starts 1 unit ahead of the camera and 0.2 to the
                            // right, so it does not appear inside the view. The same start is
                            // broadcast so that other clients can replay the shot.
                            tArrow.position = mainCamera.position + mainCamera.forward + mainCamera.right * 0.2f;
                            
                            MsgUpdatePlayer.ShootArrow(tArrow.position, mainCamera.forward,
                                mainCamera.rotation);
                            StartCoroutine(DoShootArrow(tArrow, mainCamera.forward));
                            
                            if (this._iPlayerLocal != null)
                                this._iPlayerLocal.PlayerShot();
                        }
                    }

                }// if (itemInHandNow == 261 || itemInHandNow == 3001)

                // Uses the item captured before the listener call, because that call may already
                // have emptied the hand.
                if (tItemInHand == 332 || tItemInHand == 368)
                {
                    //手持雪球打人
                    Transform tool1 = SpawnAllItem(tItemInHand, 0.08f);
                    if (this._iPlayerLocal != null)
                        this._iPlayerLocal.PlayerThrowSnowball(this.itemInHandNow);
                    if (tool1 != null)
                    {
                        tool1.position = mainCamera.position + mainCamera.forward + mainCamera.right * 0.2f;
                        MsgUpdatePlayer.ThrowSnowball(tool1.position, mainCamera.forward);
                        StartCoroutine(DoThrowSnowBall(tool1, mainCamera.forward, tItemInHand));
                    }
                }

                // 动态玩家击中判断
                if (tDynamicPlayer != null)
                {
                    if (this._iPlayerLocal != null)
                        this._iPlayerLocal.AttackedPlayer(tDynamicPlayer.identify, tDynamicPlayer.position);
                    // 距离检测
                    if ((tDynamicPlayer.position - this.position).sqrMagnitude <= 3 * 3)
                    {
                        tDynamicPlayer.ShowBeHitternEffect();
                        this.hitPlayersInfoData = new HitPlayerInfo(tDynamicPlayer.identify, this.itemInHandNow);
                    }
                }
                else
                {
                    //射线鼠标模式
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    var cubeHit = MapRayIntersection.Intersection(this.mapData, ray, 20);
                    // 长射线模式
                    if (playerMotor.isLongShooting)
                    {
                        // The long-shoot flag is consumed on the first attack check, even if the
                        // ray misses.
                        playerMotor.isLongShooting = false;
                        if (cubeHit != null)
                        {
                            // set coordinates of block just after set position by intersection point
                            Vector3 poss = (Vector3)cubeHit;
                            // Pushes into the hit block, as above, so that the block itself is the
                            // one removed. The removal is sent over the network and applied
                            // locally as an empty block.
                            poss += ray.direction * 0.01f;
                            int xx = Mathf.RoundToInt(poss.x);
                            int yy = Mathf.RoundToInt(poss.y);
                            int zz = Mathf.RoundToInt(poss.z);
                            Vector3i position = new Vector3i(xx, yy,zz);

                            if (WorldConfigure.CanBuild)
                            {
                                BlockData tGroundBlockData = new BlockData(null);
                                BlocksNetworkManager.RemoveBlock(new BlockDigInfo() { pos = position });
                                mapData.SetBlockAndRecompute(default(BlockData), position);
                            }
                            
                            return;
                        }
                    }
                    else
                    {
                        if (cubeHit != null)
                        {
                            // set coordinates of block just after set position by intersection point
                            Vector3 pos = (Vector3)cubeHit;
                            // Steps back 0.01 instead, which lands in the empty cell in front of
                            // the hit face. For example, a face at x = 3.5 reached moving in +x
                            // becomes 3.49, which rounds to cell 3, where the new block goes.
                            pos -= ray.direction * 0.01f;
                            int x = Mathf.RoundToInt(pos.x);
                            int y = Mathf.RoundToInt(pos.y);
                            int z = Mathf.RoundToInt(pos.z);
                            Vector3i position = new Vector3i(x, y, z);

                            if (WorldConfigure.CanBuild && isItemCube(this.itemInHandNow))
                            {
                                // The distance is measured from the point one unit above the
                                // player's position. A squared distance of 0.95 or less is
                                // refused, so a block cannot be placed in that cell itself.
                                Vector3 tDistanceVec = new Vector3(this.position.x - position.x, this.position.y + 1 - position.y, this.position.z - position.z);

                                var tLytL3intr = new Segment3(this.mainCamera.position, (Vector3)position);

                                //检查被砖墙对象是否包含在玩家的攻击碰撞体里
                                //如果包含就终止
                                PlayerBase tWithBlockHavePlayers = PlayersManager.CheckBlockHavePlayers(ref tLytL3intr);

                                if (tDistanceVec.sqrMagnitude > 0.95f && tWithBlockHavePlayers == null)
                                {
                                    Block tBlock = mapData.GetBlockSet().GetBlock(this.itemInHandNow);
                                    BlockData tData = new BlockData(tBlock);
                                    tData.SetLight(8);
                                    //let the new block point to the player
                                    tData.SetDirection(this.GetDirection(-transform.forward));
                                    // The block is announced over the network before the local map
                                    // is updated and lighting is recomputed.
                                    BlocksNetworkManager.AddBlock(new BlockDigInfo() { id = this.itemInHandNow, pos = position });
                                    // Update map and recompute lighting
                                    mapData.SetBlockAndRecompute(tData, position);

                                    if (this._iPlayerLocal != null)
                                        this._iPlayerLocal.PlayerBuildBlock();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
/// <summary>
/// 弓箭射中方块动画
/// </summary>
/// <param name="tTransofrm"></param>
/// <param name="movedirection"></param>
/// <returns></returns>
    IEnumerator DoShootArrow(Transform tTransofrm, Vector3 movedirection)
    {
        // Flies the arrow frame by frame until it goes below y = 0, hits a player, or enters a
        // solid block. Then the arrow model is returned to the pool.
        float checktime = 0f;
        
        Vector3 lastpos = tTransofrm.position;

        Vector3 relativePos = Vector3.zero;
        
        while (true)
        {
            checktime += Time.deltaTime;
            
            lastpos = tTransofrm.position;
            
            tTransofrm.Translate(movedirection * Time.deltaTime * 20, Space.World);

            relativePos = tTransofrm.position - lastpos;
            // Points the arrow along this frame's motion, then yaws it by 135 degrees to match how
            // the model is built.
            tTransofrm.rotation = Quaternion.LookRotation(relativePos);
            tTransofrm.Rotate(0, 135, 0);

            movedirection.y -= Time.deltaTime * 0.2f;// 修改这里的参数可以改变重力
            
            Dest.Math.Segment3 tLytL3intr 
                = new Dest.Math.Segment3(lastpos, tTransofrm.position);

            //检查被打击人物
            PlayerBase tEliminatedPlayer = PlayersManager.CheckSnowBallHitPlayers(ref tLytL3intr);
 
            // 越界检查
            if (tTransofrm.position.y < 0)
                break;

            if(tEliminatedPlayer != null)
            {
                //对被击中玩家造成伤害
                Debug.Log("snowball damage to: " + tEliminatedPlayer.identify);
                // The weapon id comes from the selected shortcut toggle: its name is split on '_',
                // and the second part, minus 1, is the slot. For example, "Toggle_3" gives slot 2.
                // The recorded id is the item in that slot at the moment of impact.
                var tHeldItemId = (int.Parse(UIGameDirector.mInstance.selectToolToggle.name.Split('_')[1]) - 1);
                var tItem = ShortcutContainer.instance.GetItemAtSlot(tHeldItemId);
                this.hitPlayersInfoData = new HitPlayerInfo(tEliminatedPlayer.identify, tItem.id);
                break;
            }

            Vector3i tBlock
                = GetBlockPos(tTransofrm.position);

            // The segment is tested against a unit box only when the block at the new position is
            // not empty. The entry point of the segment into that box becomes the arrow's resting
            // point for ShootArrowAtBlock.
            if (!WorldGenerator.mInstance.GetMap().GetBlock(tBlock).IsEmpty())
            {
                Dest.Math.Segment3AAB3Intr tSegmentIntr;
                Dest.Math.AAB3 tAAB3 = Dest.Math.AAB3.CreateFromTwoPoints(
                    tBlock - Vector3.one * 0.5f, tBlock + Vector3.one * 0.5f);

                if (Dest.Math.Intersection.FindSegment3AAB3(ref tLytL3intr, ref tAAB3, out tSegmentIntr))
                {
                    Vector3 tPoint = tSegmentIntr.Point0;
                    ShootArrowAtBlock(tPoint, movedirection, this.mainCamera.rotation);
                    break;
                }
            }
            yield return null;
        }
        // 销毁当前弓箭
        ItemsManager.UnSpawnItem(tTransofrm);

        yield return new WaitForSeconds(0);
    }
/// <summary>
/// 雪球动画
/// </summary>
/// <param name="tTransofrm"></param>
/// <param name="movedirection"></param>
/// <param name="itemidinhand"></param>
/// <returns></returns>
    IEnumerator DoThrowSnowBall(Transform tTransofrm, Vector3 movedirection, int itemidinhand)
    {
        // Moves like the arrow: 20 units per second, with the same downward bend. Each frame the
        // snowball model is turned to face the main camera.
        float checktime = 0f;
        
        Vector3 lastpos = tTransofrm.position;

        Vector3 rightPlayertpos = tTransofrm.position;

        Debug.Log(movedirection.ToString());

        while (true)
        {
            Vector3 relativePos = mainCamera.position - tTransofrm.position;
            tTransofrm.rotation = Quaternion.LookRotation(relativePos);
            tTransofrm.Rotate(90, 0, 0);
            
            checktime += Time.deltaTime;
            
            lastpos = tTransofrm.position;
            
            tTransofrm.Translate(movedirection * Time.deltaTime * 20, Space.World);
            
            movedirection.y -= Time.deltaTime * 0.2f;
            
            Dest.Math.Segment3 tLytL3intr 
                = new Dest.Math.Segment3(lastpos, tTransofrm.position);
            
            PlayerBase tEliminatedPlayer = PlayersManager.CheckSnowBallHitPlayers(ref tLytL3intr);
            
            if (tTransofrm.position.y < 0)
                break;
            
            //检查碰撞到人物
            if(tEliminatedPlayer != null)
            {
                // snowball damage 
                Debug.Log("snowball damage to: " + tEliminatedPlayer.identify);
                // Item 368 moves this player to the projectile's last position before the hit.
                // Other items send a knock-back to the hit player along the current direction.
                if(itemidinhand == 368)
                {
                    this.transform.gameObject.transform.position = lastpos;
                }
                else
                {
                    int eliminatedPlayerId = int.Parse(tEliminatedPlayer.identify);
                    MsgUpdatePlayer.BeatBack(eliminatedPlayerId, movedirection);   
                }
                break;
            }
            
            Vector3i tBlock 
                = GetBlockPos(tTransofrm.position);
            
            if (!WorldGenerator.mInstance.GetMap().GetBlock(tBlock).IsEmpty())
            {
                Dest.Math.Segment3AAB3Intr tSegmentIntr;
                Dest.Math.AAB3 tAAB3 = Dest.Math.AAB3.CreateFromTwoPoints(
                    tBlock - Vector3.one * 0.5f, tBlock + Vector3.one * 0.5f);
                
                if (Dest.Math.Intersection.FindSegment3AAB3(ref tLytL3intr, ref tAAB3, out tSegmentIntr))
                {
                    //控制返回
                    if (itemidinhand == 368)
                    {
                        this.transform.gameObject.transform.position = lastpos;
                    }
                    break;
                }
            }
            else
            {
                rightPlayertpos = tBlock;
            }
            
            yield return null;
        }
        ItemsManager.UnSpawnItem(tTransofrm);
        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Zeroes both deadlines, so the next UpdatePlayerFrame runs the attack check, and a bow can
    /// fire without waiting.
    /// </summary>
    public void AttackImmediately()
    {
        this.timecontinuedCheckAttack = 0f;
        this.timecontinuedCheckShootArrows = 0f;
    }

    public override string pickupItemsFromGround
    {
        // Writes one group per dropper whose list is not empty, as "dropperId,index,index|". For
        // example, dropper "2" with indexes 4 and 7 gives "2,4,7|". Like the drop getter, it keeps
        // resending until its per-read delta timer reaches 2 seconds.
        get 
        {
            if (this._pickupItemsFromGroundData.Count == 0)
                return string.Empty;

            StringBuilder tInfo = new StringBuilder();
            foreach(var kvp in this._pickupItemsFromGroundData)
            {
                if(kvp.Value.Count != 0)
                {
                    tInfo.Append(kvp.Key);
                    for(int i = 0; i < kvp.Value.Count; i++)
                        tInfo.AppendFormat(",{0}", kvp.Value[i]);
                    tInfo.Append("|");
                }
            }
            this._pickupItemsFromGroundTime += Time.deltaTime;
            if(this._pickupItemsFromGroundTime >= 2.0f)
            {
                this._pickupItemsFromGroundTime = 0f;
                this._pickupItemsFromGroundData.Clear();
            }
            return tInfo.ToString();
        }
        set
        {
            base.pickupItemsFromGround = value;
        }
    }

    public DroppedItem pickupItemsFromGroundData
    {
        set
        {
            // Groups picked-up indexes under the id of the player who dropped them, creating the
            // list on the first pickup from that dropper.
            if(!this._pickupItemsFromGroundData.ContainsKey(value.dropper))
                this._pickupItemsFromGroundData.Add(value.dropper, new List<int>());
            this._pickupItemsFromGroundData[value.dropper].Add(value.index);
        }
    }

   

    /// <summary>
    /// 发送玩家聊天数据
    /// </summary>
    public override string chatMessage
    {
        get 
        { 
            // Read-once: the pending message is returned and then cleared, so each message is sent
            // a single time.
            var tMsg = base.chatMessage;
            base.chatMessage = string.Empty;
            return tMsg;
        }
        set 
        {
            // Null or empty input is ignored. Otherwise the message is stored for sending and also
            // shown in the local message list under this player's nickname.
            if(! string.IsNullOrEmpty(value))
            {
                base.chatMessage = value;
                MessageManager.AddMessage(this.nickName, value);
            }
        }
    }

    /// <summary>
    /// 打开宝箱数据同步
    /// </summary>
    public override string getItemsFromChest
    {
        get
        {
            // Keeps resending the queued chest groups until its per-read delta timer reaches 2
            // seconds, then drops them all at once.
            if (this._getItemsFromChestData.Count == 0)
                return string.Empty;

            StringBuilder tInfo = new StringBuilder();
            foreach (var kvp in this._getItemsFromChestData)
            {
                // Each chest is "x,y,z" followed by ",-1,open" (slot -1 empties nothing, so an open
                // with nothing taken is seen too) and ",slot,open" for every slot taken out of it
                // (emptied to id 0), and ends with "|".
                tInfo.AppendFormat("{0},{1},{2}", kvp.Key.x, kvp.Key.y, kvp.Key.z);
                foreach (var tChest in kvp.Value)
                {
                    // The open flag is written as 1 or 0, and that flag is repeated on every slot
                    // entry of the chest.
                    var tChestStatus = tChest.isOpen ? 1 : 0;
                    tInfo.AppendFormat(",-1,{0}", tChestStatus);
                    foreach (var tSlot in tChest.slots)
                        if (tSlot.id == 0)
                            tInfo.AppendFormat(",{0},{1}", tSlot.slot, tChestStatus);
                }
                tInfo.Append("|");
            }
            this._getItemsFromChestTime += Time.deltaTime;
            if(this._getItemsFromChestTime >= 2.0f)
            {
                this._getItemsFromChestTime = 0f;
                this._getItemsFromChestData.Clear();
            }
            return tInfo.ToString();
        }
        set
        {
            base.getItemsFromChest = value;
        }
    }

    public ChestData getItemsFromChestData
    {
        set
        {
            // Copies the chest position into a Vector3i key so that repeated opens of one chest
            // are grouped together.
            var tChestPos = new Vector3i(value.position.x, value.position.y, value.position.z);
            if(!this._getItemsFromChestData.ContainsKey(tChestPos))
                this._getItemsFromChestData.Add(tChestPos, new List<ChestData>());
            this._getItemsFromChestData[tChestPos].Add(value);
        }
    }

    /// <summary>
    /// 同步弓箭射中方块动画
    /// </summary>
    public override string shootedArrowsAtBlock
    {
        get
        {
            // Each arrow becomes 10 invariant-culture fields: position (3), direction (3) and
            // rotation quaternion (x, y, z, w). Arrows are joined by commas, and the queue is
            // emptied on read.
            if (this._shootedArrowsOnBlocksData.Count == 0)
                return string.Empty;

            StringBuilder tInfo = new StringBuilder();

            for(int i = 0; i < this._shootedArrowsOnBlocksData.Count; ++i)
            {
                var tPos = this._shootedArrowsOnBlocksData[i].arrow.position;
                var tDir = this._shootedArrowsOnBlocksData[i].direction;
                var tRotation = this._shootedArrowsOnBlocksData[i].arrow.rotation;
                tInfo.AppendFormat(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}", 
                    tPos.x, tPos.y, tPos.z, 
                    tDir.x, tDir.y, tDir.z,
                    tRotation.x, tRotation.y, tRotation.z, tRotation.w);
                if (i != this._shootedArrowsOnBlocksData.Count - 1)
                    tInfo.Append(",");
            }
            this._shootedArrowsOnBlocksData.Clear();
            return tInfo.ToString();
        }
        set
        {
            base.shootedArrowsAtBlock = value;
        }
    }

    public ShootedArrow shootedArrowsOnBlocksData
    {
        set
        {
            this._shootedArrowsOnBlocksData.Add(value);
        }
    }

    public bool isShootingArrows
    {
        get { return this._isShootingArrows; }
    }
    #region 装备数据
    public override int equipedBoots
    {
        get
        {
            return base.equipedBoots;
        }
        set
        {
            // Nothing happens when the value is unchanged. In Plaza appearance only the stored
            // value changes. Otherwise id 3002 is applied directly, and any id that is not boots
            // type is replaced by the fallback id 321.
            if (base.equipedBoots != value)
            {
                base.equipedBoots = value;
                if (PlayersManager.gPlayersManager.playerModelAppearance != PlayerModelAppearance.Plaza)
                {
                    if (value == 3002)
                        playerModel.modelBiped.equipedArmor = value;
                    else if (EquippedArmors.CheckArmorType(value) != ArmorType.boots)
                        playerModel.modelBiped.equipedArmor = 321;
                    else
                        playerModel.modelBiped.equipedArmor = value;
                }
            }
        }
    }

    public override int equipedChestplate
    {
        get
        {
            return base.equipedChestplate;
        }
        set
        {
            // Same rule as boots, without the special id: ids that are not chestplates are shown
            // as 319.
            if (base.equipedChestplate != value)
            {
                base.equipedChestplate = value;
                if (PlayersManager.gPlayersManager.playerModelAppearance != PlayerModelAppearance.Plaza)
                {
                    if (EquippedArmors.CheckArmorType(value) != ArmorType.chestplate)
                        playerModel.modelBiped.equipedArmor = 319;
                    else
                        playerModel.modelBiped.equipedArmor = value;
                }
            }
        }
    }
    public override int equipedHelmet
    {
        get
        {
            return base.equipedHelmet;
        }
        set
        {
            // Same rule: ids that are not helmets are shown as 318.
            if (base.equipedHelmet != value)
            {
                base.equipedHelmet = value;
                if (PlayersManager.gPlayersManager.playerModelAppearance != PlayerModelAppearance.Plaza)
                {
                    if (EquippedArmors.CheckArmorType(value) != ArmorType.helmet)
                        playerModel.modelBiped.equipedArmor = 318;
                    else
                        playerModel.modelBiped.equipedArmor = value;
                }
            }
        }
    }

    public override int equipedLeggings
    {
        get
        {
            return base.equipedLeggings;
        }
        set
        {
            // Same rule: ids that are not leggings are shown as 320.
            if (base.equipedLeggings != value)
            {
                base.equipedLeggings = value;
                if (PlayersManager.gPlayersManager.playerModelAppearance != PlayerModelAppearance.Plaza)
                {
                    if (EquippedArmors.CheckArmorType(value) != ArmorType.leggings)
                        playerModel.modelBiped.equipedArmor = 320;
                    else
                        playerModel.modelBiped.equipedArmor = value;
                }
            }
        }
    }
    #endregion

    #region ItemFunction
    public float eyeHeight
    {
        set
        {
            // Places the camera straight above the player's origin; any x or z offset it had is
            // replaced.
            this.mainCamera.localPosition = Vector3.up * value;
        }
    }

    //  进入道具吃的状态
    public void eatfood(int itemId)
    {
        // Only forwards to the listener; this class keeps no eating state.
        if (this._iPlayerLocal != null)
            this._iPlayerLocal.EatFood(itemId);
    }

    // 吃药水的过程
    public void usePotion(int itemId)
    {
        // Only forwards to the listener; this class keeps no potion state.
        if (this._iPlayerLocal != null)
            this._iPlayerLocal.UsePotion(itemId);
    }
    #endregion

    #region Camera、FOV
    public void SetFiledOfView(float filedView)
    {
        // Fetches the Camera on demand, so this also works when it is called before
        // EspecialInitialize has cached it.
        if(this._mainCamera == null)
        {
            this._mainCamera = this.mainCamera.GetComponent<Camera>();
        }
        this._mainCamera.fieldOfView = filedView;
    }

    public void SetFarClipPlane(float tFarClipPlane)
    {
        if(this._mainCamera == null)
        {
            this._mainCamera = this.mainCamera.GetComponent<Camera>();
        }
        this._mainCamera.farClipPlane = tFarClipPlane;
    }
    #endregion

    #region 重建随机宝箱
    public void ReBuildRandomChest(List<Vector3i> destoryRandomChestlist)
    {
        // The coroutine removes entries from the passed list as it goes, so the caller's list ends
        // up empty.
        StartCoroutine(IEnumReBuildRandomChest(destoryRandomChestlist));
    }

    public void ResetStaticRegisterChestData(List<Vector3i> destoryRandomChestlist)
    {
        // Unregisters each listed random chest, then moves all remaining random positions into the
        // fixed chest list and empties the random list.
        foreach(var pos in destoryRandomChestlist)
        {
            RegisterChest.unRegisterRandomChest(pos);
        }

        RegisterChest.ChestsPositionList.AddRange(RegisterChest.ChestsRandomPositionList);
        RegisterChest.ChestsRandomPositionList.Clear();
    }

    private IEnumerator IEnumReBuildRandomChest(List<Vector3i> destoryRandomChestlist)
    {
        while(true)
        {
            if(destoryRandomChestlist.Count > 0)
            {
                // Takes the first position, removes it from the list and sets that cell to an
                // empty block. One cell is cleared per frame, so each lighting recompute lands on
                // a separate frame.
                var tPos = destoryRandomChestlist[0];
                destoryRandomChestlist.Remove(tPos);
                var tChestBlock = new BlockData(null);
                mapData.SetBlockAndRecompute(default(BlockData), tPos);
            }
            else
            {
                break;
            }
            yield return null;
        }
        yield return new WaitForSeconds(0);
    }
    #endregion

}
