/*
 * Carries integer resource values and special strings for HUD display, and normalizes each list
 * when it is read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    /// <summary>HUDで数値表示させるときの情報</summary>
    [DataContract]
    public class RewardData: DataSetBase
    {
		//--------------------------------
		// メンバ変数
		//--------------------------------

		/// <summary>基本数値。最大表示数</summary>
		[DataMember]
		private List<int> _resource;

		/// <summary>特殊表示用</summary>
		[DataMember]
		private List<string> _special;

		//--------------------------------
		// パブリック変数
		//--------------------------------

		/// <summary>基本数値。最大表示数</summary>
		[IgnoreDataMember]
		public List<int> resource
		{
			get 
			{ 
				// Sized to REWARDDATA_RESOURCE with minimum padding, then each value is clamped
				// and written back: below MIN_REWARDDATA_RESOURCE becomes that minimum, above
				// MAX_REWARDDATA_RESOURCE becomes the maximum.
				_resource = SetList(_resource, REWARDDATA_RESOURCE, MIN_REWARDDATA_RESOURCE);
				for(int i = 0; i < _resource.Count; i++)
				{
					_resource[i] = Mathf.Min(MAX_REWARDDATA_RESOURCE, Mathf.Max(MIN_REWARDDATA_RESOURCE, _resource[i]));
				}

				return _resource;
			}
			set { _resource = value; }
		}

		/// <summary>特殊表示用</summary>
		[IgnoreDataMember]
		public List<string> special
		{
			// Sized to REWARDDATA_SPECIAL and padded with the NULL constant.
			get { return _special = SetList(_special, REWARDDATA_SPECIAL, NULL); }
			set { _special = value; }
		}

		//--------------------------------
		// コンストラクタ
		//--------------------------------
		public RewardData()
		{
			_resource = SetInitialize(REWARDDATA_RESOURCE, MIN_REWARDDATA_RESOURCE);
			_special = SetInitialize(REWARDDATA_SPECIAL, NULL);
		}

		public RewardData(RewardData dat)
		{
			Set(dat);
		}

		public void Set(RewardData dat)
		{
			// Reads the source fields directly, so the copied lists are normalized only when this
			// instance's getters run.
			_resource = ListCopy(dat._resource);
			_special = ListCopy(dat._special);
		}

	}
}
