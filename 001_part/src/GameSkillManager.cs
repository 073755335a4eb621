/*
 * Carries out skill items used from the bag. ClickBagInfo looks up the clicked item and, when its
 * table tag is Skills, dispatches on its id to one of three effects. One effect moves the local
 * spawn to the nearest other player and asks all clients to damage that player. The other two add
 * items to the bag.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameSkillManager : MonoBehaviour {

    public static GameSkillManager _instance;

    private const int SugarCount = 10;

    private void Awake()
    {
        _instance = this;
    }

    /// <param name="id"></param>
    /// <param name="index"></param>
    /// <param name="count"></param>
    public void ClickBagInfo(int id, int index, int count)
    {
        short rid = (short)id;
        ItemData itemData = GameDataKit.GetItemData(rid);
        // Items not tagged Skills return here. A Skills id without a case falls through the switch
        // with no effect.
        if (!itemData.Tag.Equals("Skills"))
        {
            return;
        }

        switch (itemData.Id)
        {
            case 352:
                SkillBone(index, count);
                break;
            case 353:
                SkillSugar();
                break;
            case 439:
                SkillSpectralArrow();
                break;
        }
    }

    /// <summary>
    /// Leaves out the local player by identify, and warns only locally when nobody else is in the
    /// match. Despite the names, maxDistance tracks the smallest distance found, so the loop picks
    /// the nearest player.
    /// </summary>
    private void SkillBone(int index , int count)
    {
        List<PlayerBase>  playerList = PlayersManager.allPlayers;
        List<PlayerBase> ListPlayers = new List<PlayerBase>();
        for (int i = 0; i < playerList.Count; i++)
        {
            if (playerList[i].identify != PlayersManager.localPlayer.identify)
            {
                ListPlayers.Add(playerList[i]);
            }
        }

        if (ListPlayers.Count < 1)
        {
            UIMessageManager.mInstance.AddOneLocalChatMessage("System^ only you one player");
            return;
        }

        float maxDistance = float.MaxValue;
        int maxDistanceIndex = 0;

        for (int j = 0; j < ListPlayers.Count ; j++)
        {
            float distance = Mathf.Abs(Vector3.Distance(PlayersManager.localPlayer.position, ListPlayers[j].position));
            if (distance < maxDistance)
            {
                maxDistance = distance;
                maxDistanceIndex = j;
            }
        }

        // Moves this client's spawn to the target's position. The RPC then applies the damage only
        // on the target's own client.
        PlayerGenerator.mInstance.SetPlayerSpawnPosition(ListPlayers[maxDistanceIndex].position);
        LogicRPC.mInstance.SkillBoneDamage(PlayersManager.localPlayer.identify , ListPlayers[maxDistanceIndex].identify);
    }

    /// <summary>
    /// Adds 10 random food entries, then 5 armor entries and 5 weapon entries. Each gets a count of
    /// 2 or 3, because the int Random.Range excludes 4. The same item can be drawn more than once.
    /// </summary>
    private void SkillSugar()
    {
        List<ItemData> foodList = GameDataKit.foodDataList; 
        int len = foodList.Count;
        //item id
        for (int i = 0; i < SugarCount; i++)
        {
            int random = UnityEngine.Random.Range(0 ,len);
            int id = foodList[random].Id;
            int count = UnityEngine.Random.Range(2, 4);

            UIDataKit.AddItemToBag(new Item(id, 0, count, -1000));
        }

        List<ItemData> armorList = GameDataKit.armorDataList;
        int armerLen = armorList.Count;
        //item id
        for (int i = 0; i < 5; i++)
        {
            int random = UnityEngine.Random.Range(0, armerLen);
            int id = armorList[random].Id;
            int count = UnityEngine.Random.Range(2, 4);

            UIDataKit.AddItemToBag(new Item(id, 0, count, -1000));
        }

        List<ItemData> swordList = GameDataKit.weaponDataList;
        int swordLen = swordList.Count;
        //item id
        for (int i = 0; i < 5; i++)
        {
            int random = UnityEngine.Random.Range(0, swordLen);
            int id = swordList[random].Id;
            int count = UnityEngine.Random.Range(2, 4);

            UIDataKit.AddItemToBag(new Item(id, 0, count, -1000));
        }
    }

    private void SkillSpectralArrow()
    {
        UIDataKit.AddItemToBag(new Item(3001, 0, 1, 20));
        UIDataKit.AddItemToBag(new Item(262, 0, 20, 20));
    }
}
