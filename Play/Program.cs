/*
 * Runs the scene with no window or devices, one frame after another, for a set number of
 * wall-clock seconds. A background thread reads standard input into a concurrent queue. The main
 * loop takes at most one queued line per frame, turns it into stub input state or a GUI event, and
 * then runs PlayerLoop.Frame.
 */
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
/// 标准输入是玩家的鼠标和键盘，一行一个命令，每行一帧：「click 名字」点那个物体上的按钮，
/// 「mouse 键 down/up」「move X Y」「wheel D」「key 名字 down/up」按、移、滚、按键，
/// 「show」打印每个显示中的Text，「show 名字」打印那个物体的位置、相机大小和动画参数。
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Defaults to 60 seconds. The invariant culture makes "1.5" parse the same under any
		// locale, and text that is not a number throws before the scene is built.
		double ls_秒 = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 60;
		Scene_zc_sence_3.Register();
		// LoadScene is given the name that Register has just paired with Build.
		SceneManager.LoadScene(Scene_zc_sence_3.Name);
		ConcurrentQueue<string> ls_命令 = new ConcurrentQueue<string>();
		// ReadLine blocks, so it runs on its own thread. IsBackground lets the process exit when
		// the time loop ends even while that thread still waits for input.
		new Thread(() =>
		{
			string ls_行;
			// At end of input ReadLine gives null and the thread stops. Frames keep running
			// without commands until the time is up.
			while ((ls_行 = Console.ReadLine()) != null)
			{
				ls_命令.Enqueue(ls_行);
			}
		}) { IsBackground = true }.Start();
		Stopwatch ls_时钟 = Stopwatch.StartNew();
		// Nothing waits between frames. The frame rate is as fast as the machine allows, and only
		// elapsed time ends the run.
		while (ls_时钟.Elapsed.TotalSeconds < ls_秒)
		{
			// On an empty queue ls_行 stays null, and the frame runs with no command. Since only
			// one line is taken per frame, a burst of pasted lines is spread over that many
			// frames.
			ls_命令.TryDequeue(out string ls_行);
			Frame(ls_行);
		}
	}

	//一帧：先做这一行命令（可以没有），再跑一帧；鼠标的移动和滚轮只算这一帧
	public static void Frame(string c命令)
	{
		if (c命令 != null)
		{
			Command(c命令);
		}
		PlayerLoop.Frame();
		// SetAxis keeps its value until it is set again, so this reset makes a move or wheel count
		// for exactly one frame.
		foreach (string ls_轴 in new[] { "Mouse X", "Mouse Y", "Mouse ScrollWheel" })
		{
			Input.SetAxis(ls_轴, 0f);
		}
	}

	public static void Command(string c命令)
	{
		// Splitting into at most two pieces keeps a name containing spaces whole for click and
		// show. For "move 100 200", ls_词 is ["move", "100 200"] and ls_参数 is ["100", "200"]. A
		// doubled space yields an empty argument, so the count check fails and the line does
		// nothing. Unknown words are also ignored without a message.
		string[] ls_词 = c命令.Trim().Split(' ', 2);
		string[] ls_参数 = ls_词.Length == 2 ? ls_词[1].Split(' ') : new string[0];
		if (ls_词[0] == "click" && ls_词.Length == 2)
		{
			Button ls_按钮 = GameObject.Find(ls_词[1])?.GetComponent<Button>();
			if (ls_按钮 == null)
			{
				Console.WriteLine("没有这个按钮: " + ls_词[1]);
				return;
			}
			// Click still does nothing while the button is not interactable, is disabled, or its
			// object is inactive in the hierarchy.
			ls_按钮.Click();
		}
		else if (ls_词[0] == "mouse" && ls_参数.Length == 2)
		{
			// Any word other than "down" counts as a release.
			bool ls_按下 = ls_参数[1] == "down";
			Input.SetMouseButton(int.Parse(ls_参数[0]), ls_按下);
			// OnGUI code reading GUI.Button sees this press or release at the current mouse
			// position.
			GUI事件(ls_按下 ? EventType.MouseDown : EventType.MouseUp);
		}
		else if (ls_词[0] == "move" && ls_参数.Length == 2)
		{
			//Unity默认的输入轴：一个像素0.1
			Vector3 ls_位置 = new Vector3(float.Parse(ls_参数[0], CultureInfo.InvariantCulture), float.Parse(ls_参数[1], CultureInfo.InvariantCulture), 0f);
			// The delta is taken before mousePosition is overwritten. Moving from x 100 to x 150
			// gives Mouse X (150 − 100) × 0.1 = 5.
			Input.SetAxis("Mouse X", (ls_位置.x - Input.mousePosition.x) * 0.1f);
			Input.SetAxis("Mouse Y", (ls_位置.y - Input.mousePosition.y) * 0.1f);
			Input.mousePosition = ls_位置;
			// A drag event is sent only while some mouse button is held. A plain move changes only
			// the axes and the position.
			if (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
			{
				GUI事件(EventType.MouseDrag);
			}
		}
		else if (ls_词[0] == "wheel" && ls_参数.Length == 1)
		{
			Input.SetAxis("Mouse ScrollWheel", float.Parse(ls_参数[0], CultureInfo.InvariantCulture));
		}
		else if (ls_词[0] == "key" && ls_参数.Length == 2)
		{
			// The key is given by its enum name, such as "LeftAlt", matched case-sensitively. An
			// unknown name throws.
			Input.SetKey(Enum.Parse<KeyCode>(ls_参数[0]), ls_参数[1] == "down");
		}
		else if (ls_词[0] == "show" && ls_词.Length == 2)
		{
			GameObject ls_物体 = GameObject.Find(ls_词[1]);
			if (ls_物体 == null)
			{
				Console.WriteLine("没有这个物体: " + ls_词[1]);
				return;
			}
			Vector3 ls_位置 = ls_物体.transform.position;
			// The invariant culture keeps a dot as the decimal separator in the printed numbers.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: position ({1}, {2}, {3})", ls_物体.name, ls_位置.x, ls_位置.y, ls_位置.z));
			Camera ls_相机 = ls_物体.GetComponent<Camera>();
			if (ls_相机 != null)
			{
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: orthographicSize {1}", ls_物体.name, ls_相机.orthographicSize));
			}
			Animator ls_动画 = ls_物体.GetComponent<Animator>();
			if (ls_动画 != null)
			{
				foreach (var ls_参数值 in ls_动画.ParameterValues)
				{
					Console.WriteLine(ls_物体.name + ": " + ls_参数值.Key + " " + ls_参数值.Value);
				}
			}
		}
		else if (ls_词[0] == "show")
		{
			// Reached only by "show" with no name, because "show NAME" was caught by the branch
			// above.
			foreach (Text ls_文字 in UnityEngine.Object.FindObjectsOfType<Text>())
			{
				Console.WriteLine(ls_文字.name + ": " + ls_文字.text);
			}
		}
	}

	//GUI的y往下长
	static void GUI事件(EventType c类型)
	{
		// With a screen height of 1080, a mouse y of 100 becomes GUI y 980.
		Event.current = new Event { type = c类型, mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) };
	}
}
