/*
 * Static helpers shared by all scripts. They use one Random and one countdown dictionary keyed by
 * string, so callers using the same key share one timer. Other helpers cover random numbers, the
 * last decimal digit, a random point on a ring, short k/m/b number text, and a random modifier
 * word.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通用工具：按key计时、随机数、个位数、刷怪的圆环坐标、kmb数字显示、修饰词。
/// </summary>
public static class Utils
{
	private static readonly System.Random 随机数 = new System.Random();

	//每个key剩余的时间
	private static readonly Dictionary<string, float> 计时字典 = new Dictionary<string, float>();

	private static readonly string[] 修饰词_z = new string[] { "杀气", "危险", "敌意", "宝藏", "未知" };

	/// <summary>
	/// 按key倒计时：第一次从time开始，每次减去deltaTime并返回剩余时间；到0或以下时返回它，并重新从time开始。
	/// </summary>
	public static float GetTimeDicByKey(string cKey, float cTime, float cDeltaTime)
	{
		if (!计时字典.ContainsKey(cKey))
		{
			// Only the first call for a key stores cTime. Later calls pass cTime in only as the
			// value to restart from.
			计时字典[cKey] = cTime;
		}
		float ls_剩余 = 计时字典[cKey] - cDeltaTime;
		// With time 1 and delta 0.3, successive calls return 0.7, 0.4, 0.1 and then −0.2. The −0.2
		// call also restores 1.
		计时字典[cKey] = ls_剩余 <= 0 ? cTime : ls_剩余;
		return ls_剩余;
	}

	//带标签的倒计时，标签只是给人看的名字
	public static float GetTimeDicByKey(string cKey, float cTime, float cDeltaTime, string c标签)
	{
		// The label is ignored. Only cKey decides which timer is used.
		return GetTimeDicByKey(cKey, cTime, cDeltaTime);
	}

	//随机小数 [cMin, cMax)
	public static float GetR(float cMin, float cMax)
	{
		return cMin + (float)随机数.NextDouble() * (cMax - cMin);
	}

	//随机整数，不含上限，可直接当下标
	public static int GetR(int cMin, int cMax)
	{
		// Returns cMin when both bounds are equal, and throws when cMin is greater than cMax.
		return 随机数.Next(cMin, cMax);
	}

	//10进制的个位数
	public static int Get10进制_个位数(int cValue)
	{
		// C# keeps the sign of the dividend, so −17 gives −7.
		return cValue % 10;
	}

	/// <summary>
	/// Gives the next power of ten above the value, capped at 1000. For example, 7 gives 10, 42
	/// gives 100, and 500 or more gives 1000. Negative values give 10.
	/// </summary>
	public static int Get10_100_1000(int cValue)
	{
		if (cValue < 10)
		{
			return 10;
		}
		if (cValue < 100)
		{
			return 100;
		}
		return 1000;
	}

	/// <summary>
	/// 圆环上的随机点 {x, z}：到原点的距离是 半径 + 0到上浮之间的随机值。
	/// </summary>
	public static float[] GetRoundfunction(float c半径, float c上浮)
	{
		float ls_角度 = GetR(0f, 2f * Mathf.PI);
		// The distance is uniform in [半径, 半径 + 上浮), so with 半径 5 and 上浮 2 the point lies 5 to 7
		// units from the origin.
		float ls_距离 = c半径 + GetR(0f, c上浮);
		return new float[] { ls_距离 * Mathf.Cos(ls_角度), ls_距离 * Mathf.Sin(ls_角度) };
	}

	/// <summary>
	/// 千为k，百万为m，十亿为b，保留一位小数（舍去）：1500 为 "1.5k"，999 为 "999"。
	/// </summary>
	public static string 将数字转化kmb进(int cValue)
	{
		if (cValue >= 1000000000)
		{
			// Integer division drops the digits first. For example, 1,234,567 becomes 1,234,567 /
			// 100,000 = 12, and 12 / 10f = 1.2, giving "1.2m".
			return (cValue / 100000000 / 10f).ToString("0.0") + "b";
		}
		if (cValue >= 1000000)
		{
			return (cValue / 100000 / 10f).ToString("0.0") + "m";
		}
		if (cValue >= 1000)
		{
			return (cValue / 100 / 10f).ToString("0.0") + "k";
		}
		// Values below 1000, including every negative value, are returned as plain digits.
		return cValue + string.Empty;
	}

	public static string Get修饰词()
	{
		return 修饰词_z[GetR(0, 修饰词_z.Length)];
	}

	//最小值的下标
	public static int GetMinID(this List<float> cList)
	{
		// An empty or one-item list returns 0. On ties the first minimum is kept.
		int ls_id = 0;
		for (int i = 1; i < cList.Count; i++)
		{
			if (cList[i] < cList[ls_id])
			{
				ls_id = i;
			}
		}
		return ls_id;
	}
}
