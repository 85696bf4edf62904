/*
 * Round-trip checks of the save code. They cover GameData's ES3 keys across a simulated restart,
 * EasySaveDemo1's OnGUI buttons driven through Event.current, ES2 user types for LineRenderer,
 * RectTransform and Text, and ScrMysaveData's printed array. Each test starts with 测试.重置, so every
 * file is written to a fresh temporary directory.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Easy Save 的调用方：GameData（ES3）、EasySaveDemo1 和三个 ES2UserType、ScrMysaveData。
/// </summary>
public class 存档Tests
{
	[Fact]
	public void GameData_空存档写初始值_改动和自动保存下次启动读回_初始化所有数据重置()
	{
		测试.重置();
		// On an empty save the loader writes the starting values to ES3.
		GameData.读取_检查_所有数据储存服务器();
		Assert.Equal(10, ES3.Load<int>("fwq_DataGold"));
		Assert.Equal(1, ES3.Load<int>("fwq_DataBo数"));
		Assert.Equal(1, ES3.Load<int>("fwq_新手引导阀"));
		Assert.Equal(10, GameData.GetDataGold());

		// Marks the guide as seen so the scene starts normally.
		ES3.Save("fwq_新手引导阀", 0);
		测试.载入场景();
		测试.点击("金币外挂");
		测试.点击("Bo数外挂");
		测试.点击("TrArr_Btn");
		测试.点击("Group_2_UpLv_Button");
		int ls_金币 = GameData.GetDataGold();
		// 10 starting gold, plus 100000000 from the cheat, minus the 11 upgrade cost.
		Assert.Equal(10 + 100000000 - 11, ls_金币);
		//金币只在自动保存（每3秒）时写入
		测试.直到(() => ES3.Load<int>("fwq_DataGold") == ls_金币, 4);
		// This gold is never saved, so the reload below must return the saved value and not the
		// one held in memory.
		GameData.AddDataGold(12345);

		GameData.读取_检查_所有数据储存服务器();
		Assert.Equal(ls_金币, GameData.GetDataGold());
		Assert.Equal(2, GameData.GetDataBo数());
		Assert.Equal(2, GameData.GetDataTrLever(2));
		// The level-2 upgrade grants 1 + 8 points, and they survive the reload.
		Assert.Equal(1 + 8, GameData.GetDataTrSpotSurplus(2));

		// Resetting writes the defaults back, including the guide flag as 1.
		GameData.初始化所有数据();
		GameData.读取_检查_所有数据储存服务器();
		Assert.Equal(10, GameData.GetDataGold());
		Assert.Equal(1, GameData.GetDataBo数());
		Assert.Equal(1, GameData.GetDataTrLever(2));
		Assert.Equal(1, GameData.GetDataTrSpotSurplus(2));
		Assert.Equal(1, ES3.Load<int>("fwq_新手引导阀"));
	}

	[Fact]
	public void EasySaveDemo1_保存按钮写四个tag_读取按钮从文件读回()
	{
		测试.重置();
		EasySaveDemo1 ls_脚本 = new GameObject("EasySaveDemo1").AddComponent<EasySaveDemo1>();
		string ls_文件 = Application.dataPath + "/关卡.text";
		// OnGUI reads Event.current; a MouseUp at (100, 60) lands on the save button during the
		// next frame.
		Event.current = new Event { type = EventType.MouseUp, mousePosition = new Vector2(100f, 60f) };
		测试.帧(1);
		// The "?tag=" suffix selects one value inside the file.
		Assert.Equal("盘子", ES2.Load<string>(ls_文件 + "?tag=name"));
		Assert.Equal(18, ES2.Load<int>(ls_文件 + "?tag=age"));

		// Clearing student shows that the load button builds a new one from the file.
		ls_脚本.student = null;
		Event.current = new Event { type = EventType.MouseUp, mousePosition = new Vector2(400f, 60f) };
		测试.帧(1);
		Assert.Equal("盘子", ls_脚本.student.name);
		Assert.Equal(18, ls_脚本.student.age);
		Assert.Equal(1.9f, ls_脚本.student.height);
		Assert.False(ls_脚本.student.marriage);
	}

	[Fact]
	public void ES2UserType_LineRenderer_RectTransform_Text_存到tag再读回相同()
	{
		测试.重置();
		// All three components go into this one file under different tags.
		string ls_文件 = Application.persistentDataPath + "/user_types.es2";
		LineRenderer ls_线 = new GameObject("线").AddComponent<LineRenderer>();
		ls_线.startWidth = 0.5f;
		ls_线.endWidth = 0.2f;
		ls_线.startColor = new Color(1f, 0f, 0f);
		ls_线.endColor = new Color(0f, 0f, 1f, 0.5f);
		ls_线.positionCount = 3;
		ls_线.SetPositions(new[] { new Vector3(0f, 1f, 2f), new Vector3(3f, 4f, 5f), new Vector3(6f, 7f, 8f) });
		ls_线.loop = true;
		ls_线.sortingLayerName = "前景";
		ls_线.sortingOrder = 7;
		ls_线.material = new Material { name = "线材质" };
		RectTransform ls_矩形 = new GameObject("矩形").AddComponent<RectTransform>();
		ls_矩形.hideFlags = HideFlags.HideInHierarchy;
		Text ls_文字 = new GameObject("文字").AddComponent<Text>();
		ls_文字.alignment = TextAnchor.MiddleCenter;
		ls_文字.horizontalOverflow = HorizontalWrapMode.Overflow;
		ls_文字.verticalOverflow = VerticalWrapMode.Overflow;
		ls_文字.fontStyle = FontStyle.Bold;

		ES2.Save(ls_线, ls_文件 + "?tag=线");
		ES2.Save(ls_矩形, ls_文件 + "?tag=矩形");
		ES2.Save(ls_文字, ls_文件 + "?tag=文字");

		LineRenderer ls_线2 = ES2.Load<LineRenderer>(ls_文件 + "?tag=线");
		// Loading creates a new object rather than returning the saved one.
		Assert.NotSame(ls_线, ls_线2);
		Assert.Equal((0.5f, 0.2f, true, "前景", 7), (ls_线2.startWidth, ls_线2.endWidth, ls_线2.loop, ls_线2.sortingLayerName, ls_线2.sortingOrder));
		Assert.Equal(ls_线.startColor, ls_线2.startColor);
		Assert.Equal(ls_线.endColor, ls_线2.endColor);
		Vector3[] ls_点 = new Vector3[3];
		// GetPositions returns how many points it copied.
		Assert.Equal(3, ls_线2.GetPositions(ls_点));
		Assert.Equal(new Vector3(3f, 4f, 5f), ls_点[1]);
		Assert.Equal("线材质", ls_线2.material.name);
		// The material comes back as an instance material carrying its name, with sharedMaterial
		// left null.
		Assert.Null(ls_线2.sharedMaterial);
		// hideFlags is the only RectTransform property the round trip checks.
		Assert.Equal(HideFlags.HideInHierarchy, ES2.Load<RectTransform>(ls_文件 + "?tag=矩形").hideFlags);
		Text ls_文字2 = ES2.Load<Text>(ls_文件 + "?tag=文字");
		Assert.Equal((TextAnchor.MiddleCenter, HorizontalWrapMode.Overflow, VerticalWrapMode.Overflow, FontStyle.Bold),
			(ls_文字2.alignment, ls_文字2.horizontalOverflow, ls_文字2.verticalOverflow, ls_文字2.fontStyle));
	}

	[Fact]
	public void ScrMysaveData_打印它存的数组()
	{
		测试.重置();
		new GameObject("ScrMysaveData").AddComponent<ScrMysaveData>();
		测试.帧(1);
		// The array's values appear in the console output after the first frame.
		Assert.Contains("ls_jie[1] = 222", 测试.输出.ToString());
		Assert.Contains("ls_jie[3] = 114", 测试.输出.ToString());
	}
}
