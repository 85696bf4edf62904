/*
 * End-to-end checks of scene zc_sence_3. Each test loads the scene through 测试, clicks named UI
 * objects or feeds input lines, and advances frames by real time. It then reads results from
 * GameData, ES3 keys, Text components, animator parameters and the captured console output. Most
 * tests begin with 测试.开始游戏 so the first-launch guide is skipped. Only the first test uses 重置
 * followed by 载入场景, so that it sees the guide path. Enemies are spawned on demand through
 * 塔Tests.刷怪. Because frames are paced by Stopwatch rather than a fixed step, every wait is bounded
 * by a timeout passed to 直到.
 */
using System.Diagnostics;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 场景 zc_sence_3，和启动命令建的一样：点按钮、跑帧，从GameData、Text和存档读结果。
/// </summary>
public class 场景Tests
{
	/// <summary>
	/// Sums the near and far lists, giving the number of enemies alive on the field no matter which
	/// list each one is in.
	/// </summary>
	static int 敌人数量 => ScrEnemyManageCC.Instance.AllEnemys.Count + ScrEnemyManageCC.Instance.AllEnemys_远处.Count;

	/// <summary>
	/// Distance in the xz plane from the world origin; height is ignored.
	/// </summary>
	static float 水平距离(Vector3 a) => Mathf.Sqrt(a.x * a.x + a.z * a.z);

	//和ScrEnemyCreateCC一样：离原点越远越小
	static float 缩放(float c距离)
	{
		// Example at distance 0: ls_xs is 0.95789474, its fourth power is about 0.842, so the
		// scale is about 1.042. At distance 27: ls_xs is about 0.7305, so the scale is about
		// 0.485. ls_xs reaches 0 at 113.75, where the scale is 0.2.
		float ls_xs = -0.008421052f * c距离 + 0.95789474f;
		return ls_xs * ls_xs * ls_xs * ls_xs + 0.2f;
	}

	[Fact]
	public void 第一次启动_建数据_播新手引导不刷怪_存0后重载_然后过场和层数播报_每3秒自动保存()
	{
		// 重置 leaves fwq_新手引导阀 unsaved, so the scene takes the first-launch path and writes the
		// starting values: flag 1 and gold 10.
		测试.重置();
		测试.载入场景();
		Assert.Equal(1, ES3.Load<int>("fwq_新手引导阀"));
		Assert.Equal(10, ES3.Load<int>("fwq_DataGold"));
		Assert.NotNull(GameObject.Find("GameAction动画"));
		Assert.Contains("AudioSource plays 新手引导旁白 (loop)", 测试.输出.ToString());
		GameController ls_旧 = GameController.Instance;
		//黑屏3.167秒按游戏时间算，其间不刷怪
		测试.跑(2.5);
		Assert.Equal((1, 0), (ES3.Load<int>("fwq_新手引导阀"), 敌人数量));
		// The guide finishes by saving the flag as 0 and reloading. A different
		// GameController.Instance is what marks the reload as done.
		测试.直到(() => ES3.Load<int>("fwq_新手引导阀") == 0, 2);
		测试.直到(() => GameController.Instance != ls_旧, 5);
		// One extra frame lets the reloaded scene's objects start before they are looked up.
		测试.帧(1);

		Assert.Null(GameObject.Find("GameAction动画"));
		// The transition UI is an instantiated prefab, found by its (Clone) name. Its child scale
		// holds both the Animator and the floor Text.
		Transform ls_过场 = GameObject.Find("加载过度场景界面(Clone)").transform.Find("scale");
		Assert.True(ls_过场.GetComponent<Animator>().GetBool("bool"));
		Assert.Matches("^这一层充满了.+", ls_过场.Find("Text").GetComponent<Text>().text);
		Assert.Contains("AudioSource plays GameBJ正义之路 (loop) volume 0.4 pitch 0.75", 测试.输出.ToString());
		// The floor announcement appears some time after the transition, so the test waits up to
		// 3.5 seconds for it.
		测试.直到(() => GameObject.Find("加载播报层数UI(Clone)") != null, 3.5);
		Assert.Equal("当前难度 ： 第 1 层", GameObject.Find("加载播报层数UI(Clone)").transform.Find("Ant").Find("Text").GetComponent<Text>().text);
		测试.点击("金币外挂");
		// The cheat adds 100000000 to the starting 10 gold, but the ES3 key changes only on the
		// 3-second autosave, hence the wait.
		测试.直到(() => ES3.Load<int>("fwq_DataGold") == 100000010, 3.5);
	}

	[Fact]
	public void 刷怪_按波的兵种和数值在圆环上出生_27以内进近处列表_走向最近的塔_按距离缩放()
	{
		测试.开始游戏();
		测试.直到(() => 敌人数量 > 0, 8);
		// Both lists are copied into one snapshot before any frame runs, so later checks follow
		// the same objects even after they change list.
		List<ScrEnemy_1CC> ls_第1波 = ScrEnemyManageCC.Instance.AllEnemys.Concat(ScrEnemyManageCC.Instance.AllEnemys_远处).ToList();
		// Wave 1 yields exactly 20 enemies, all of type 0 with 6 HP, attack 1 and worth 1, on a
		// ring 11 to 23 units from the origin.
		Assert.Equal(20, ls_第1波.Count);
		foreach (ScrEnemy_1CC ls_敌人 in ls_第1波)
		{
			Assert.Equal((0, 6f, 1f, 1), (ls_敌人.敌人类型ID, ls_敌人.HpMax, ls_敌人.Atk, ls_敌人.howmuch));
			Assert.InRange(水平距离(ls_敌人.transform.position), 11f, 23f);
			// Scale must match the 缩放 curve to four decimals. Example at distance 20: ls_xs is
			// 0.7894737, its fourth power is about 0.3885, so the scale is about 0.5885.
			Assert.Equal(缩放(水平距离(ls_敌人.transform.position)), ls_敌人.transform.localScale.x, 4);
		}
		ScrEnemy_1CC ls_一个 = ls_第1波[0];
		// This is the nearest tower measured at spawn time; after 2.5 seconds the enemy must have
		// closed more than 1 unit toward it.
		Transform ls_最近的塔 = ScrTrManageCC.Instance.GameoHeros.Select(t => t.transform).OrderBy(t => Vector3.Distance(t.position, ls_一个.transform.position)).First();
		float ls_距离 = Vector3.Distance(ls_最近的塔.position, ls_一个.transform.position);
		测试.跑(2.5);
		// Every wave-1 position is within 23, which is inside 27, so the enemy is in the near list
		// with its Bip001 model shown.
		Assert.Contains(ls_一个, ScrEnemyManageCC.Instance.AllEnemys);
		Assert.True(ls_一个.transform.Find("Bip001").gameObject.activeSelf);
		Assert.True(Vector3.Distance(ls_最近的塔.position, ls_一个.transform.position) < ls_距离 - 1f);
		// The scale is checked again after moving, so it follows the enemy's current distance
		// rather than its spawn point.
		Assert.Equal(缩放(Vector3.Distance(Vector3.zero, ls_一个.transform.position)), ls_一个.transform.localScale.x, 4);

		//第99波：兵种1到5按 10%、10%、30%、30%、20%，出生得远
		ScrEnemy_1CC[] ls_第99波 = 塔Tests.刷怪(99, 20);
		// Counts per type 0 to 5 out of 20 enemies. 10% gives 2, 30% gives 6 and 20% gives 4; type
		// 0 does not appear.
		Assert.Equal(new[] { 0, 2, 2, 6, 6, 4 }, Enumerable.Range(0, 6).Select(i => ls_第99波.Count(t => t.敌人类型ID == i)));
		ScrEnemy_1CC ls_排炮车 = ls_第99波.First(t => t.敌人类型ID == 5);
		// 99*99*9*3+1 is 264628 HP. The attack 1980 equals 99*20 and the worth 594 equals 99*6.
		Assert.Equal((99f * 99f * 9f * 3f + 1f, 1980f, 594), (ls_排炮车.HpMax, ls_排炮车.Atk, ls_排炮车.howmuch));
		// Takes the far enemy closest to the 27 boundary, so that it can cross within the
		// 15-second limit below.
		ScrEnemy_1CC ls_远的 = ls_第99波.Where(t => 水平距离(t.transform.position) > 27f).OrderBy(t => 水平距离(t.transform.position)).First();
		// After 0.7 seconds it is still beyond 27: it stays in the far list and its WK_Mesh is
		// hidden.
		测试.跑(0.7);
		Assert.Contains(ls_远的, ScrEnemyManageCC.Instance.AllEnemys_远处);
		Assert.False(ls_远的.transform.Find("WK_Mesh").gameObject.activeSelf);
		// Crossing inside 27 moves it to the near list and turns its WK_Mesh on.
		测试.直到(() => ScrEnemyManageCC.Instance.AllEnemys.Contains(ls_远的), 15);
		Assert.True(水平距离(ls_远的.transform.position) <= 27f);
		Assert.True(ls_远的.transform.Find("WK_Mesh").gameObject.activeSelf);
	}

	[Fact]
	public void 选塔_右面板显示该塔的边框_名字_等级_费用_属性和范围标记()
	{
		测试.开始游戏();
		// Selecting the cannon makes it 当前操作塔. Only its frame, side and name images are shown out
		// of the four towers.
		测试.点击("TrPao_Btn");
		Assert.Same(ScrTrManageCC.Instance.大炮塔, ScrTrManageCC.Instance.当前操作塔);
		foreach (string ls_前 in new[] { "BkUp_", "BkLeft_", "Group_1_Name_" })
		{
			foreach (string ls_塔 in new[] { "Sun", "Mof", "Arr", "Pao" })
			{
				// GameObject.Find skips inactive objects, so for each prefix only the _Pao_ image
				// is found.
				Assert.Equal(ls_塔 == "Pao", GameObject.Find(ls_前 + ls_塔 + "_Image") != null);
			}
		}
		// These are the level-1 cannon values. The speed and range texts are the stored values
		// times 100, which is why range 500 matches the marker scale of 5 below.
		Assert.Equal(new[] { "LV:1", " 11)", "100", "5", "50", "500" },
			new[] { "Group_2_LvVl_Text", "Group_2_UpLvNeedCion_Text", "HpPoint_Text", "AtkPoint_Text", "AtkSpPoint_Text", "AtkRgPoint_Text" }.Select(测试.文字));
		Assert.Equal(5f, ScrTrManageCC.Instance.大炮塔.transform.Find("排炮塔_RG").localScale.x);
		// The unselected sun tower's range marker is scaled to 0, which hides it.
		Assert.Equal(0f, ScrTrManageCC.Instance.太阳塔.transform.Find("太阳塔_RG").localScale.x);
	}

	[Fact]
	public void 升级_金币够费用时扣费_升级_给点数_不够时不动()
	{
		测试.开始游戏();
		测试.点击("TrSun_Btn");
		// 10 gold is below the cost of 11, so the upgrade changes neither the gold nor the level.
		测试.点击("Group_2_UpLv_Button");
		Assert.Equal(10, GameData.GetDataGold());
		Assert.Equal("LV:1", 测试.文字("Group_2_LvVl_Text"));

		//金币正好等于费用也能升级
		GameData.AddDataGold(1);
		测试.点击("TrSun_Btn");
		测试.点击("Group_2_UpLv_Button");
		//升级送的四项属性不花点数：1 + 8
		Assert.Equal(new[] { "LV:2", " 28)", "9", "0" },
			new[] { "Group_2_LvVl_Text", "Group_2_UpLvNeedCion_Text", "Group_3_NotUsePoint_Text", "Group_1_GoldCoin" }.Select(测试.文字));
		// The new level is saved to fwq_DataTrLever at once, with no wait for the autosave; index
		// 0 is the sun tower.
		Assert.Equal(2, ES3.Load<int[]>("fwq_DataTrLever")[0]);
	}

	[Fact]
	public void 加点_每个按钮提升它的属性_面板和选中的塔都变_用掉一点_没点数时不动()
	{
		测试.开始游戏();
		// The cheat pays for the upgrade, leaving the magic tower at level 2 with 1 + 8 = 9
		// points.
		测试.点击("金币外挂");
		测试.点击("TrMof_Btn");
		测试.点击("Group_2_UpLv_Button");
		ScrTowerCC ls_魔法塔 = ScrTrManageCC.Instance.魔法塔;
		(string c按钮, string c文字, Func<float> c面板值, Func<float> c塔的值)[] ls_加点 =
		{
			("HpAddPoint_Button", "HpPoint_Text", () => GameData.GetTrHpMax(1), () => ls_魔法塔.attr.HpMax),
			("AtkAddPoint_Button", "AtkPoint_Text", () => GameData.GetTrAtt(1), () => ls_魔法塔.attr.Atk),
			("AtkSpAddPoint_Button", "AtkSpPoint_Text", () => GameData.GetTrAttSP(1) * 100, () => ls_魔法塔.attr.AtkSP * 100),
			("AtkRgAddPoint_Button", "AtkRgPoint_Text", () => GameData.GetTrAttRG(1) * 100, () => ls_魔法塔.attr.AtkRG * 100),
		};
		int ls_点数 = 9;
		foreach (var ls_项 in ls_加点)
		{
			int ls_之前 = int.Parse(测试.文字(ls_项.c文字));
			测试.点击(ls_项.c按钮);
			ls_点数--;
			Assert.True(int.Parse(测试.文字(ls_项.c文字)) > ls_之前);
			// The panel prints the value truncated to an int.
			Assert.Equal((int)ls_项.c面板值() + string.Empty, 测试.文字(ls_项.c文字));
			// The tower's attr must equal GameData to three decimals right after the click, so
			// points apply to the selected tower immediately.
			Assert.Equal(ls_项.c面板值(), ls_项.c塔的值(), 3);
			Assert.Equal(ls_点数 + string.Empty, 测试.文字("Group_3_NotUsePoint_Text"));
		}
		// The range marker's scale is the raw range, not the times-100 figure shown on the panel.
		Assert.Equal(GameData.GetTrAttRG(1), ls_魔法塔.transform.Find("魔法塔_RG").localScale.x);

		// Four points were spent above, so five attack clicks use up the remaining 9 - 4 = 5.
		for (int i = 0; i < 5; i++)
		{
			测试.点击("AtkAddPoint_Button");
		}
		Assert.Equal("0", 测试.文字("Group_3_NotUsePoint_Text"));
		string ls_血 = 测试.文字("HpPoint_Text");
		// With 0 points left, a click changes neither the HP text nor the stored surplus.
		测试.点击("HpAddPoint_Button");
		Assert.Equal(ls_血, 测试.文字("HpPoint_Text"));
		Assert.Equal(0, GameData.GetDataTrSpotSurplus(1));
	}

	[Fact]
	public void 左面板_伤害和杀敌用kmb_近远数量_波数_塔等级到波数平方除3加3时Boss按钮闪()
	{
		测试.开始游戏();
		Assert.Equal("当前波数【01】", 测试.文字("Text_BoCur"));
		// 1500 damage on tower 1 and 2500000 kills on tower 3 should print as 1.5k and 2.5m.
		GameData.AddDataTrAttValue(1, 1500f);
		GameData.AddDataTrDeathEnemy(3, 2500000, 0);
		塔Tests.刷怪(1, 2);
		// Freshly spawned enemies start in the far list, so the counter reads 近 0 and 远 2.
		Assert.Equal("近:【0】 远:【2】", 测试.文字("Text_Enemy剩余数量"));
		测试.跑(0.3);
		Assert.Equal("1.5k", 测试.文字("TrMof_AtkVl_Text"));
		Assert.Equal("2.5m", 测试.文字("TrPao_DeathVl_Text"));

		Image ls_按钮图 = GameObject.Find("GoBoos_Btn").GetComponent<Image>();
		// A red channel of 1 means the button is not blinking.
		Assert.Equal(1f, ls_按钮图.color.r);
		//第1波：1*1/3+3 = 3级
		测试.点击("金币外挂");
		测试.点击("TrArr_Btn");
		// The first upgrade only reaches level 2, below the threshold of 3, so the colour stays at
		// 1.
		测试.点击("Group_2_UpLv_Button");
		测试.跑(0.3);
		Assert.Equal(1f, ls_按钮图.color.r);
		测试.点击("Group_2_UpLv_Button");
		// Red is sampled over 0.5 real seconds; seeing both 0 and 255 shows the channel
		// alternating between them.
		HashSet<float> ls_颜色 = new HashSet<float>();
		Stopwatch ls_时钟 = Stopwatch.StartNew();
		while (ls_时钟.Elapsed.TotalSeconds < 0.5)
		{
			测试.帧(1);
			ls_颜色.Add(ls_按钮图.color.r);
		}
		Assert.Contains(0f, ls_颜色);
		Assert.Contains(255f, ls_颜色);
	}

	[Fact]
	public void Boss波_按钮打开对话框_No或背景关闭_Yes加波数_关面板_清场_刷Boss波()
	{
		测试.开始游戏();
		ScrUITanChuangPanle ls_弹窗 = ScrUITanChuangPanle.Instance;
		测试.点击("GoBoos_Btn");
		Assert.NotNull(GameObject.Find("YesNoPanle"));
		// The dialog's animator is set to YesNo 1 when it opens. Both NoBtn and a click on the
		// YNPanle background must close it.
		Assert.Equal(1, ls_弹窗.YesNoAnaimator.GetInteger("YesNo"));
		测试.点击("NoBtn");
		测试.跑(0.3);
		Assert.Null(GameObject.Find("YesNoPanle"));
		测试.点击("GoBoos_Btn");
		测试.点击("YNPanle");
		测试.跑(0.3);
		Assert.Null(GameObject.Find("YesNoPanle"));

		// Twenty enemies are placed first so the test can show that the Boss wave clears them.
		ScrEnemy_1CC[] ls_场上 = 塔Tests.刷怪(1, 20);
		// Opening both side panels first lets the test see Yes close them.
		UIManageCC.Instance.打开UI动画_流程();
		测试.点击("GoBoos_Btn");
		测试.点击("YesBtn");
		// Yes raises the wave to 2, sets the animator to 2, closes both panels and plays 出兵 in the
		// same click.
		Assert.Equal(2, GameData.GetDataBo数());
		Assert.Equal(2, ls_弹窗.YesNoAnaimator.GetInteger("YesNo"));
		Assert.False(UIManageCC.Instance.Ant_Right.GetBool("UI_Right"));
		Assert.False(UIManageCC.Instance.Ant_Left.GetBool("UI_Left"));
		Assert.Contains("AudioSource plays 出兵", 测试.输出.ToString());
		// Once the preparation flag is raised, every earlier enemy has Hpcur 0 and no enemy
		// remains.
		测试.直到(() => ls_弹窗.GoBoos时期_准备阀, 2);
		Assert.All(ls_场上, t => Assert.Equal(0f, t.Hpcur));
		Assert.Equal(0, 敌人数量);

		//第2波的Boss波：2*10+15+2*20 = 75个民兵，血量 2*2*2*5+1
		测试.直到(() => ls_弹窗.GoBoos时期阀, 3);
		// 75 follows the formula in the comment above, and the HP of 41 is 2*2*2*5+1.
		Assert.Equal(75, 敌人数量);
		Assert.All(ScrEnemyManageCC.Instance.AllEnemys_远处, t => Assert.Equal((0, 41f), (t.敌人类型ID, t.HpMax)));
		Assert.Equal("当前波数【02】", 测试.文字("Text_BoCur"));
	}

	[Fact]
	public void 胜利_Boss波清空后慢动作_再显示金币奖励_按钮加金币并重载()
	{
		测试.开始游戏();
		测试.点击("GoBoos_Btn");
		测试.点击("YesBtn");
		测试.直到(() => ScrUITanChuangPanle.Instance.GoBoos时期阀, 5);
		测试.点击("全场杀外挂");
		Stopwatch ls_时钟 = Stopwatch.StartNew();
		// Two frames after the full kill, timeScale has dropped to 0.2 for slow motion.
		测试.帧(2);
		Assert.Equal(0.2f, Time.timeScale);
		测试.直到(() => UIManageCC.Instance.ui_胜利.activeSelf, 10);
		// The victory panel shows 6 to 9 real seconds after the kill, by which time timeScale is
		// back to 1.
		Assert.InRange(ls_时钟.Elapsed.TotalSeconds, 6, 9);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("金币 + 300", 测试.文字("ui_胜利Text"));

		int ls_金币 = GameData.GetDataGold();
		GameController ls_旧 = GameController.Instance;
		// The button adds the 300 shown, hides the panel and triggers a reload.
		测试.点击("ui_胜利Btn");
		Assert.Equal(ls_金币 + 300, GameData.GetDataGold());
		Assert.False(UIManageCC.Instance.ui_胜利.activeSelf);
		测试.直到(() => GameController.Instance != ls_旧, 5);
	}

	[Fact]
	public void 鼠标_中键拖动平移相机_滚轮放大视野_点屏幕中间开关两侧面板_拖动关闭()
	{
		测试.开始游戏();
		UIManageCC ls_界面 = UIManageCC.Instance;
		// The panels count as open only when the right flag, the left flag and Camera_拉 are all
		// true.
		Func<bool> ls_开着 = () => ls_界面.Ant_Right.GetBool("UI_Right") && ls_界面.Ant_Left.GetBool("UI_Left") && ls_界面.Ant_Camera.GetBool("Camera_拉");
		Camera ls_相机 = Camera.main;
		Vector3 ls_位置 = ls_相机.transform.position;
		float ls_大小 = ls_相机.orthographicSize;
		//中键按住往右拖过屏幕中间：相机往左，两侧面板关上，松开不算点
		测试.命令("move 960 540", "mouse 2 down", "move 1060 540", "mouse 2 up");
		Assert.False(ls_界面.Ant_Right.GetBool("UI_Right"));
		// A press and release with no movement at the centre toggles the panels back open.
		测试.命令("mouse 0 down", "mouse 0 up");
		Assert.True(ls_开着());
		// x 100 lies outside the middle region, so a click there leaves the panels as they are.
		测试.命令("move 100 540", "mouse 0 down", "mouse 0 up");
		Assert.True(ls_开着());
		//GUI的y往下长：屏幕上的y 345是GUI的735，还在中间
		测试.命令("move 960 345", "mouse 0 down", "mouse 0 up");
		Assert.False(ls_界面.Ant_Left.GetBool("UI_Left"));
		//拖动不是点：关着的面板不开
		测试.命令("mouse 0 down", "move 1000 345", "mouse 0 up");
		Assert.False(ls_界面.Ant_Left.GetBool("UI_Left"));
		Assert.True(ls_相机.transform.position.x < ls_位置.x - 1f);

		//滚轮往后拉一帧：正交大小变大一点
		测试.命令("wheel -0.1");
		// After 100 frames the zoom has settled; the size must have grown by 0.05 to 1.
		测试.帧(100);
		Assert.InRange(ls_相机.orthographicSize, ls_大小 + 0.05f, ls_大小 + 1f);
		测试.命令("show Main Camera", "show Ant_Right");
		// show prints orthographicSize with the invariant culture, so the expected text is built
		// the same way.
		Assert.Contains("Main Camera: orthographicSize " + ls_相机.orthographicSize.ToString(CultureInfo.InvariantCulture), 测试.输出.ToString());
		Assert.Contains("Ant_Right: UI_Right False", 测试.输出.ToString());
	}

	[Fact]
	public void 测试按钮_金币加一亿_波数加一_全场杀()
	{
		测试.开始游戏();
		测试.点击("金币外挂");
		Assert.Equal(100000010, GameData.GetDataGold());
		测试.点击("Bo数外挂");
		Assert.Equal(2, ES3.Load<int>("fwq_DataBo数"));
		ScrEnemy_1CC[] ls_敌人 = 塔Tests.刷怪(1, 20);
		测试.点击("全场杀外挂");
		Assert.Equal(0, 敌人数量);
		Assert.All(ls_敌人, t => Assert.True(t.GetComponent<Animator>().GetBool("dead")));
		// 全场杀 removes every enemy and sets dead, but no tower is credited with a kill, so the sum
		// stays 0.
		Assert.Equal(0, GameData.GetDataTrDeathEnemy().Sum());
	}
}
