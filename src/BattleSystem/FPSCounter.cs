/*
 * Averages the frame rate over each update interval and writes the current, highest and lowest
 * averages to a TextMeshPro label. Each of the three values is colored by the band it falls in.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BattleSystem.GEARSofDRAGOON3;

namespace BattleSystem {
	public class FPSCounter : MonoBehaviour {
		[SerializeField] private TextMeshProUGUI text;
		[SerializeField] private float m_updateInterval = 0.5f;

		private float m_accum;
		private int m_frames;
		private float m_timeleft;
		/// <summary>
		/// Slots are current, max and min. Max starts at 0 and min at 120, so the first average
		/// above 0 or below 120 replaces them.
		/// </summary>
		private float[] m_FPS = new float[]{ 0f, 0f, 120f };
		string now;
		string max;
		string min;
		string[] color = new string[] { "white", "yellow", "#ff00ffff", "red" };
		int[] col = new int[3];

		void Update()
		{
			// 一定間隔(updateInterval)ごとに描画updateのフレームレートを取得する
			// deltaTimeは1fのUpdate間隔なので 1/deltaTimeでfpsになる
			m_timeleft -= Time.deltaTime;
			// Dividing timeScale by deltaTime gives a rate weighted by the time scale. At
			// timeScale 1 and deltaTime 0.02, this adds 50.
			m_accum += Time.timeScale/Time.deltaTime;
			++m_frames;

			if( m_timeleft > 0 )
			{
				return;
			}

			m_FPS[0] = (m_accum / m_frames);

			// 次の更新までの間隔をセット
			m_timeleft = m_updateInterval;
        
			// 次回用に現在の状況を記憶しておく
			m_accum = 0;
			m_frames = 0;

			if( m_FPS[0] > m_FPS[1])
			{
				m_FPS[1] = m_FPS[0];
			}
			if(m_FPS[0] < m_FPS[2])
			{
				m_FPS[2] = m_FPS[0];
			}

			// Index 0 is used above 60, 1 above 30, 2 above 15 and 3 otherwise. For example, 45
			// picks index 1.
			for (int i = 0; i < m_FPS.Length; i++)
			{
				if (m_FPS[i] > 60)
				{
					col[i] = 0;
				}
				else if( m_FPS[i] > 30)
				{
					col[i] = 1;
				}
				else if (m_FPS[i] > 15)
				{
					col[i] = 2;
				}
				else
				{
					col[i] = 3;
				}
			}

			now = "<color=" + color[col[0]] + ">" + m_FPS[0].ToString("f2") + "</color>";
            max = "<color=" + color[col[1]] + ">" + m_FPS[1].ToString("f2") + "</color>";
            min = "<color=" + color[col[2]] + ">" + m_FPS[2].ToString("f2") + "</color>";
            text.text = "FPS：" + now + " /Max：" + max + " /Min：" + min;
		}
	}
}
