/*
 * Holds the local player's combat and movement stats and runs the gameplay reactions that change
 * them: taking damage, dying, eating, potions, attacks and using up hotbar items. Stats start at
 * the base constants, and Refresh puts them back there. Damage, food and Refresh change health
 * through SetPlayerHealth, which clamps it and copies it to the player record and the health bar.
 * The move speed property pushes each change into the local player's motor. Item-use methods find
 * the selected hotbar slot from the selected toggle's name, reduce count or durability there, then
 * redraw the toolbar and inventory.
 */
using System;
using UnityEngine;

public class PlayerInfo : IPlayerLocal
{
    public PlayerJob playerJob;

    //存储角色信息
    //角色属性

    //攻击力
    public float mAttack = 1.0f;
    //血量
    public float mHealth = 20;
    //攻击间隔
    public float mAttackSpeed = 1.6f;
    //攻击距离（射程）
    public float mRange = 2.5f;
    //角色移速
    public float _mMoveSpeed = 4.3f;
    //角色护甲
    public float mArmor = 0;
    //减伤比例
    public float mArmorReduced = 0.08f;
    //角色的跳跃高度
    public float mJumpHeight = 2.0f;

    //角色当前武器
    public string mWeapon = string.Empty;
    //角色当前头盔
    public string mHelmet = string.Empty;
    //角色当前胸甲
    public string mChestplates = string.Empty;
    //角色当前护腿甲
    public string mLeggings = string.Empty;
    //角色当前靴子
    public string mBoots = string.Empty;

    //基础血量
    public const float mBaseHealth = 20;
    //基础攻击力
    public const float mBaseAttack = 1.0f;
    //基础攻速
    public const float mBaseAttackSpeed = 1.6f;
    //基础攻击距离~原来射程~
    public const float mBaseRange = 2.5f;
    //基础速度
    public const float mBaseMoveSpeed = 4.3f;
    //基础护甲
    public const float mBaseArmor = 0;
    //基础护甲的减伤比例
    public const float mBaseArmorReduced = 0.08f;
    //最高减伤比例
    public const float mMaxArmorReduced = 0.8f;
    //基础角色跳跃高度
    public const float mBaseJumpHeight = 2.0f;

	//跑步跳跃移动速度
	private const float mJumpRunSpeed = 4f;
	//行走跳跃速度
	private const float mJumpWalkSpeed = 2f;
	//跑步速度
	private const float mRunSpeed = 5.6f;
	//行走速度
	private const float mWalkSpeed = 4.30f;
	
	//基础武器(空)
	public const string mBaseWeapon = "";
	//基础头盔(空)
	public const string mBaseHelmet = "";
	//基础胸甲(空)
	public const string mBaseChestplates = "";
	//基础护腿甲(空)
	public const string mBaseLeggings = "";
	//基础靴子(空)
	public const string mBaseBoots = "";

    public PlayerLocal mPlayerLocal;

    //角色血量条(3D模式)
    public UISprite mPlayerInfoHealthSlider;
    //角色血量条背景(3D模式)
    public UISprite mPlayerInfoHealthBG;

    public int playerJobID;
    public int skillCount;

    //显示在物品上的耐久度
    public const int Durability = 1;

    //扔出物品的个数
    public int DropCount = 1;

    /// <summary>
    /// Walk sound throttle: PlayerWalk plays at most one step sound per perWalkTime seconds,
    /// measured from lastWalkTime.
    /// </summary>
    public float lastWalkTime = 0f;
    public float perWalkTime = 1f;

    /// <summary>
    /// 获取人物的基本血量
    /// </summary>
    /// <returns></returns>
    public float GetBasehealth()
    {
        return mBaseHealth;
    }


    /// <summary>
    /// 初始化角色状态
    /// </summary>
    public void init()
    {
        Refresh();
    }


    //角色移动速度属性
    public float mMoveSpeed
    {
        get
        {
            return _mMoveSpeed;
        }
        set
        {
            // Setting the property also writes the motor speed, so any assignment needs
            // PlayersManager.localPlayer to exist; assigning _mMoveSpeed directly leaves the motor
            // unchanged.
            _mMoveSpeed = value;
            PlayersManager.localPlayer.playerMotor.moveSpeed = _mMoveSpeed;
        }
    }



    /// <summary>
    /// 角色重新登陆时，需要刷新角色属性和当前武器和护甲。
    /// </summary>
    public void Refresh()
    {
        // Every stat goes back to its base constant; mMoveSpeed is assigned through the property
        // here, so the motor speed is reset too.
        mHealth = mBaseHealth;
        mAttack = mBaseAttack;
        mArmor = mBaseArmor;
        mArmorReduced = mBaseArmorReduced;
        mRange = mBaseRange;
        mAttackSpeed = mBaseAttackSpeed;
        mJumpHeight = mBaseJumpHeight;
        mMoveSpeed = mBaseMoveSpeed;
        mWeapon = string.Empty;
        mHelmet = string.Empty;
        mChestplates = string.Empty;
        mLeggings = string.Empty;
        mBoots = string.Empty;
        // Runs after mHealth is set directly, so the clamp, the player record and the health bar
        // are brought in line as well.
        SetPlayerHealth(mBaseHealth);
        playerJobID = 0;
        skillCount = 0;
    }

    public void RefreshAttack()
    {
        // Only weapon-related stats are reset; armor and health are untouched.
        mWeapon = string.Empty;
        mAttackSpeed = mBaseAttackSpeed;
        mAttack = mBaseAttack;
    }


    public void RefreshArmor()
    {
        // Only the armor value is reset; mArmorReduced keeps its current value.
        mArmor = mBaseArmor;
    }

    //设置角色的属性值

    public void SetPlayerRun()
    {
        mMoveSpeed = mRunSpeed;
    }

    public void SetPlayerWalk()
    {
        mMoveSpeed = mWalkSpeed;

    }



    /// <summary>
    /// Jump speeds are lower than the ground speeds: 4 when running and 2 when walking, against 5.6
    /// and 4.3.
    /// </summary>
    public void SetPlayerRunJump()
    {
        mMoveSpeed = mJumpRunSpeed;
    }


    public void SetPlayerWalkJump()
    {
        mMoveSpeed = mJumpWalkSpeed;
    }


    public void AddPlayerInfoHealth(float value)
    {
        // Negative values deal damage; the sum may fall outside 0 to 20 because SetPlayerHealth
        // does the clamping.
        float health = mHealth + value;
        SetPlayerHealth(health);
    }

    public void SetPlayerHealth(float value)
    {
        mHealth = value;
        // Clamped to 0 through mBaseHealth, so healing stops at 20 and damage stops at 0.
        mHealth = Mathf.Clamp(mHealth, 0, mBaseHealth);
        string _identify = PlayersManager.localPlayer.identify;
        // The record stores an int, so 12.7 health becomes 12 there while mHealth keeps 12.7.
        PlayersManager.GetPlayerByIdentify(_identify).health = (int)mHealth;
        // Fill is the fraction of base health; for example, 15 health gives 0.75.
        mPlayerInfoHealthSlider.fillAmount = mHealth / GetBasehealth();
    }

    public void ChangeItemInHand(int hand)
    {
        ItemData weapon = GameDataKit.GetItemData((short)hand);
        // Stats are reset first, so an id with no item data leaves the base weapon values and an
        // empty weapon name.
        RefreshAttack();
        if (weapon != null)
        {
            mWeapon = weapon.Name;
            mAttackSpeed = weapon.AttackSpeed;
            mAttack = weapon.Damage;
        }
    }

    private void SubArmorWithDurability(int id)
    {
        ItemData _sd = GameDataKit.GetArmorItemData((short)id);

        // Armor is lowered by the item's Defense, passed to PlayerInfoManager as a negative
        // amount.
        PlayerInfoManager._instance.AddPlayerInfoArmor(string.Empty, -_sd.Defense);
    }

    public void BeDamageCutHealth(string hitter, int damage)
    {
        // A player already at 0 health ignores further hits, so these hits cannot trigger Kill
        // again.
        if (mHealth > 0)
        {
            AudioManager.mInstance.PlayOneShot(AudioManager.mInstance.beAttack);
            UIGameDirector.mInstance.BeDamageEffect();
            float preDamage = (float)damage;
            // Armor from 0 to 100 maps to 0 to 80 percent reduction, and Lerp clamps the ratio, so
            // armor above 100 still caps at 80. Example: armor 50 gives 0.4 reduction and a factor
            // of 0.6, so 7 damage becomes 4.2, truncated to 4.
            float armorReduceValue = 1.0f - Mathf.Lerp(0, mMaxArmorReduced, mArmor / 100.0f);//防具减伤比例
            int backDamage = (int)(preDamage * armorReduceValue);
            AddPlayerInfoHealth(-backDamage);
            if (mHealth <= 0)
            {
                Kill(hitter, string.Empty);
            }
            UIGameDirector.mInstance.RefreshArmorBar();
        }
    }

    public void BeHitByPlayer(string hitter,int weaponId)
    {
        if (mHealth > 0)
        {
            AudioManager.mInstance.PlayOneShot(AudioManager.mInstance.beAttack);
            UIGameDirector.mInstance.BeDamageEffect();
            //摔死
            if (weaponId == 9999)
            {
                // Subtracting 21 from at most 20 health always reaches the clamp floor of 0 before
                // Kill runs.
                AddPlayerInfoHealth(-(mBaseHealth + 1f));//强制掉血防止自动回血
                Kill(hitter,string.Empty);
            }
            else
            {
                // Uses the same armor reduction as BeDamageCutHealth, with the base damage looked
                // up from the weapon id.
                float preDamage = GameDataKit.GetWeaponAttack((short)weaponId);
                float armorReduceValue = 1.0f - Mathf.Lerp(0, mMaxArmorReduced, mArmor / 100.0f);//防具减伤比例
                int backDamage = (int)(preDamage * armorReduceValue);
                AddPlayerInfoHealth(-backDamage);
                if (mHealth <= 0)
                {
                    Kill(hitter, string.Empty);
                }
                UIGameDirector.mInstance.RefreshArmorBar();
            }
        }
    }

    public void Kill(string hitter, string baseIdentify)
    {
        mPlayerLocal.beKilledPlayerId = hitter;

        mPlayerLocal.itemInHandNow = 0;

        // Looks up the hitter's record by id, so hitter has to be a known player identify.
        string _nickname = PlayersManager.GetPlayerByIdentify(hitter).nickName;
        // A hitter equal to the local player's own id is reported as a death; any other hitter is
        // reported as killing the local player.
        if (hitter == PlayersManager.localPlayer.identify)
        {
            UIMessageManager.mInstance.AddOneChatMessage("System^" + _nickname + " is dead.");
        }
        else
        {
            UIMessageManager.mInstance.AddOneChatMessage("System^" + _nickname + " killed " + PlayersManager.localPlayer.nickName);
        }
        //标记玩家死亡
        mPlayerLocal.inDyingMode = true;

        //重置玩家护甲
        UIGameDirector.mInstance.SetPlayerArmorBar(0);

        //保存背包数据
        BagManager.instance.SaveInventoryData();

        //初始化玩家防具栏
        UIGameDirector.mInstance.InitArmorBar();
        //刷新玩家快捷栏
        UIGameDirector.mInstance.RefreshToolBar();
        //刷新玩家库存栏
        UIGameDirector.mInstance.RefreshInventoryBag();

        //主场景界面切换的工作，主要是将合成环境界面关闭掉
        UIGameDirector.mInstance.ToRootView();

        //重置玩家的速度
        PlayersManager.localPlayer.playerMotor.moveSpeed = PlayerInfoManager._instance.GetPlayerInfoSpeed() * 1.5f;
    }

    public void EatFood(int foodId)
    {
        // Without a selected hotbar toggle, nothing is consumed and no health is added.
        if (UIGameDirector.mInstance.selectToolToggle == null)
            return;

        ItemData _sd = GameDataKit.GetFoodItemData((short)foodId);
        AudioManager.mInstance.PlayOneShot(AudioManager.mInstance.eat);

        //removeFromShortCut
        int index = int.Parse(UIGameDirector.mInstance.selectToolToggle.name.Split('_')[1]) - 1;
        UIDataKit.SubItemCountInShortcut(index, DropCount);


        UIGameDirector.mInstance.RefreshToolBar();
        UIGameDirector.mInstance.RefreshInventoryBag();

        if (_sd != null)
        {
            // Health is added after the item is consumed, and only when food data exists for the
            // id.
            AddPlayerInfoHealth(_sd.Hp);
        }
    }

    public void UsePotion(int potionId)
    {
        // While PlayerInfoManager reports this potion's effect as active, the method does nothing
        // and consumes nothing.
        if (PlayerInfoManager._instance.isInPoisionEffect(potionId) == false)
        {
            if (UIGameDirector.mInstance.selectToolToggle == null)
                return;

            //removeFromShortCut
            int index = int.Parse(UIGameDirector.mInstance.selectToolToggle.name.Split('_')[1]) - 1;
            UIDataKit.SubItemCountInShortcut(index, DropCount);

            UIGameDirector.mInstance.RefreshToolBar();
            UIGameDirector.mInstance.RefreshInventoryBag();

            ItemData _data = GameDataKit.GetItemData((short)potionId);

            PlayerInfoManager._instance.UsePosion(_data);
        }
    }

    public void AttackedPlayer(string id, Vector3 pos)
    {
        if (UIGameDirector.mInstance.selectToolToggle == null)
            return;

        // The slot index is the part of the toggle name after the first underscore, minus one, so
        // a name ending in _3 gives slot 2.
        int index = int.Parse(UIGameDirector.mInstance.selectToolToggle.name.Split('_')[1]) - 1;
        // Only item id 3000 in the selected slot knocks the target back along the line from the
        // local player to pos and loses durability; the bars are redrawn either way.
        if (ShortcutContainer.instance.GetItemAtSlot(index).id == 3000)
        {
            Vector3 _bDir = pos - PlayersManager.localPlayer.position;
            MsgUpdatePlayer.BeatBack(int.Parse(id), _bDir);
            UIDataKit.SubWeaponItemDurabilityAtSlot(index);
        }

            UIGameDirector.mInstance.RefreshToolBar();
            UIGameDirector.mInstance.RefreshInventoryBag();
    }

    public void PlayerAttack(int itemID)
    {
        if (UIGameDirector.mInstance.selectToolToggle != null)
        {
            int index = int.Parse(UIGameDirector.mInstance.selectToolToggle.name.Split('_')[1]) - 1;
            // Item 332 is used up only while the game state is Playing.
            if (ShortcutContainer.instance.GetItemAtSlot(index).id == 332 && GameManager.instance.gameState == GameState.Playing)
            {
                UIDataKit.SubItemCountInShortcut(index, DropCount);
            }
        }

        UIGameDirector.mInstance.RefreshToolBar();
        UIGameDirector.mInstance.RefreshInventoryBag();

        ItemData _sd = GameDataKit.GetItemData((short)itemID);
        // Food items make no attack sound.
        if (!_sd.Tag.Equals("Foods"))
        {
            AudioManager.mInstance.PlayOneShot(AudioManager.mInstance.attackBase);
        }
    }

    public void PlayerShot()
    {
        if (UIGameDirector.mInstance.selectToolToggle != null)
        {
            int index = int.Parse(UIGameDirector.mInstance.selectToolToggle.name.Split('_')[1]) - 1;
            Item _item = ShortcutContainer.instance.GetItemAtSlot(index);
            Debuger.Log("player shot arrow :" + _item.id);

            // Durability drops only for item 3001, and the bars are redrawn only in that case.
            if (_item.id == 3001)
            {
                UIDataKit.SubWeaponItemDurabilityAtSlot(index);
                UIGameDirector.mInstance.RefreshToolBar();

                UIGameDirector.mInstance.RefreshInventoryBag();
            }
        }
    }

    public void PlayerThrowSnowball(int id)
    {
        if (UIGameDirector.mInstance.selectToolToggle == null)
            return;

        int index = int.Parse(UIGameDirector.mInstance.selectToolToggle.name.Split('_')[1]) - 1;
        // Item 368 in the selected slot loses DropCount, which is one, per throw.
        if (ShortcutContainer.instance.GetItemAtSlot(index).id == 368)
        {
            UIDataKit.SubItemCountInShortcut(index, DropCount);
        }

        UIGameDirector.mInstance.RefreshToolBar();
        UIGameDirector.mInstance.RefreshInventoryBag();
    }

    public void PlayerWalk()
    {
        // Example: with a 1 second interval, calls 0.5 s and 1.2 s after the last sound play only
        // the second. No step sound plays while the player is Flying.
        if (Time.time - lastWalkTime > perWalkTime
            && PlayersManager.localPlayer.playerStatus != PlayerStatus.Flying)
        {
            lastWalkTime = Time.time;
            AudioManager.mInstance.PlayOneShot(AudioManager.mInstance.walk);
        }
    }

    public void PlayerGetItem(int itemID)
    {
        AudioManager.mInstance.PlayOneShot(AudioManager.mInstance.getProp);
    }

    public void PlayerBuildBlock()
    {
        // Each placed block removes DropCount from the selected slot.
        int index = int.Parse(UIGameDirector.mInstance.selectToolToggle.name.Split('_')[1]) - 1;
        UIDataKit.SubItemCountInShortcut(index, DropCount);
        UIGameDirector.mInstance.RefreshToolBar();
        UIGameDirector.mInstance.RefreshInventoryBag();
    }
}
