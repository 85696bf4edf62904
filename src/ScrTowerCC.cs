/*
 * A tower whose stats arrive one at a time through the Load methods, or all at once through
 * SetAttr. Every frame, Update counts down a shared Utils timer keyed by TrID. When the timer runs
 * out, the tower picks a random enemy within AtkRG from ScrEnemyManageCC. The archer tower takes
 * an arrow from the pool and lets ScrEffjianCC deliver the hit. Every other tower records its
 * attack with GameData and applies the hit at once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 塔：属性由ScrTrManageCC和GameData读入；每 1/AtkSP 秒攻击一次AtkRG范围内的一个敌人。
/// 弓箭塔射箭，其他塔直接命中。
/// </summary>
public class ScrTowerCC : MonoBehaviour
{
	public int TrID;

	public TowerType towerType;

	//SetAttr之前GameData就可能读入Hp，所以一开始就有
	public TowerAttr attr = new TowerAttr();

	public void SetAttr(TowerAttr cAttr, TowerType cType)
	{
		attr = cAttr;
		towerType = cType;
	}

	public void LoadDataTr(int cTrID)
	{
		TrID = cTrID;
	}

	public void LoadHpMax(float cValue)
	{
		attr.HpMax = cValue;
	}

	public void LoadHpCur(float cValue)
	{
		attr.HpCur = cValue;
		//塔没血了，游戏失败
		if (cValue <= 0)
		{
			// The game-over panel is shown whenever a value of 0 or less is loaded, including
			// values read back from GameData.
			UIManageCC.Instance.ui_GameOver.SetActive(true);
		}
	}

	public void LoadAtk(float cValue)
	{
		attr.Atk = cValue;
	}

	public void LoadAtkSP(float cValue)
	{
		attr.AtkSP = cValue;
	}

	public void LoadAtkRG(float cValue)
	{
		attr.AtkRG = cValue;
	}

	/// <summary>
	/// The cooldown period is 1/AtkSP seconds, so AtkSP 2 gives one attack every 0.5 s. With AtkSP
	/// 0 the period is infinite and the tower never attacks. Towers sharing a TrID share one timer.
	/// </summary>
	private void Update()
	{
		//攻击cd
		if (Utils.GetTimeDicByKey("Tr_CD" + TrID, 1 / attr.AtkSP, Time.deltaTime) > 0)
		{
			return;
		}
		List<ScrEnemy_1CC> ls_敌人_z = ScrEnemyManageCC.Instance.GetAbleAttRGEys(transform, attr.AtkRG);
		if (ls_敌人_z.Count == 0)
		{
			return;
		}
		// GetR with ints excludes the upper bound, so the index is always valid for the non-empty
		// list.
		ScrEnemy_1CC ls_目标 = ls_敌人_z[Utils.GetR(0, ls_敌人_z.Count)];
		if (towerType == TowerType.弓箭塔)
		{
			射箭(ls_目标);
			return;
		}
		// The damage is recorded before the hit is applied.
		GameData.AddDataTrAttValue(TrID, attr.Atk);
		ls_目标.SetAddHp_CheckDeath(this);
	}

	private void 射箭(ScrEnemy_1CC c目标)
	{
		GameObject ls_箭 = ScrPoolManger.instance.OutPool("eff_jian_res");
		ls_箭.transform.SetParent(GameController.Instance.弓箭节点.transform);
		//高于0.55才会飞
		ls_箭.transform.position = transform.position + new Vector3(0, 2, 0);
		//落地时ScrEffjianCC按名字（在bulletPool_work里的下标）把箭移出列表
		ls_箭.name = ScrTrManageCC.Instance.bulletPool_work.Count + string.Empty;
		// The arrow was named with the list's count before this Add, so its name equals its new
		// index. With 3 arrows already in flight, it is named "3" and sits at index 3.
		ScrTrManageCC.Instance.bulletPool_work.Add(ls_箭);
		ls_箭.GetComponent<ScrEffjianCC>().SetJian所有属性_新建(c目标.transform, attr.Atk, attr.BombRG);
	}
}
