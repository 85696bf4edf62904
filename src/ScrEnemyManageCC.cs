/*
 * Keeps the scene's enemies in a near list and a far list, and acts as the singleton other scripts
 * query for targets. Every 300 ms it promotes each far enemy whose horizontal distance from the
 * world origin is at most 27, activates its child objects and marks it as in view. Each removal
 * refreshes the remaining-enemy counts on the left panel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ScrEnemyManageCC : MonoBehaviour
{
	public static ScrEnemyManageCC Instance;

	public List<ScrEnemy_1CC> AllEnemys = new List<ScrEnemy_1CC>();

	public List<ScrEnemy_1CC> AllEnemys_远处 = new List<ScrEnemy_1CC>();

	public Transform ls_00Pos;

	private const int timeSpanMs = 300;

    private int nextSendTickCount = System.Environment.TickCount;

	private void Awake()
	{
		Instance = this;
		AllEnemys = new List<ScrEnemy_1CC>();
	}

	private void Update()
	{
        if (System.Environment.TickCount > nextSendTickCount)
        {
            for (int i = 0; i < AllEnemys_远处.Count; i++)
            {
                // Uses horizontal distance only and ignores y. For example, (20, 5, 18) gives
                // about 26.9 and is promoted.
                if (Mathf.Sqrt(Mathf.Pow(AllEnemys_远处[i].transform.position.x, 2f) + Mathf.Pow(AllEnemys_远处[i].transform.position.z, 2f)) <= 27f)
                {
                    AllEnemys.Add(AllEnemys_远处[i]);
                    AllEnemys_远处[i].transform.Find("Bip001").gameObject.SetActive(true);
                    AllEnemys_远处[i].transform.Find("WK_Mesh").gameObject.SetActive(true);
                    AllEnemys_远处[i].transform.Find("WK_Mesh1").gameObject.SetActive(true);
                    AllEnemys_远处[i].是否进入视野阀 = 1;
                    AllEnemys_远处.RemoveAt(i);
                    // Steps back after RemoveAt so the element shifted into slot i is not skipped.
                    i--;
                }
            }
            nextSendTickCount = System.Environment.TickCount + timeSpanMs;
        }
    }

    public void 执行某人的火葬流程(int cEnemyID, int cTrID)
	{
		// Looks up the ID in the near list only; the overload acts only on an enemy found in one
		// of the two lists.
		执行某人的火葬流程(AllEnemys.FirstOrDefault(t => t.ID == cEnemyID), cTrID);
	}

	public void 执行某人的火葬流程(ScrEnemy_1CC cScrEnemy, int cTrID)
	{
		if (AllEnemys.Contains(cScrEnemy) || AllEnemys_远处.Contains(cScrEnemy))
		{
			cScrEnemy.火化流程(cTrID);
		}
	}

	public void 丛列表移除某个敌人(ScrEnemy_1CC cScrEnemy)
	{
		if (AllEnemys.Contains(cScrEnemy))
		{
			AllEnemys.Remove(cScrEnemy);
		}
		else if (AllEnemys_远处.Contains(cScrEnemy))
		{
			AllEnemys_远处.Remove(cScrEnemy);
		}
		ScrUILeftPanle.Instance.刷新剩余敌人数量();
	}

	public List<ScrEnemy_1CC> GetAbleAttRGEys(Transform cTrTransfrom, float cRg)
	{
		return AllEnemys.Where(t => cRg >= Vector3.Distance(t.transform.position, cTrTransfrom.position)).ToList();
	}
}
