using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the local player's PlayerInfo in the Game scene: creates it, hands it to the local player
/// as its IPlayerLocal, and keeps its armour, health bar and potion effects.
/// </summary>
public class PlayerInfoManager : MonoBehaviour
{
    public static PlayerInfoManager _instance;

    public PlayerInfo mPlayerInfo;

    //角色血量条
    public UISprite mPlayerInfoHealthSlider;

    // Potion ids whose effect is running.
    private List<int> _posionsInEffect = new List<int>();
    // The defense potion's part of the armour, kept when the armour is summed again.
    private float _posionArmor = 0f;

    void Awake()
    {
        _instance = this;
        mPlayerInfo = new PlayerInfo();
        mPlayerInfo.mPlayerInfoHealthSlider = mPlayerInfoHealthSlider;
    }

    /// <summary>
    /// PlayersManager must have started first: the stats are pushed to the local player's motor.
    /// </summary>
    void Start()
    {
        mPlayerInfo.mPlayerLocal = PlayersManager.localPlayer;
        mPlayerInfo.init();
        PlayersManager.localPlayer.InitIPlayerLocal(mPlayerInfo);
    }

    public float GetPlayerInfoSpeed()
    {
        return mPlayerInfo.mMoveSpeed;
    }

    #region 护甲
    public void SetPlayerInfoHelmetArmor(short newId, short oldId)
    {
        mPlayerInfo.mHelmet = ChangeArmor(newId, oldId);
    }

    public void SetPlayerInfoChestplatesArmor(short newId, short oldId)
    {
        mPlayerInfo.mChestplates = ChangeArmor(newId, oldId);
    }

    public void SetPlayerInfoLeggingsArmor(short newId, short oldId)
    {
        mPlayerInfo.mLeggings = ChangeArmor(newId, oldId);
    }

    public void SetPlayerInfoBootsArmor(short newId, short oldId)
    {
        mPlayerInfo.mBoots = ChangeArmor(newId, oldId);
    }

    /// <summary>
    /// Takes the old piece's Defense off and puts the new one's on; returns the new piece's name.
    /// </summary>
    private string ChangeArmor(short newId, short oldId)
    {
        ItemData oldArmor = GameDataKit.GetArmorItemData(oldId);
        if (oldArmor != null)
        {
            AddPlayerInfoArmor(oldArmor.Name, -oldArmor.Defense);
        }
        ItemData newArmor = GameDataKit.GetArmorItemData(newId);
        if (newArmor == null)
        {
            return string.Empty;
        }
        AddPlayerInfoArmor(newArmor.Name, newArmor.Defense);
        return newArmor.Name;
    }

    public void SetPlayerInfoArmor(string armorName, float armor)
    {
        mPlayerInfo.mArmor = armor + _posionArmor;
        UIGameDirector.mInstance.SetPlayerArmorBar((int)mPlayerInfo.mArmor);
    }

    public void AddPlayerInfoArmor(string armorName, float armor)
    {
        mPlayerInfo.mArmor += armor;
        UIGameDirector.mInstance.SetPlayerArmorBar((int)mPlayerInfo.mArmor);
    }
    #endregion

    public void RefreshPlayerInfoHealthBar()
    {
        mPlayerInfo.SetPlayerHealth(mPlayerInfo.mHealth);
    }

    /// <summary>
    /// A new round: running potions end and every stat goes back to its base value.
    /// </summary>
    public void RefreshPlayerInfo()
    {
        StopAllCoroutines();
        _posionsInEffect.Clear();
        _posionArmor = 0f;
        UIGameDirector.mInstance.mSprintPotionLogo.SetActive(false);
        UIGameDirector.mInstance.mAttackPotionLogo.SetActive(false);
        UIGameDirector.mInstance.mDefensePotionLogo.SetActive(false);
        mPlayerInfo.Refresh();
    }

    #region 药水
    public bool isInPoisionEffect(int potionId)
    {
        return _posionsInEffect.Contains(potionId);
    }

    /// <summary>
    /// The potion works for its Durability in seconds: 801 runs at top speed, 802 adds its Damage
    /// to the attack, 803 adds its Defense to the armour. Its logo shows the seconds left.
    /// </summary>
    public void UsePosion(ItemData potion)
    {
        StartCoroutine(DoPosionEffect(potion));
    }

    private IEnumerator DoPosionEffect(ItemData potion)
    {
        GameObject logo;
        UILabel timeLabel;
        switch (potion.Id)
        {
            case 801:
                logo = UIGameDirector.mInstance.mSprintPotionLogo;
                timeLabel = UIGameDirector.mInstance.mSprintPotionTime;
                break;
            case 802:
                logo = UIGameDirector.mInstance.mAttackPotionLogo;
                timeLabel = UIGameDirector.mInstance.mAttackPotionTime;
                break;
            case 803:
                logo = UIGameDirector.mInstance.mDefensePotionLogo;
                timeLabel = UIGameDirector.mInstance.mDefensePotionTime;
                break;
            default:
                yield break;
        }

        _posionsInEffect.Add(potion.Id);
        SetPosionEffect(potion, true);
        logo.SetActive(true);
        for (int seconds = potion.Durability; seconds > 0; seconds--)
        {
            timeLabel.text = seconds + "s";
            yield return new WaitForSeconds(1f);
        }
        logo.SetActive(false);
        SetPosionEffect(potion, false);
        _posionsInEffect.Remove(potion.Id);
    }

    private void SetPosionEffect(ItemData potion, bool isOn)
    {
        switch (potion.Id)
        {
            case 801:
                if (isOn)
                    mPlayerInfo.SetPlayerRun();
                else
                    mPlayerInfo.SetPlayerWalk();
                break;
            case 802:
                mPlayerInfo.mAttack += isOn ? potion.Damage : -potion.Damage;
                break;
            case 803:
                float armor = isOn ? potion.Defense : -potion.Defense;
                _posionArmor += armor;
                AddPlayerInfoArmor(potion.Name, armor);
                break;
        }
    }
    #endregion
}
