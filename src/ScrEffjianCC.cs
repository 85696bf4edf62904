/*
 * Flies a pooled arrow along a ballistic arc toward an enemy and resolves the hit when it lands.
 * SetJian所有属性_新建 must run first: it picks flight time, gravity and aim spread from the distance
 * and solves the launch velocity. FixedUpdate moves the arrow while it is above 0.5. Update
 * detects landing below 0.55 and damages the nearest enemy within bombRG, and a coroutine returns
 * the arrow to the pool three seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScrEffjianCC : MonoBehaviour
{
	private float jianTime;

	private Vector3 jianSpeed;

	private Vector3 direction;

	private Vector3 enemyPos;

	private float bombRG;

	public GameObject eff_jian_hit;

	public Transform eff_jian_hit_transf_;

	private float dTime;

	private Vector3 Gravity;

	private float 精准度 = 2f;

	private float 重力 = -10f;

	private float 敌人_我的距离;

	private int 箭已经执行过了的阀;

	private ScrEnemyManageCC enemyManager;

	private const int timeSpanMs = 200;

    private int nextSendTickCount = Environment.TickCount;

    private Vector3 ls_记录上一次transfrom位置;

	private float ls_time;

	private float ls_开始时间;

	public int TrId = 2;

	public float Atk
	{
		get;
		private set;
	}

	private void Awake()
	{
		enemyManager = ScrEnemyManageCC.Instance;
	}

	private void OnEnable()
	{
		// Reset on each reuse from the pool so the one-shot landing check can fire again.
		箭已经执行过了的阀 = 0;
	}

	private void Update()
	{
		if (Environment.TickCount > nextSendTickCount)
		{
			if (箭已经执行过了的阀 != 1)
			{
				if (transform.position.y < 0.55f)
				{
					if (enemyManager.AllEnemys.Count >= 1)
					{
						// Sorts the shared enemy list in place by distance to this arrow, which
						// leaves the nearest enemy at index 0 for every later reader.
						enemyManager.AllEnemys.Sort(delegate(ScrEnemy_1CC a, ScrEnemy_1CC b)
						{
							return Vector3.Distance(a.transform.position, transform.position).CompareTo(Vector3.Distance(b.transform.position, transform.position));
						});
						float enemyToMe = Vector3.Distance(enemyManager.AllEnemys[0].transform.position, transform.position);
						if (enemyToMe < bombRG)
						{
							GameData.AddDataTrAttValue(2, Atk);
							enemyManager.AllEnemys[0].transform.GetComponent<ScrEnemy_1CC>().SetAddHp_CheckDeath(this);
						}
					}
					for (int i = 0; i < ScrTrManageCC.Instance.bulletPool_work.Count; i++)
					{
						// Removes the work-list entry whose index, written as text, equals this
						// object's name.
						if (gameObject.name == i + string.Empty)
						{
							ScrTrManageCC.Instance.bulletPool_work.RemoveAt(i);
							break;
						}
					}
					StartCoroutine(等待x秒(3f));
					nextSendTickCount = Environment.TickCount + timeSpanMs;
				}
			}
        }
	}

	private IEnumerator 等待x秒(float cValue)
	{
		箭已经执行过了的阀 = 1;
		transform.Find("eff_jian").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(cValue);
		transform.Find("eff_jian").GetComponent<Animator>().enabled = false;
		transform.position = new Vector3(1.1f, 1.55f, 0.2f);
		ScrPoolManger.instance.JoinPool(gameObject);
	}

	private void FixedUpdate()
	{
		if (transform.position.y > 0.5f)
		{
			// Gravity holds the accumulated fall speed g·t. Translating by it every step adds up
			// to the 0.5·g·t² drop that the launch velocity assumes.
			Gravity.y = 重力 * (dTime += Time.fixedDeltaTime);
			transform.Translate(jianSpeed * Time.fixedDeltaTime, Space.World);
			transform.Translate(Gravity * Time.fixedDeltaTime, Space.World);
			ls_time += Time.fixedDeltaTime;
			ls_开始时间 += Time.fixedDeltaTime;
			if (ls_time >= 0.05f)
			{
				ls_time = 0f;
				ls_记录上一次transfrom位置 = transform.position;
			}
			if (ls_记录上一次transfrom位置.y >= 1.75f)
			{
				transform.LookAt(ls_记录上一次transfrom位置);
			}
			else if (ls_开始时间 <= 0.3f)
			{
				transform.LookAt(new Vector3(1.1f, 1.55f, 0.2f));
			}
		}
	}

	public void SetJian所有属性_新建(Transform cEnemypos, float cAtk, float cBombRG)
	{
		Atk = cAtk;
		bombRG = cBombRG;
		TrId = 2;
		enemyPos = cEnemypos.position;
		敌人_我的距离 = Vector3.Distance(transform.position, enemyPos);
		// Distance bands: a closer target gets a shorter flight, stronger gravity and a tighter
		// random spread.
		if (敌人_我的距离 <= 5f)
		{
			精准度 = 1f;
			jianTime = 0.5f + Utils.GetR(-0.2f, 0.2f);
			重力 = -90f;
		}
		else if (敌人_我的距离 <= 10f)
		{
			精准度 = 2.5f;
			jianTime = 1f + Utils.GetR(-0.3f, 0.3f);
			重力 = -30f;
		}
		else if (敌人_我的距离 <= 15f)
		{
			精准度 = 4f;
			jianTime = 2f + Utils.GetR(-0.5f, 0.5f);
			重力 = -10f;
		}
		else
		{
			精准度 = 6f;
			jianTime = 3f + Utils.GetR(-1f, 1f);
			重力 = -5f;
		}
		enemyPos += new Vector3(Utils.GetR(-精准度, 精准度), 0f, Utils.GetR(-精准度, 精准度));
		// The vertical speed solves dy = vy·t + 0.5·g·t². For example, dy = −1, t = 1 and g = −30
		// give vy = −1 + 15 = 14.
		jianSpeed = new Vector3((enemyPos.x - transform.position.x) / jianTime, (enemyPos.y - transform.position.y) / jianTime - 0.5f * 重力 * jianTime, (enemyPos.z - transform.position.z) / jianTime);
		Gravity = Vector3.zero;
		dTime = 0f;
		ls_开始时间 = 0f;
		ls_记录上一次transfrom位置 = Vector3.zero;
	}
}
