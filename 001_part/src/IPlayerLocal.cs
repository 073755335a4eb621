using UnityEngine;

/// <summary>
/// What the local player's actions are handed to (PlayerLocal.InitIPlayerLocal).
/// </summary>
public interface IPlayerLocal
{
    void BeHitByPlayer(string hitter, int weaponId);

    void ChangeItemInHand(int hand);

    void EatFood(int foodId);

    void UsePotion(int potionId);

    void AttackedPlayer(string id, Vector3 pos);

    void PlayerAttack(int itemID);

    void PlayerWalk();

    void PlayerGetItem(int itemID);

    void PlayerBuildBlock();

    void PlayerThrowSnowball(int id);

    void PlayerShot();
}
