using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 启动：做Unity播放器的事。建出场景 zc_sence_3，按真实时间一帧一帧跑 SECONDS 秒。
/// 标准输入是玩家的鼠标：「click 名字」点那个物体上的按钮，「show」打印每个显示中的Text。
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		double ls_秒 = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 60;
		Scene_zc_sence_3.Register();
		SceneManager.LoadScene(Scene_zc_sence_3.Name);
		ConcurrentQueue<string> ls_命令 = new ConcurrentQueue<string>();
		new Thread(() =>
		{
			string ls_行;
			while ((ls_行 = Console.ReadLine()) != null)
			{
				ls_命令.Enqueue(ls_行);
			}
		}) { IsBackground = true }.Start();
		Stopwatch ls_时钟 = Stopwatch.StartNew();
		while (ls_时钟.Elapsed.TotalSeconds < ls_秒)
		{
			while (ls_命令.TryDequeue(out string ls_行))
			{
				Command(ls_行);
			}
			PlayerLoop.Frame();
		}
	}

	public static void Command(string c命令)
	{
		string[] ls_词 = c命令.Trim().Split(' ', 2);
		if (ls_词[0] == "click" && ls_词.Length == 2)
		{
			Button ls_按钮 = GameObject.Find(ls_词[1])?.GetComponent<Button>();
			if (ls_按钮 == null)
			{
				Console.WriteLine("没有这个按钮: " + ls_词[1]);
				return;
			}
			ls_按钮.Click();
		}
		else if (ls_词[0] == "show")
		{
			foreach (Text ls_文字 in UnityEngine.Object.FindObjectsOfType<Text>())
			{
				Console.WriteLine(ls_文字.name + ": " + ls_文字.text);
			}
		}
	}
}
