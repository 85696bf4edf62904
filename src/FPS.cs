/*
 * Measures frame rate over 0.1-second windows of unscaled real time. It shows the latest window's
 * rate and a running average of recent windows on two UI texts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour
{
	private const float m_UpdateInterval = 0.1f;

	private double m_LastUpdateTime;

	private int m_Frame;

	private float m_Fps;

	public Text fpsText;

	public Text fpsText_pj;

	private List<float> fps_pinjun = new List<float>();

	private void Start()
	{
		Application.targetFrameRate = 100;
		m_LastUpdateTime = Time.realtimeSinceStartup;
		m_Frame = 0;
	}

	private void Update()
	{
		m_Frame++;
		if (Time.realtimeSinceStartup > m_LastUpdateTime + m_UpdateInterval)
		{
			// Divides the frames counted since the last window by the seconds elapsed. For
			// example, 12 frames over 0.1 s gives 120.
			m_Fps = m_Frame / (float)(Time.realtimeSinceStartup - m_LastUpdateTime);
			m_Frame = 0;
			m_LastUpdateTime = Time.realtimeSinceStartup;
			fps_pinjun.Add(m_Fps);
			// Adding before trimming at 30 keeps the history at no more than 29 samples.
			if (fps_pinjun.Count >= 30)
			{
				fps_pinjun.RemoveAt(0);
			}
			float averageFps = fps_pinjun.Sum() / fps_pinjun.Count;
			if (fpsText != null)
			{
				fpsText.text = "BC_Fps: " + m_Fps.ToString("F2");
				fpsText_pj.text = "PC_Fps: " + averageFps.ToString("F2");
			}
		}
	}
}
