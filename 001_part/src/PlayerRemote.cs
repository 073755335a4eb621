/*
 * Represents another networked player on this client, turning state received through property
 * setters into visuals. Position and rotation setters only store targets; UpdatePlayerFrame moves
 * the transform toward them each frame, updates the model's static pose and turns the name panel
 * toward the local camera. String properties carry packed records split on ',' and '|' that spawn
 * dropped items, update chests, apply hits, pick up items or plant arrows. Arrow and snowball
 * throws run as coroutines that step the projectile until it hits a player or block or drops below
 * y=0.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Net.Cache;
using Dest.Math;
using System.Globalization;

public class PlayerRemote : PlayerBase {
  #region save data members
  private GameObject _flyingModeObj;
  private UISlider _healthBarSlider;
  private UISprite _nameBackground;
  private TextMesh _nameLabel;
  private TextMesh _healthLabel;
  private Transform _namePanel;
  private Vector3 _position;
  private Quaternion _rotation;
  private UISprite _teamIconSprite;
  [HideInInspector]
  public bool isMuteOn = false;
  private bool _isVisible = true;
  #endregion

  /// <summary>
  /// Seconds spent standing still since the static flag was last pushed; it delays marking the
  /// model static by 0.2 s, while any movement clears the flag at once.
  /// </summary>
  float timecontinued = 0;

  public void Start() {
    // Snaps to the last received position on the first frame so interpolation starts from the
    // network position.
    xform.position = position;
  }

  public override void EspecialInitialize() {
    // The motor must exist before UpdatePlayerFrame reads playerMotor.moveSpeed.
    playerMotor = new RemotePlayerMotor();
    playerMotor.InitializeMotor();
  }

  public override void OnHitByPlayerId(string hitter, int attackPower) {
    // The hit effect shows only in the Playing state; attackPower is not used here.
    if (GameManager.instance.gameState != GameState.Playing) return;
    this.ShowBeHitternEffect();
  }

  #region 玩家数据更新
  public override void UpdatePlayerFrame() {
    timecontinued += Time.deltaTime;
    // Comparing squared distance avoids a square root; float.Epsilon means the player counts as
    // static only when exactly at the target.
    float sqrDist = Vector3.SqrMagnitude(position - xform.position);
    bool _isStatic = sqrDist <= float.Epsilon;
    // At 60 fps the static flag is re-sent after about 12 still frames, while one moving frame
    // resets the timer and clears the flag immediately.
    if (_isStatic) {
      if (timecontinued > 0.2f) {
        timecontinued = 0;
        playerModel.isStatic = _isStatic;
      }
    } else {
      timecontinued = 0;
      playerModel.isStatic = _isStatic;
    }

    if (!_isStatic) {
      // A squared gap above 8 (about 2.83 units) is snapped as a teleport; smaller gaps close at
      // moveSpeed units per second.
      if (sqrDist > 8f) {
        xform.position = position;
      } else {
        xform.position = Vector3.MoveTowards(xform.position, position, Time.deltaTime * playerMotor.moveSpeed);
      }
    }
    // Differences under one degree are ignored; larger ones Slerp by 20×deltaTime, about a third
    // of the remaining angle per frame at 60 fps.
    if (Quaternion.Angle(xform.rotation, rotation) >= 1f) {
      xform.rotation = Quaternion.Slerp(xform.rotation, rotation, 20f * Time.deltaTime);
    }

    //namePanel
    _namePanel.LookAt(PlayersManager.localPlayer.mainCamera.position);
    // After LookAt points the panel's forward at the camera, only yaw is kept and turned 180
    // degrees so the text's readable side faces the viewer and stays upright.
    Vector3 temp = _namePanel.rotation.eulerAngles;
    _namePanel.rotation = Quaternion.Euler(0f, temp.y + 180f, 0f);
  }
  #endregion


  #region 属性
  public override string beKilledPlayerId {
    get {
      return base.beKilledPlayerId;
    }
    set {
      if (!string.IsNullOrEmpty(value) && value != identify) {
        string name = "Player";
        PlayerBase killedBy = PlayersManager.GetPlayerByIdentify(value);
        if (killedBy != null) name = killedBy.nickName;
      }
    }
  }

  public override double beKilledTime {
    get {
      return base.beKilledTime;
    }
    set {
      if (base.beKilledTime != value) {
      }
    }
  }

  public override string chatMessage {
    get {
      return base.chatMessage;
    }
    set {
      if (!string.IsNullOrEmpty(value)) {
        MessageManager.AddMessage(nickName, value);
      }
    }
  }

  public override string dropedItemsToGround {
    get {
      return base.dropedItemsToGround;
    }
    set {
      if (!string.IsNullOrEmpty(value)) {
        // Records have 8 fields: uid, x, y, z, then four integers for the Item constructor, so
        // '5,1.5,64,2,1,1,0,0' spawns uid 5 at (1.5, 64, 2). A field count not divisible by 8
        // discards the whole string.
        string[] lines = value.Split(new char[] { ',' });
        if (lines.Length % 8 == 0) {
          for (int i = 0; i < lines.Length; i += 8) {
            int uid = int.Parse(lines[i]);
            Vector3 pos = new Vector3(float.Parse(lines[i + 1], CultureInfo.InvariantCulture), float.Parse(lines[i + 2], CultureInfo.InvariantCulture), float.Parse(lines[i + 3], CultureInfo.InvariantCulture));
            Item item = new Item(int.Parse(lines[i + 4]), int.Parse(lines[i + 5]), int.Parse(lines[i + 6]), int.Parse(lines[i + 7]));

            this.SpawnItemOnGround(uid, item, pos);
          }
        }
      }
    }
  }

  public override int equipedBoots {
    get {
      return base.equipedBoots;
    }
    set {
      if (base.equipedBoots != value) {
        base.equipedBoots = value;
        // Id 3002 goes to the model directly, before the boots type check.
        if (value == 3002) {
          this.playerModel.modelBiped.equipedArmor = value;
        } else if (EquippedArmors.CheckArmorType(value) != ArmorType.boots) {
          this.playerModel.modelBiped.equipedArmor = 321;
        } else {
          this.playerModel.modelBiped.equipedArmor = value;
        }
      }
    }
  }

  public override int equipedChestplate {
    get {
      return base.equipedChestplate;
    }
    set {
      if (base.equipedChestplate != value) {
        base.equipedChestplate = value;
        if (EquippedArmors.CheckArmorType(value) != ArmorType.chestplate) {
          this.playerModel.modelBiped.equipedArmor = 319;
        } else {
          this.playerModel.modelBiped.equipedArmor = value;
        }
      }
    }
  }

  public override int equipedHelmet {
    get {
      return base.equipedHelmet;
    }
    set {
      if (base.equipedHelmet != value) {
        base.equipedHelmet = value;
        if (EquippedArmors.CheckArmorType(value) != ArmorType.helmet) {
          this.playerModel.modelBiped.equipedArmor = 318;
        } else {
          this.playerModel.modelBiped.equipedArmor = value;
        }
      }
    }
  }

  public override int equipedLeggings {
    get {
      return base.equipedLeggings;
    }
    set {
      if (base.equipedLeggings != value) {
        base.equipedLeggings = value;
        if (EquippedArmors.CheckArmorType(value) != ArmorType.leggings) {
          this.playerModel.modelBiped.equipedArmor = 320;
        } else {
          this.playerModel.modelBiped.equipedArmor = value;
        }
      }
    }
  }

  public override string getItemsFromChest {
    get {
      return base.getItemsFromChest;
    }
    set {
      if (!string.IsNullOrEmpty(value)) {
        // Chest records are separated by '|', each 'x,y,z' followed by pairs of slot index and
        // open flag; '3,10,7,2,1' drops slot 2 from the chest at (3,10,7), then marks it open
        // because the flag is 1.
        string[] chests = value.Split(new char[] { '|' });
        for (int i = 0; i < chests.Length; i++) {
          if (!string.IsNullOrEmpty(chests[i])) {
            string[] data = chests[i].Split(new char[] { ',' });
            if (data.Length >= 4) {
              Vector3i pos = new Vector3i(int.Parse(data[0]), int.Parse(data[1]), int.Parse(data[2]));
              for (int j = 3; j < data.Length; j += 2) {
                int index = int.Parse(data[j]);

                ChestsManager.DropItemsInChest(pos, index);
                bool isOpen = int.Parse(data[j + 1]) == 1 ? true : false;

                ChestsManager.UpdateChestStatus(pos, isOpen);
              }
            }
          }
        }
      }
    }
  }

  public override int health {
    get {
      return base.health;
    }
    set {
      if (base.health != value) {
        // The label is rewritten only when the value changes, and it must already be assigned
        // through namePanel.
        base.health = value;
        //更新ui血量
        _healthLabel.text = value.ToString();
      }
    }
  }

  public override string hitPlayersInfo {
    get {
      return base.hitPlayersInfo;
    }
    set {
      if (!string.IsNullOrEmpty(value)) {
        // Fields come in pairs of target identify and damage; each known target gets
        // OnHitByPlayerId with this player as hitter, unknown ids are skipped, and an odd field
        // count discards everything.
        string[] dataGroup = value.Split(new char[] { ',' });
        if (dataGroup.Length % 2 == 0) {
          for (int i = 0; i < dataGroup.Length; i += 2) {
            PlayerBase target = PlayersManager.GetPlayerByIdentify(dataGroup[i]);
            if (target != null) {
              target.OnHitByPlayerId(identify, int.Parse(dataGroup[i + 1]));
            }
          }
        }
      }
    }
  }

  public override bool isVisible {
    get {
      return _isVisible;
    }
    set {
      // Any visibility change also clears all armor from the model.
      if (_isVisible != value) {
        _isVisible = value;
        _namePanel.gameObject.SetActive(value);
        playerModel.visible = value;
        playerModel.modelBiped.ClearAllArmors();
      }
    }
  }

  public override int itemInHandNow {
    get {
      return base.itemInHandNow;
    }
    set {
      if (base.itemInHandNow != value) {
        //clean old item
        Transform tParent = this.playerModel.modelBiped.bipedRightArm.transform;
        if (base.itemInHandNow != (int)MiniItemID.NONE && tParent.childCount > 0) {
          List<Transform> children = new List<Transform>();
          foreach (Transform child in tParent) {
            children.Add(child);
          }
          foreach (Transform child in children) {
            ItemsManager.UnSpawnItem(child);
          }
        }

        //show now item
        base.itemInHandNow = value;
        playerModel.modelBiped.heldItemRight = value;
        if (value == (int)MiniItemID.NONE) {
          playerModel.modelBiped.heldItemRight = (int)MiniItemID.NONE;
        } else {
          // Cube items spawn at 0.45 and others at 0.08; localScale is then set to 10 relative to
          // the arm, which sits inside the 1/16-scaled model.
          float itemScaleDefault = 0f;
          if (this.isItemCube(value)) itemScaleDefault = 0.45f;
          else itemScaleDefault = 0.08f;

          Transform item = this.SpawnAllItem(value, itemScaleDefault);
          if (item != null) {
            item.parent = tParent;
            item.gameObject.layer = tParent.gameObject.layer;
            item.localScale = Vector3.one * 10f;

            // Both branches set heldItemRight to 283 and the same hand position; only the rotation
            // differs, and cubes get their own angle.
            if (value == (int)MiniItemID.Bow) {
              this.playerModel.modelBiped.aimedBow = false;
              this.playerModel.modelBiped.heldItemRight = 283;
              item.localPosition = new Vector3(1.03f, 7.54f, -5.32f);
              item.localRotation = Quaternion.Euler(40.64642f, -5.266541f, 85.97552f);
            } else {
              this.playerModel.modelBiped.aimedBow = false;
              this.playerModel.modelBiped.heldItemRight = 283;
              item.localPosition = new Vector3(1.03f, 7.54f, -5.32f);
              if (this.isItemCube(value)) {
                item.localRotation = Quaternion.Euler(-53.95508f, 162.2007f, -171.4832f);
              } else {
                item.localRotation = Quaternion.Euler(40.64642f, -5.266541f, 85.97552f);
              }
            }
          }
        }
      }
    }
  }

  public override Transform modelParent {
    get {
      return transform;
    }
  }
  public Transform namePanel {
    set {
      _namePanel = value;
      _namePanel.parent = transform;
      // The panel floats 2.2 units above the player's origin. Children named NameText and
      // HealthText are required, and the panel must be assigned before nickName, health or
      // UpdatePlayerFrame use it.
      _namePanel.localPosition = Vector3.up * 2.2f;
      _namePanel.localRotation = Quaternion.Euler(0f, 180f, 0f);
      _namePanel.localScale = new Vector3(0.3f, 0.3f, 1f);
      _nameLabel = _namePanel.Find("NameText").GetComponent<TextMesh>();
      _healthLabel = _namePanel.Find("HealthText").GetComponent<TextMesh>();
    }
  }
  public override string nickName {
    get {
      return base.nickName;
    }
    set {
      if (base.nickName != value) {
        base.nickName = value;
        _nameLabel.text = value;
      }
    }
  }
  public override string pickupItemsFromGround {
    get {
      return base.pickupItemsFromGround;
    }
    set {
      if (!string.IsNullOrEmpty(value)) {
        // Records are separated by '|', each an identify followed by integers; every integer is
        // passed to that player's PickupItems, so one record can pick up several items.
        string[] lines = value.Split(new char[] { '|' });
        for (int i = 0; i < lines.Length; i++) {
          if (!string.IsNullOrEmpty(lines[i])) {
            string[] datas = lines[i].Split(new char[] { ',' });
            PlayerBase player = PlayersManager.GetPlayerByIdentify(datas[0]);
            if (player != null) {
              for (int j = 1; j < datas.Length; j++) {
                player.PickupItems(int.Parse(datas[j]));
              }
            }
          }
        }
      }
    }
  }

  //显示头颅的视角
  public override float pictch {
    get {
      return base.pictch;
    }
    set {
      // Only forwards the value to the model's head angle.
      playerModel.lookAtAngle = value;
    }
  }

  public override Vector3 position {
    get {
      return _position;
    }
    // Stored as a target only; UpdatePlayerFrame moves the transform toward it.
    set {
      _position = value;
    }
  }
  public override Quaternion rotation {
    get {
      return _rotation;
    }
    set {
      _rotation = value;
    }
  }

  public override string shootedArrowsAtBlock {
    get {
      return base.shootedArrowsAtBlock;
    }
    set {
      if (!string.IsNullOrEmpty(value)) {
        // Each record has 10 fields: hit point xyz, direction xyz and rotation xyzw, parsed with
        // invariant culture so '.' is the decimal separator under any locale.
        string[] data = value.Split(new char[] { ',' });
        if (data.Length % 10 == 0) {
          for (int i = 0; i < data.Length; i += 10) {
            Vector3 hitpos = new Vector3(float.Parse(data[i], CultureInfo.InvariantCulture), float.Parse(data[i + 1], CultureInfo.InvariantCulture), float.Parse(data[i + 2], CultureInfo.InvariantCulture));
            Vector3 tDirtError = new Vector3(float.Parse(data[i + 3], CultureInfo.InvariantCulture), float.Parse(data[i + 4], CultureInfo.InvariantCulture), float.Parse(data[i + 5], CultureInfo.InvariantCulture));

            ShootArrowAtBlock(hitpos, tDirtError, new Quaternion(float.Parse(data[i + 6], CultureInfo.InvariantCulture), float.Parse(data[i + 7], CultureInfo.InvariantCulture), float.Parse(data[i + 8], CultureInfo.InvariantCulture), float.Parse(data[i + 9], CultureInfo.InvariantCulture)));
          }
        }
      }
    }
  }

  public override string skinName {
    get {
      return base.skinName;
    }
    set {
      if (base.skinName != value) {
        // A skin not yet available falls back to the default, and base.skinName keeps the name
        // actually applied. A later set with the same value therefore still differs, is retried,
        // and swaps in the real skin once it loads.
        Texture2D skin = SkinsManager.GetRemoteSkin(value);
        //防止皮肤未加载，多次下载
        if (skin == null) skin = SkinsManager.defaultSkin;
        if (skin.name != base.skinName) {
          playerModel.skin = skin;
          base.skinName = skin.name;
        }
      }
    }
  }
  #endregion

  public override void DoMovingObjectSnowBall(string parameter) {
    // Tab-separated fields give the start xyz and then the direction xyz; the coroutine scales the
    // direction by 20 per second.
    char[] tSplitError = new char[] { '\t' };
    string[] datas = parameter.Split(tSplitError);
    Vector3 startpos = new Vector3(float.Parse(datas[0], CultureInfo.InvariantCulture), float.Parse(datas[1], CultureInfo.InvariantCulture), float.Parse(datas[2], CultureInfo.InvariantCulture));
    Vector3 movedirection = new Vector3(float.Parse(datas[3], CultureInfo.InvariantCulture), float.Parse(datas[4], CultureInfo.InvariantCulture), float.Parse(datas[5], CultureInfo.InvariantCulture));
    Transform prefab = ItemsManager.SpawnItem((int)MiniItemID.Snowball, 0, 0.08f);
    if (prefab != null) {
      prefab.position = startpos;
      StartCoroutine(DoThrowSnowBall(prefab, movedirection));
    }
  }

  public override void DoMovingObjectShootArrow(string parameter) {
    char[] tSplitError = new char[] { '\t' };
    string[] datas = parameter.Split(tSplitError);
    Vector3 startpos = new Vector3(float.Parse(datas[0], CultureInfo.InvariantCulture), float.Parse(datas[1], CultureInfo.InvariantCulture), float.Parse(datas[2], CultureInfo.InvariantCulture));
    Vector3 movedirection = new Vector3(float.Parse(datas[3], CultureInfo.InvariantCulture), float.Parse(datas[4], CultureInfo.InvariantCulture), float.Parse(datas[5], CultureInfo.InvariantCulture));
    Quaternion rotation = new Quaternion(float.Parse(datas[6], CultureInfo.InvariantCulture), float.Parse(datas[7], CultureInfo.InvariantCulture), float.Parse(datas[8], CultureInfo.InvariantCulture), float.Parse(datas[9], CultureInfo.InvariantCulture));
    // Arrow records add a quaternion xyzw; it is not applied in flight but passed to
    // ShootArrowAtBlock on impact.
    Transform prefab = ItemsManager.SpawnItem((int)MiniItemID.Arrow, 0, 0.08f);
    if (prefab != null) {
      prefab.position = startpos;
      prefab.forward = movedirection;
      // The same 135-degree yaw offset is reapplied after each LookRotation in DoShootArrow.
      prefab.Rotate(0f, 135f, 0f);
      StartCoroutine(DoShootArrow(prefab, movedirection, rotation));
    }
  }

  #region 飞行物射线运行轨迹


  //射箭
  private IEnumerator DoShootArrow(Transform tTransofrm, Vector3 movedirection, Quaternion tRotation) {
    // Each frame moves the arrow by 20×direction×deltaTime and then lowers direction.y by
    // 0.2×deltaTime, so after one second the vertical component has dropped by 0.2 whatever the
    // frame rate.
    float checktime = 0f;
    Vector3 lastpos = tTransofrm.position;
    Vector3 relativePos = Vector3.zero;
    while (true) {
      checktime += Time.deltaTime;

      lastpos = tTransofrm.position;
      tTransofrm.Translate(movedirection * Time.deltaTime * 20, Space.World);

      relativePos = tTransofrm.position - lastpos;
      tTransofrm.rotation = Quaternion.LookRotation(relativePos);

      tTransofrm.Rotate(0f, 135f, 0f);

      movedirection.y -= Time.deltaTime * 0.2f;

      // The segment from the last to the new position is tested, so a fast projectile cannot pass
      // through a player between frames; the checks run in order: below y=0, player hit, then
      // block.
      Segment3 tSegment3 = new Segment3(lastpos, tTransofrm.position);
      PlayerBase target = PlayersManager.CheckSnowBallHitPlayers(ref tSegment3);
      if (tTransofrm.position.y < 0f) {
        break;
      } else if (target != null) {
        Debug.Log("snowball damage to: " + target.identify);
        break;
      } else {
        // Blocks are unit cubes centered on integer coordinates. A solid cell ends the flight only
        // if the segment intersects it, and the first intersection point becomes the arrow's
        // resting spot.
        Vector3i tError = GetBlockPos(tTransofrm.position);
        if (!WorldGenerator.mInstance.GetMap().GetBlock(tError).IsEmpty()) {
          Segment3AAB3Intr tSegment3AAB3Error;
          AAB3 tAAB3Error = AAB3.CreateFromTwoPoints((Vector3)tError - Vector3.one * 0.5f, (Vector3)tError + Vector3.one * 0.5f);
          if (Intersection.FindSegment3AAB3(ref tSegment3, ref tAAB3Error, out tSegment3AAB3Error)) {
            Vector3 hitpos = tSegment3AAB3Error.Point0;
            this.ShootArrowAtBlock(hitpos, movedirection, tRotation);
            break;
          }
        }
      }
      yield return null;
    }
    // The projectile goes back to ItemsManager however the loop ends.
    ItemsManager.UnSpawnItem(tTransofrm);
    yield return new WaitForSeconds(0);
  }

  //抛雪球
  private IEnumerator DoThrowSnowBall(Transform tTransofrm, Vector3 movedirection) {
    float checktime = 0f;
    Vector3 lastpos = tTransofrm.position;
    Vector3 currentpos = lastpos;
    while (true) {
      // The snowball faces the local camera each frame, then is pitched 90 degrees, so it
      // billboards for this viewer.
      Vector3 relativePos = PlayersManager.localPlayer.mainCamera.position - tTransofrm.position;
      tTransofrm.rotation = Quaternion.LookRotation(relativePos);
      tTransofrm.Rotate(90f, 0f, 0f);

      checktime += Time.deltaTime;

      lastpos = tTransofrm.position;
      tTransofrm.Translate(movedirection * Time.deltaTime * 20, Space.World);
      movedirection.y -= Time.deltaTime * 0.2f;

      Segment3 tSegment3 = new Segment3(lastpos, tTransofrm.position);
      PlayerBase target = PlayersManager.CheckSnowBallHitPlayers(ref tSegment3);
      if (tTransofrm.position.y < 0f) {
        break;
      } else if (target != null) {
        break;
      } else {
        // Uses the same block test as the arrow, but the snowball is just removed and leaves
        // nothing behind.
        Vector3i pos = GetBlockPos(tTransofrm.position);
        if (!WorldGenerator.mInstance.GetMap().GetBlock(pos).IsEmpty()) {
          Segment3AAB3Intr tSegment3AAB3Error;
          AAB3 tAAB3Error = AAB3.CreateFromTwoPoints(new Vector3(pos.x, pos.y, pos.z) - Vector3.one * 0.5f, new Vector3(pos.x, pos.y, pos.z) + Vector3.one * 0.5f);
          if (Intersection.FindSegment3AAB3(ref tSegment3, ref tAAB3Error, out tSegment3AAB3Error)) {
            break;
          }
        }
      }
      yield return null;
    }
    ItemsManager.UnSpawnItem(tTransofrm);
    yield return new WaitForSeconds(0);
  }

  #endregion


}
