/*
 * Checks tower combat in zc_sence_3 using enemies spawned by 刷怪. 刷怪 calls ScrEnemyCreateCC for a
 * given wave, can pin enemies at chosen points, and returns only the enemies added by that call.
 * 场景Tests uses it too. Each test places enemies by quadrant and tower range so that only the
 * intended tower, or only the intended target, can act. It then runs frames until damage, kills,
 * arrow hits or tower deaths show up in GameData, Text, animators and the object pool.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// ScrTowerCC：四个塔在场景 zc_sence_3 里攻击、被攻击。
/// </summary>
public class 塔Tests
{
	//用刷怪脚本刷出第cBo波的敌人（最多c数量个）；给了位置的放到那里，不走动，刷怪脚本停下，场上只有它们
	public static ScrEnemy_1CC[] 刷怪(int cBo, int c数量, params Vector3[] c位置)
	{
		// Pinning enemies stops the spawner, so no new enemies join the field.
		if (c位置.Length > 0)
		{
			ScrEnemyCreateCC.Instance.enabled = false;
		}
		// New enemies are appended to the far list, so the count before the call marks where this
		// call's enemies begin.
		int ls_已有 = ScrEnemyManageCC.Instance.AllEnemys_远处.Count;
		ScrEnemyCreateCC.Instance.根据战斗力生产不同的敌人(cBo, 5, c数量, 0);
		ScrEnemy_1CC[] ls_敌人 = ScrEnemyManageCC.Instance.AllEnemys_远处.Skip(ls_已有).ToArray();
		for (int i = 0; i < c位置.Length; i++)
		{
			ls_敌人[i].transform.position = c位置[i];
			// If c位置 is shorter than the result, the extra enemies keep their spawn positions and
			// speed.
			ls_敌人[i].MoveSP = 0f;
		}
		return ls_敌人;
	}

	[Fact]
	public void 塔打范围内的敌人_不打范围外的_血条缩短_飘字是塔的颜色并回池_伤害累计()
	{
		测试.开始游戏();
		//只在大炮塔（3号，范围5）的范围内，和谁的范围都不在
		ScrEnemy_1CC[] ls_敌人 = 刷怪(1, 2, new Vector3(-6.5f, 0f, -6f), new Vector3(-9f, 0f, -9f));
		// Waits until tower 3 has recorded any damage; the second enemy is out of every tower's
		// range.
		测试.直到(() => GameData.GetDataTrAttValue()[3] > 0, 4);
		FloatingText ls_飘字 = UnityEngine.Object.FindObjectsOfType<FloatingText>().Single();
		Text ls_字 = ls_飘字.transform.Find("Text_").GetComponent<Text>();
		// One hit does 5 damage, so the 6-HP enemy drops to 1 and its HP bar to 1/6.
		Assert.Equal("5", ls_字.text);
		Assert.Equal(new Color32(255, 160, 0, 255), (Color)ls_字.color);
		Assert.Equal(1f, ls_敌人[0].Hpcur);
		Assert.True(ls_敌人[0].GetComponent<Animator>().GetBool("hurt"));
		Assert.True(ls_敌人[0].transform.Find("HpGroup").gameObject.activeSelf);
		Assert.Equal(1f / 6f, ls_敌人[0].transform.Find("HpGroup").Find("Hp").localScale.x, 4);
		Assert.Equal(6f, ls_敌人[1].Hpcur);
		// Only index 3 has recorded damage; the other towers never had a target.
		Assert.Equal(new float[] { 0f, 0f, 0f, 5f }, GameData.GetDataTrAttValue());
		// After 0.6 seconds the floating text is hidden and back in the FloatingText pool.
		测试.跑(0.6);
		Assert.False(ls_飘字.gameObject.activeSelf);
		Assert.Contains(ls_飘字.gameObject, ScrPoolManger.instance.pool["FloatingText"].Cast<GameObject>());
		Assert.Equal("5", 测试.文字("TrPao_AtkVl_Text"));
	}

	[Fact]
	public void 敌人血到0死亡_杀敌数和金币按价值增加_每十个治疗塔_下沉后销毁_左面板跟着变()
	{
		测试.开始游戏();
		// Dropping the sun tower's HP by 95 makes a +10 heal easy to see.
		GameData.AddDataTrHpCur(0, -95);
		//第10波个位是0，血量为1；19个里没有弓箭手（射程够不到塔）
		ScrEnemy_1CC[] ls_敌人 = 刷怪(10, 19, Enumerable.Range(0, 16).Select(i => new Vector3(i % 4 * 0.15f - 0.2f, 0f, i / 4 * 0.15f - 0.3f)).ToArray());
		// The spawner makes at most c数量 enemies; here it returns 16, one for each position.
		Assert.Equal(16, ls_敌人.Length);
		int ls_金币 = GameData.GetDataGold();
		测试.直到(() => ls_敌人.Any(t => t.Hpcur <= 0), 4);
		ScrEnemy_1CC[] ls_死 = ls_敌人.Where(t => t.Hpcur <= 0).ToArray();
		// Gold rises by exactly the sum of howmuch over the dead enemies.
		Assert.Equal(ls_金币 + ls_死.Sum(t => t.howmuch), GameData.GetDataGold());
		Assert.Equal(ls_死.Length, GameData.GetDataTrDeathEnemy().Sum());
		// Pulls both numbers out of the "近:【n】 远:【m】" text and checks they add up to the
		// survivors.
		int[] ls_近远 = System.Text.RegularExpressions.Regex.Matches(测试.文字("Text_Enemy剩余数量"), @"\d+").Select(t => int.Parse(t.Value)).ToArray();
		Assert.Equal(16 - ls_死.Length, ls_近远[0] + ls_近远[1]);
		Assert.True(ls_死[0].GetComponent<Animator>().GetBool("dead"));

		//不管之前累计了几个，十个里必有一次治疗：太阳塔+10
		测试.直到(() => GameData.GetDataTrDeathEnemy().Sum() >= 10, 10);
		Assert.True(GameData.GetTrHpCur(0) >= 14f);
		// Waits 0.15 seconds so the left panel shows the new kill counts.
		测试.跑(0.15);
		int[] ls_杀敌 = GameData.GetDataTrDeathEnemy();
		Assert.Equal(new[] { ls_杀敌[0], ls_杀敌[1], ls_杀敌[2], ls_杀敌[3] }.Select(t => t + string.Empty),
			new[] { "TrSun_DeathVl_Text", "TrMof_DeathVl_Text", "TrArr_DeathVl_Text", "TrPao_DeathVl_Text" }.Select(测试.文字));

		// A dead enemy first sinks below y 0 and later is destroyed; Unity's == null becomes true
		// once it is gone.
		测试.直到(() => ls_死[0].transform.position.y < -0.001f, 4);
		测试.直到(() => ls_死[0] == null, 8);
	}

	[Fact]
	public void 弓箭塔的箭_飞起落地_打落点BombRG内最近的敌人_再回池()
	{
		测试.开始游戏();
		//只在弓箭塔（2号）的范围内，两个相距超过BombRG 1.9
		ScrEnemy_1CC[] ls_敌人 = 刷怪(1, 2, new Vector3(3f, 0f, 5.2f), new Vector3(0.8f, 0f, 6.2f));
		ScrEffjianCC ls_箭 = null;
		// The assignment inside the lambda keeps the first arrow found for the checks that follow.
		测试.直到(() => (ls_箭 = UnityEngine.Object.FindObjectsOfType<ScrEffjianCC>().FirstOrDefault()) != null, 3);
		Assert.Same(GameController.Instance.弓箭节点.transform, ls_箭.transform.parent);
		// An active arrow is parented under 弓箭节点 and named by its index in bulletPool_work.
		Assert.Equal(ScrTrManageCC.Instance.bulletPool_work.IndexOf(ls_箭.gameObject) + string.Empty, ls_箭.name);
		float ls_最高 = 0f;
		// Records the highest point of the flight while waiting for the first hit.
		测试.直到(() =>
		{
			ls_最高 = Math.Max(ls_最高, ls_箭.transform.position.y);
			return ls_敌人.Any(t => t.Hpcur < 6f);
		}, 3);
		Assert.True(ls_最高 > 2f);
		Assert.True(ls_箭.transform.position.y < 0.55f);
		ScrEnemy_1CC ls_最近 = ls_敌人.OrderBy(t => Vector3.Distance(t.transform.position, ls_箭.transform.position)).First();
		// The hit lands within BombRG 1.9 of one enemy only, taking it from 6 to 5 HP.
		Assert.True(Vector3.Distance(ls_最近.transform.position, ls_箭.transform.position) < 1.9f);
		Assert.Equal(5f, ls_最近.Hpcur);
		Assert.Equal(6f, ls_敌人.Single(t => t != ls_最近).Hpcur);
		// The arrow did 1 damage, recorded for tower 2.
		Assert.Equal(1f, GameData.GetDataTrAttValue()[2]);
		// The arrow leaves bulletPool_work as soon as it hits, then returns to a pool and is
		// deactivated within 4 seconds.
		Assert.DoesNotContain(ls_箭.gameObject, ScrTrManageCC.Instance.bulletPool_work);
		测试.直到(() => ScrPoolManger.instance.pool.Values.Any(t => t.Contains(ls_箭.gameObject)), 4);
		Assert.False(ls_箭.gameObject.activeSelf);
	}

	[Fact]
	public void 敌人打象限里的塔_塔血图下降_血到0游戏失败_重开按钮重载场景满血()
	{
		测试.开始游戏();
		//第50波个位是0：血量1、攻击高；都在太阳塔（0号，-x+z象限）旁边
		刷怪(50, 20, Enumerable.Range(0, 20).Select(i => new Vector3(-3.3f + 0.01f * i, 0f, 3.3f)).ToArray());
		测试.直到(() => UIManageCC.Instance.ui_GameOver.activeSelf, 6);
		Assert.True(GameData.GetTrHpCur(0) <= 0f);
		// Only the sun tower's bar is empty; the cannon is untouched at full HP.
		Assert.Equal(0f, GameObject.Find("SunHp_Image").GetComponent<Image>().fillAmount);
		Assert.Equal(1f, GameObject.Find("PaoHp_Image").GetComponent<Image>().fillAmount);
		Assert.Equal(GameData.GetTrHpMax(3), GameData.GetTrHpCur(3));
		// Any melee hit sound or ranged attack sound proves the damage came from enemy attacks.
		Assert.Matches("AudioSource plays (民兵|长枪兵|勇者剑士|侦察骑兵)Hit_|AudioSource plays (弓箭手|排炮车)Atk_", 测试.输出.ToString());

		GameController ls_旧 = GameController.Instance;
		测试.点击("游戏重开按钮");
		测试.直到(() => GameController.Instance != ls_旧, 5);
		// Two frames after the reload, every tower is back at full HP.
		测试.帧(2);
		Assert.False(UIManageCC.Instance.ui_GameOver.activeSelf);
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(GameData.GetTrHpMax(i), GameData.GetTrHpCur(i));
		}
		Assert.Equal(1f, GameObject.Find("SunHp_Image").GetComponent<Image>().fillAmount);
	}
}
