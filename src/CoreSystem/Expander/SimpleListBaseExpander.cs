/*
 * Shows a window of an IList through a fixed set of block objects, where block i shows item
 * m_Scroll + i. SetDatas stores the list, clamps the scroll into range and redraws. DrawUpdate
 * writes each block's list index into its SimpleListBaseExpanderReciever and passes the item to
 * its ISimpleListExpander.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// データのリストをブロックへ順に表示する。
	/// 各ブロックの ISimpleListExpander へ OnDrawData を送り、SimpleListBaseExpanderReciever に番号を書く。
	/// </summary>
	[AddComponentMenu("Core/Expander/List/SimpleListBaseExpander")]
	public class SimpleListBaseExpander : MonoBehaviour
	{
		/// <summary>
		/// 表示ブロック(未設定なら ISimpleListExpander か SimpleListBaseExpanderReciever を持つ子オブジェクト)
		/// </summary>
		[SerializeField]
		protected GameObject[] m_Blocks = null;

		protected IList m_Datas = null;

		/// <summary>
		/// 先頭に表示しているデータの番号
		/// </summary>
		protected int m_Scroll = 0;

		protected GameObject[] blocks
		{
			get
			{
				// Blocks are collected from direct children once and then cached. If no child
				// qualifies, the array stays empty and the scan repeats on the next access.
				if (m_Blocks == null || m_Blocks.Length == 0)
				{
					List<GameObject> l = new List<GameObject>();
					foreach (Transform t in transform)
					{
						if (t.GetComponent<ISimpleListExpander>() != null || t.GetComponent<SimpleListBaseExpanderReciever>() != null)
						{
							l.Add(t.gameObject);
						}
					}
					m_Blocks = l.ToArray();
				}
				return m_Blocks;
			}
		}

		/// <summary>
		/// スクロールできる最大値
		/// </summary>
		protected int maxScroll
		{
			get
			{
				int c = m_Datas != null ? m_Datas.Count : 0;
				// With 10 items and 4 blocks the largest scroll is 6, which shows items 6 to 9;
				// fewer items than blocks gives 0.
				int m = c - blocks.Length;
				return m > 0 ? m : 0;
			}
		}

		/// <summary>
		/// データを設定して表示する。reset が true なら先頭から表示する
		/// </summary>
		public void SetDatas(IList datas, bool reset)
		{
			m_Datas = datas;
			if (reset)
			{
				m_Scroll = 0;
			}
			// Keeps an earlier scroll position valid when the new list is shorter.
			m_Scroll = Mathf.Clamp(m_Scroll, 0, maxScroll);
			DrawUpdate();
		}

		protected void DrawUpdate()
		{
			GameObject[] bl = blocks;
			for (int i = 0; i < bl.Length; i++)
			{
				int idx = m_Scroll + i;
				// Blocks past the end get en false and null data. The reciever gets -1, but
				// OnDrawData still receives the position: with 3 items and 4 blocks, block 3 gets
				// idx 3.
				bool en = m_Datas != null && idx < m_Datas.Count;
				object dat = en ? m_Datas[idx] : null;

				SimpleListBaseExpanderReciever r = bl[i].GetComponent<SimpleListBaseExpanderReciever>();
				if (r != null)
				{
					r.listIndex = en ? idx : -1;
				}
				ISimpleListExpander h = bl[i].GetComponent<ISimpleListExpander>();
				if (h != null)
				{
					h.OnDrawData(dat, en, idx);
				}
			}
		}
	}
}
