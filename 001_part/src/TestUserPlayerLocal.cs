/*
 * Installs UserPlayerLocal as the local player's IPlayerLocal handler when the component starts.
 * UserPlayerLocal only logs the hitter and the weapon id when the player is hit; every other
 * callback does nothing.
 */
using UnityEngine;


public class TestUserPlayerLocal : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        IPlayerLocal userPlayer = new UserPlayerLocal();
        PlayersManager.localPlayer.InitIPlayerLocal(userPlayer);

    }

    // Update is called once per frame
    void Update()
    {

    }
}

public class UserPlayerLocal : IPlayerLocal
{
    public void BeHitByPlayer(string hitter, int weaponId)
    {
        Debug.Log("hitter: " + hitter + " , weaponId: " + weaponId);
    }

    public void ChangeItemInHand(int hand)
    {
    }

    public void EatFood(int foodId)
    {
    }

    public void UsePotion(int potionId)
    {
    }

    public void AttackedPlayer(string id, Vector3 pos)
    {

    }

    public void PlayerAttack(int itemID)
    {
        
    }

    public void PlayerWalk()
    {
    }

    public void PlayerGetItem(int itemID)
    {
    }

    public void PlayerBuildBlock()
    {
    }

    public void PlayerThrowSnowball(int id)
    {
       
    }

    public void PlayerShot()
    {
    }
}
