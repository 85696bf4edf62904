/*
 * Builds the zc_sence_3 scene entirely in code. It creates the camera, the four towers under
 * ScrTrManageCC, GameController, the enemy spawner with six enemy prefabs, the pool, the audio
 * clips and the Canvas UI. Prefab objects are marked with MakePrefab, and those loaded by path are
 * registered with Resources. Fill gives every still-null public UI field of a script its own child
 * object. Fields set by hand therefore have to be assigned before Fill, and the reparenting of
 * Fill's children comes after it.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 场景 zc_sence_3：Unity的场景文件在这里是代码。建出物体、挂上src/里的脚本、像场景那样填好公共字段；
/// 预制体是资源，不会运行。
/// </summary>
public static class Scene_zc_sence_3
{
	public const string Name = "zc_sence_3";

	public static void Register()
	{
		// Build is not run here. SceneManager is handed it to call under Name.
		SceneManager.Register(Name, Build);
	}

	public static void Build()
	{
		//相机
		GameObject 相机 = new GameObject("Main Camera");
		相机.AddComponent<Camera>();
		// Twenty units up and twenty back, looking at the origin: a 45° downward view of the
		// board.
		相机.transform.position = new Vector3(0f, 20f, -20f);
		相机.transform.LookAt(Vector3.zero);
		// The pivot is a separate root object at the origin, not a child of the camera.
		相机.AddComponent<CameraCtr>().旋转轴心点 = new GameObject("旋转轴心点");

		//四个塔：太阳0在-x+z，魔法1在+x-z，弓箭2在+x+z，大炮3在-x-z（与ScrEnemy_1CC.Start的象限一致）
		ScrTrManageCC 塔管理 = Script<ScrTrManageCC>(null, "ScrTrManageCC");
		// Each range child's name, such as 半藏塔_RG for the archer tower, must match the names that
		// ScrUIRightPanle's fields are looked up by below.
		塔管理.太阳塔 = Tower("太阳塔", -3f, 3f, "太阳塔_RG");
		塔管理.魔法塔 = Tower("魔法塔", 3f, -3f, "魔法塔_RG");
		塔管理.弓箭塔 = Tower("弓箭塔", 3f, 3f, "半藏塔_RG");
		塔管理.大炮塔 = Tower("大炮塔", -3f, -3f, "排炮塔_RG");
		// The array order 0 to 3 follows the tower comment above: sun, magic, archer, cannon.
		塔管理.GameoHeros = new GameObject[] { 塔管理.太阳塔.gameObject, 塔管理.魔法塔.gameObject, 塔管理.弓箭塔.gameObject, 塔管理.大炮塔.gameObject };
		塔管理.当前操作塔 = 塔管理.太阳塔;

		GameController 控制 = Script<GameController>(null, "GameController");
		控制.GameAction动画 = new GameObject("GameAction动画").transform;
		控制.GameAction动画.gameObject.SetActive(false);
		控制.加载过度场景界面 = Prefab("加载过度场景界面", "scale", "Text");
		// Prefab builds NAME/scale/Text, so Find("scale") reaches the middle child that gets the
		// Animator.
		控制.加载过度场景界面.Find("scale").gameObject.AddComponent<Animator>();
		控制.加载播报层数UI = Prefab("加载播报层数UI", "Ant", "Text");

		ScrEnemyCreateCC 刷怪 = Script<ScrEnemyCreateCC>(null, "ScrEnemyCreateCC");
		// The type IDs 0 to 5 also name the sounds 敌人死亡_0 to 敌人死亡_5 that PlayAudioDieEffect plays.
		刷怪.EnemyObj_0 = Enemy(0);
		刷怪.EnemyObj_1 = Enemy(1);
		刷怪.EnemyObj_2 = Enemy(2);
		刷怪.EnemyObj_3 = Enemy(3);
		刷怪.EnemyObj_4 = Enemy(4);
		刷怪.EnemyObj_5 = Enemy(5);
		Script<ScrEnemyManageCC>(null, "ScrEnemyManageCC");
		Script<ScrPoolManger>(null, "ScrPoolManger");
		GameObject 飘字 = new GameObject("FloatingText");
		Child(飘字, "Text_").AddComponent<Text>();
		飘字.AddComponent<FloatingText>();
		飘字.MakePrefab();
		Resources.Register("Prefabs/FloatingText", 飘字);
		GameObject 箭 = new GameObject("eff_jian_res");
		// The arrow's inner Animator starts disabled.
		Child(箭, "eff_jian").AddComponent<Animator>().enabled = false;
		箭.AddComponent<ScrEffjianCC>();
		箭.MakePrefab();
		Resources.Register("Prefabs/eff_jian_res", 箭);

		//音频没有文件，是同名的空白AudioClip
		Script<AudioManager>(null, "AudioManager").AudioClips = ("新手引导旁白 GameBJ正义之路 出兵 死亡 民兵Hit_0 民兵Hit_1 民兵Hit_2 民兵Hit_3 长枪兵Hit_0 长枪兵Hit_1 "
			+ "勇者剑士Hit_0 勇者剑士Hit_1 弓箭手Atk_0 侦察骑兵Hit_0 侦察骑兵Hit_1 侦察骑兵Hit_2 侦察骑兵Hit_3 排炮车Atk_0 "
			+ "敌人死亡_0 敌人死亡_1 敌人死亡_2 敌人死亡_3 敌人死亡_4 敌人死亡_5").Split(' ').Select(t => AudioClip.Create(t, 1, 1, 44100, false)).ToArray();

		//界面
		GameObject 画布 = new GameObject("Canvas");
		// Each Script call with the Canvas as parent adds a child named after the script, and the
		// component goes on that child.
		UIManageCC 界面 = Script<UIManageCC>(画布, "UIManageCC");
		ScrUILeftPanle 左 = Script<ScrUILeftPanle>(画布, "ScrUILeftPanle");
		ScrUIRightPanle 右 = Script<ScrUIRightPanle>(画布, "ScrUIRightPanle");
		ScrUITanChuangPanle 弹窗 = Script<ScrUITanChuangPanle>(画布, "ScrUITanChuangPanle");
		界面.CanvasGameo = 画布;
		// Find searches only direct children, which is where Tower put each range object.
		右.太阳塔_RG = 塔管理.太阳塔.transform.Find("太阳塔_RG");
		右.魔法塔_RG = 塔管理.魔法塔.transform.Find("魔法塔_RG");
		右.半藏塔_RG = 塔管理.弓箭塔.transform.Find("半藏塔_RG");
		右.排炮塔_RG = 塔管理.大炮塔.transform.Find("排炮塔_RG");
		// YesNoPanle and YesNoAnaimator are set before Fill, so Fill leaves them as they are.
		弹窗.YesNoPanle = Child(弹窗.gameObject, "YesNoPanle");
		弹窗.YesNoAnaimator = 弹窗.YesNoPanle.AddComponent<Animator>();
		Fill(界面);
		Fill(左);
		Fill(右);
		Fill(弹窗);
		// The FPS script gets no other setup than what Fill creates for it.
		Fill(Script<FPS>(画布, "FPS"));
		// Fill put these objects directly under their script's object. Passing false keeps their
		// local position when they move into their panels.
		界面.游戏重开按钮.transform.SetParent(界面.ui_GameOver.transform, false);
		界面.ui_胜利Btn.transform.SetParent(界面.ui_胜利.transform, false);
		界面.ui_胜利Text.transform.SetParent(界面.ui_胜利.transform, false);
		弹窗.YNPanle.transform.SetParent(弹窗.YesNoPanle.transform, false);
		弹窗.YesBtn.transform.SetParent(弹窗.YesNoPanle.transform, false);
		弹窗.NoBtn.transform.SetParent(弹窗.YesNoPanle.transform, false);
		// Hidden after reparenting, so the children hide with their panel. Click then ignores
		// those buttons until the panel is shown.
		界面.ui_GameOver.SetActive(false);
		界面.ui_胜利.SetActive(false);
		弹窗.YesNoPanle.SetActive(false);
		//场景里的点击事件：左面板的塔按钮选中那个塔
		左.TrSun_Btn.onClick.AddListener(() => 右.OnTrClick(塔管理.太阳塔.transform));
		左.TrMof_Btn.onClick.AddListener(() => 右.OnTrClick(塔管理.魔法塔.transform));
		左.TrArr_Btn.onClick.AddListener(() => 右.OnTrClick(塔管理.弓箭塔.transform));
		左.TrPao_Btn.onClick.AddListener(() => 右.OnTrClick(塔管理.大炮塔.transform));
	}

	static T Script<T>(GameObject c父, string cName) where T : MonoBehaviour
	{
		// With no parent the object becomes a root object named after the script.
		GameObject ls_物体 = c父 == null ? new GameObject(cName) : Child(c父, cName);
		return ls_物体.AddComponent<T>();
	}

	static GameObject Child(GameObject c父, string cName)
	{
		GameObject ls_物体 = new GameObject(cName);
		ls_物体.transform.SetParent(c父.transform, false);
		return ls_物体;
	}

	static ScrTowerCC Tower(string cName, float x, float z, string c范围名)
	{
		GameObject ls_塔 = new GameObject(cName);
		ls_塔.transform.position = new Vector3(x, 0f, z);
		// The range child carries no component. It is found by name later.
		Child(ls_塔, c范围名);
		return ls_塔.AddComponent<ScrTowerCC>();
	}

	//敌人预制体：Animator，子物体HpGroup/Hp，隐藏的Bip001、WK_Mesh、WK_Mesh1
	static GameObject Enemy(int c敌人类型ID)
	{
		GameObject ls_敌人 = new GameObject("EnemyObj_" + c敌人类型ID);
		ls_敌人.AddComponent<Animator>();
		GameObject ls_血条 = Child(ls_敌人, "HpGroup");
		Child(ls_血条, "Hp");
		// The health bar starts hidden, along with the three children below.
		ls_血条.SetActive(false);
		Child(ls_敌人, "Bip001").SetActive(false);
		Child(ls_敌人, "WK_Mesh").SetActive(false);
		Child(ls_敌人, "WK_Mesh1").SetActive(false);
		ls_敌人.AddComponent<ScrEnemy_1CC>().敌人类型ID = c敌人类型ID;
		ls_敌人.MakePrefab();
		return ls_敌人;
	}

	//过场和播报层数的预制体：NAME/c子/Text，过几秒自己销毁
	static Transform Prefab(string cName, string c子, string cText)
	{
		GameObject ls_界面 = new GameObject(cName);
		Child(Child(ls_界面, c子), cText).AddComponent<Text>();
		// Each copy of these prefabs is set to remove itself after 3 seconds.
		ls_界面.AddComponent<ScrDestroyMyself>().DestroyTime = 3f;
		ls_界面.MakePrefab();
		return ls_界面.transform;
	}

	//还空着的Text、Button、Image、Animator、GameObject、Transform字段，各建一个以字段命名的子物体；按钮带Image
	static void Fill(MonoBehaviour c脚本)
	{
		Type[] ls_类型 = { typeof(GameObject), typeof(Transform), typeof(Text), typeof(Button), typeof(Image), typeof(Animator) };
		// Only public instance fields whose type is exactly one of these six, not a subclass, and
		// whose value is still null are filled.
		foreach (FieldInfo 字段 in c脚本.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => ls_类型.Contains(f.FieldType) && f.GetValue(c脚本) == null))
		{
			GameObject ls_物体 = Child(c脚本.gameObject, 字段.Name);
			if (字段.FieldType == typeof(Button))
			{
				// A Button field's child gets an Image before its Button.
				ls_物体.AddComponent<Image>();
			}
			// A GameObject field takes the child itself, and a Transform field takes its
			// transform. Any other field gets AddComponent of the field's type, made generic
			// through reflection because that type is known only at run time.
			字段.SetValue(c脚本, 字段.FieldType == typeof(GameObject) ? ls_物体 : 字段.FieldType == typeof(Transform) ? ls_物体.transform
				: typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(字段.FieldType).Invoke(ls_物体, null));
		}
	}
}
