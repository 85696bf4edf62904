/*
 * Singleton that holds the four towers and the list of in-flight arrows. On Start it builds each
 * tower's stats from GameData at indices 0 to 3, which follow the Tr_z order, then applies the
 * stats and loads that tower's saved data.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrTrManageCC : MonoBehaviour
{
	public static ScrTrManageCC Instance;

	public List<GameObject> bulletPool_work = new List<GameObject>();

	public List<GameObject> bulletPool_idle = new List<GameObject>();

	public ScrTowerCC 当前操作塔;

	public ScrTowerCC[] Tr_z = new ScrTowerCC[4];

	public ScrTowerCC 太阳塔;

	public ScrTowerCC 魔法塔;

	public ScrTowerCC 弓箭塔;

	public ScrTowerCC 大炮塔;

	public GameObject[] GameoHeros = new GameObject[4];

	private void Awake()
	{
		Instance = this;
		// Fills Tr_z from the serialized tower fields in Awake so the array is ready before any
		// Start reads it.
		Tr_z[0] = 太阳塔;
		Tr_z[1] = 魔法塔;
		Tr_z[2] = 弓箭塔;
		Tr_z[3] = 大炮塔;
	}

	private void Start()
	{
		TowerAttr 太阳塔Attr = new TowerAttr
		{
			HpCur = GameData.GetTrHpCur(0),
			HpMax = GameData.GetTrHpMax(0),
			Atk = GameData.GetTrAtt(0),
			AtkSP = GameData.GetTrAttSP(0),
			AtkRG = GameData.GetTrAttRG(0),
			Def = 1f,
			Mdef = 1f
		};
		TowerAttr 魔法塔Attr = new TowerAttr
		{
			HpCur = GameData.GetTrHpCur(1),
			HpMax = GameData.GetTrHpMax(1),
			Atk = GameData.GetTrAtt(1),
			AtkSP = GameData.GetTrAttSP(1),
			AtkRG = GameData.GetTrAttRG(1),
			Def = 1f,
			Mdef = 1f
		};
		TowerAttr 弓箭塔Attr = new TowerAttr
		{
			HpCur = GameData.GetTrHpCur(2),
			HpMax = GameData.GetTrHpMax(2),
			Atk = GameData.GetTrAtt(2),
			AtkSP = GameData.GetTrAttSP(2),
			AtkRG = GameData.GetTrAttRG(2),
			Def = 1f,
			Mdef = 1f,
			BombRG = 1.9f
		};
		TowerAttr 大炮塔Attr = new TowerAttr
		{
			HpCur = GameData.GetTrHpCur(3),
			HpMax = GameData.GetTrHpMax(3),
			Atk = GameData.GetTrAtt(3),
			AtkSP = GameData.GetTrAttSP(3),
			AtkRG = GameData.GetTrAttRG(3),
			Def = 1f,
			Mdef = 1f,
			BombRG = 8f
		};
		// For each tower, SetAttr runs before LoadDataTr, and both use the same index that
		// supplied the GameData stats.
		太阳塔.SetAttr(太阳塔Attr, TowerType.太阳塔);
		太阳塔.LoadDataTr(0);
		魔法塔.SetAttr(魔法塔Attr, TowerType.魔法塔);
		魔法塔.LoadDataTr(1);
		弓箭塔.SetAttr(弓箭塔Attr, TowerType.弓箭塔);
		弓箭塔.LoadDataTr(2);
		大炮塔.SetAttr(大炮塔Attr, TowerType.大炮塔);
		大炮塔.LoadDataTr(3);
	}
}
