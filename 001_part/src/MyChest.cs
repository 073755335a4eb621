/*
 * Rebuilds the chest lookup keyed by world position. It pairs the i-th registered chest position
 * with the i-th slot list from the game data and hands the new dictionary back through the ref
 * parameter.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class MyChest : IChest {
	public void IRefreshChestsData(ref Dictionary<Vector3i, ChestData> tChestsData) {
		List<ChestSlotData>[] chestData = GameDataKit.chestDataListArray;
		List<Vector3i> chestsPosition = RegisterChest.ChestsPositionList;
		
		//清空原始数据，并安置新数据
		tChestsData = new Dictionary<Vector3i, ChestData>(chestsPosition.Count);
		// The loop runs over the position count, so the slot-list array needs at least that many
		// entries; a repeated position makes Dictionary.Add throw.
		for (int i = 0; i < chestsPosition.Count; i++) {
			//获取物品集合的数组
			ChestSlotData[] tChestSlots = chestData[i].ToArray();
			//创建箱子数据
			ChestData chestDataOneBox = new ChestData(chestsPosition[i], tChestSlots);
			//添加箱子数据
			tChestsData.Add(chestsPosition[i], chestDataOneBox);
		}
	}
}
