/*
 * Shared harness for the game tests. The static constructor registers zc_sence_3 and an empty
 * scene. 重置 points both save paths at a fresh temporary folder, clears all Input state, captures
 * Console output and loads the empty scene. 开始游戏 and 载入场景 call or follow 重置, so the fresh folder
 * and the output writer are in place. The frame helpers drive PlayerLoop.Frame by a count, by real
 * seconds, or until a condition holds within a timeout. Test parallelization is disabled because
 * all of this is process-wide static state.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 测试用：每个测试一个新的存档目录和一个空场景，再一帧一帧按真实时间跑。
/// </summary>
static class 测试
{
	static 测试()
	{
		// Runs once, before any member of 测试 is first used.
		Scene_zc_sence_3.Register();
		SceneManager.Register("空", () => { });
	}

	//Console.Out 的内容（Debug.Log 和 AudioSource 打印的）
	public static StringWriter 输出 { get; private set; }

	public static void 重置()
	{
		// "N" formats the Guid as 32 hex digits without dashes, giving a new folder for each test
		// so no save file carries over.
		string ls_目录 = Path.Combine(Path.GetTempPath(), "zc_sence_3_tests", Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = ls_目录;
		// dataPath is redirected as well, because the EasySaveDemo1 test writes its file there.
		Application.dataPath = ls_目录;
		Application.targetFrameRate = -1;
		// Restores the normal speed after a test that ended in slow motion.
		Time.timeScale = 1f;
		for (int i = 0; i < 3; i++)
		{
			Input.SetMouseButton(i, false);
		}
		foreach (string ls_轴 in new[] { "Mouse X", "Mouse Y", "Mouse ScrollWheel" })
		{
			Input.SetAxis(ls_轴, 0f);
		}
		Input.SetKey(KeyCode.LeftAlt, false);
		Input.mousePosition = Vector3.zero;
		Input.touches = new Touch[0];
		Event.current = new Event();
		输出 = new StringWriter();
		// Debug.Log and AudioSource output is captured here and read back through 输出.
		Console.SetOut(输出);
		SceneManager.LoadScene("空");
		// One frame so the empty scene has finished loading.
		PlayerLoop.Frame();
	}

	//以后的启动：新手引导已经看过
	public static void 开始游戏()
	{
		重置();
		ES3.Save("fwq_新手引导阀", 0);
		载入场景();
	}

	public static void 载入场景()
	{
		SceneManager.LoadScene(Scene_zc_sence_3.Name);
		// Two frames so the scene's objects have started before a test reads them.
		帧(2);
	}

	public static void 帧(int n)
	{
		for (int i = 0; i < n; i++)
		{
			PlayerLoop.Frame();
		}
	}

	public static void 跑(double 秒)
	{
		Stopwatch ls_时钟 = Stopwatch.StartNew();
		// Stops by real time, so the number of frames depends on how fast each frame runs.
		while (ls_时钟.Elapsed.TotalSeconds < 秒)
		{
			PlayerLoop.Frame();
		}
	}

	public static void 直到(Func<bool> 条件, double 最多秒 = 10)
	{
		Stopwatch ls_时钟 = Stopwatch.StartNew();
		while (!条件())
		{
			// The condition is checked before each frame; if it already holds, no frame runs at
			// all.
			Assert.True(ls_时钟.Elapsed.TotalSeconds < 最多秒, "超时");
			PlayerLoop.Frame();
		}
	}

	/// <summary>
	/// Sends the same click command a player would send.
	/// </summary>
	public static void 点击(string 名字) => Program.Command("click " + 名字);

	//玩家的输入，一行一帧，和启动时的标准输入一样
	public static void 命令(params string[] 行)
	{
		foreach (string ls_行 in 行)
		{
			// Each line is handled in a frame of its own.
			Program.Frame(ls_行);
		}
	}

	/// <summary>
	/// Throws if no active object has that name or it has no Text.
	/// </summary>
	public static string 文字(string 名字) => GameObject.Find(名字).GetComponent<Text>().text;
}
