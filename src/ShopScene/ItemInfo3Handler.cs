/*
 * Shows the detail card for one item read with GetData<ItemsData>: icon block, name, rank, price,
 * six stat rows and passive skills. Each is written only when its control is bound. ViewClear
 * blanks the same controls and hides every stat row, and ViewData switches back on the rows it
 * fills, so the two must stay paired when rows are added. OnSetBaseItem loads a character's
 * equipped item into the card and shows it; OnSetBaseItemClear hides the card.
 */
using UnityEngine;
using FunctionSets;
using ItemListInfo;
using CoreSystem.Expander;
using UnitScene;
using CoreSystem;

namespace ShopScene
{
	public class ItemInfo3Handler : InfoHandlerBase
	{
		[SerializeField, SetComponent("panel1")] protected  GameObject	_panel1;
		[SerializeField, SetComponent("panel2")] protected  GameObject	_panel2;

		[SerializeField] protected ValueControl		_name;					//	名前
		[SerializeField] protected ValueControl		_rank;					//	ランク
		[SerializeField] protected ValueControl		_streng;				//	強化名
		[SerializeField] protected ValueControl		_price;					//	価格

		/// <summary>
		/// Eight slots are bound. ViewData fills indices 0 to 5 and ViewClear hides all eight, so
		/// slots 6 and 7 are only ever hidden here.
		/// </summary>
		[SerializeField, SetComponent("panel/status/para{0}", 8)] protected ValueControl[]	_para;			//		ステータスパラメータ

		[SerializeField, SetComponent("panel/equip")] protected	ItemImageBlockHandler	_equip;					//	アイテムアイコン画像

		[SerializeField, SetComponent("panel/statusskill")] protected	SkillListHandler	_skill;					//	スキル

		[SerializeField, SetComponent("panel/comment")] protected	ValueControl	_comment;					//	アイテムの説明

		[SerializeField, SetAsset("PaysImageObjects")] protected 	PaysImageObject	_paysImage;
		[SerializeField, SetAsset("RankImageObjects")] protected 	RankImageObject	_rankImage;
		[SerializeField, SetAsset("JobImageObjects")] protected 	JobImageObject	_jobImage;

		//===============================================================================
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		//-------------------------------------------------------------------------------
		public override void ViewData()
		{
			var da = GetData<ItemsData>();
 
			// A null item leaves the card exactly as it was; blanking it is left to ViewClear.
			if ( da != null ) {
				
				if ( _equip != null ) {
					//	アイコン
					_equip.ViewData( da );
				}
				
				if ( _name != null ) {
					//	名前
					_name.text = da.name;
				}
				if ( _rank != null ) {
					//	強さ
					_rank.value1 = da.rank;
				}
				if ( _streng != null ) {
					//	強化数
				}
				if ( _price != null ) {
					//	価格
					_price.value1 = da.price;
				}
				
				// Each row shows now as value1 and add as value2. Indices 0 to 5 fix the order HP,
				// MP, attack, defence, technique and mind.
				if ( _para[0] != null ) {
					//	ＨＰ
					_para[0].SetActive( true );
					_para[0].value1 = da.hp.now;
					_para[0].value2 = da.hp.add;
				}
				if ( _para[1] != null ) {
					//	ＭＰ
					_para[1].SetActive( true );
					_para[1].value1 = da.mp.now;
					_para[1].value2 = da.mp.add;
				}
				if ( _para[2] != null ) {
					//	攻撃力
					_para[2].SetActive( true );
					_para[2].value1 = da.pow.now;
					_para[2].value2 = da.pow.add;
				}
				if ( _para[3] != null ) {
					//	防御力
					_para[3].SetActive( true );
					_para[3].value1 = da.def.now;
					_para[3].value2 = da.def.add;
				}
				if ( _para[4] != null ) {
					//	技
					_para[4].SetActive( true );
					_para[4].value1 = da.tec.now;
					_para[4].value2 = da.tec.add;
				}
				if ( _para[5] != null ) {
					//	精神力
					_para[5].SetActive( true );
					_para[5].value1 = da.mnd.now;
					_para[5].value2 = da.mnd.add;
				}

				if ( _skill != null ) {
					//	パッシブスキル
					_skill.ViewData( da.passiveSkills );
				}

				if ( _comment != null ) {
					//	アイテムの説明
					_comment.text = da.comment;
				}
			}
		}

		//-------------------------------------------------------------------------------
		public override void ViewClear()
		{
			if ( _equip != null ) {
				//	アイコン
				_equip.ViewData( null );
			}
			if ( _name != null ) {
				//	名前
				_name.text = "";
			}
			// This loops over the full array length, unlike ViewData, so every extra slot is
			// hidden too.
			for ( int i = 0; i < _para.Length; i++ ) {
				if ( _para[i] != null ) {
					_para[i].SetActive( false );
				}
			}
			if ( _skill != null ) {
				//	パッシブスキル
				_skill.ViewData( null );
			}

			if ( _comment != null ) {
				//	アイテムの説明
				_comment.text = "";
			}
		}

		//-------------------------------------------------------------------------------
		public override void OnHideEvent()
		{
		}

		//-------------------------------------------------------------------------------
		public void OnSetBaseItem( object da )
		{
			// The argument must be a StatusData, since any other object throws on this cast. A
			// null argument fails at ca.equip.
			var ca = (StatusData)da;
			// The character's equipped item is stored as this card's data before UpdateData and
			// OnShow, so the refresh and the shown card use that item.
			SetDataStack( ca.equip );
			UpdateData();
			OnShow( true );
		}

		//-------------------------------------------------------------------------------
		public void OnSetBaseItemClear()
		{
			// Only hides the card; no data is cleared here.
			OnHide( true );
		}
	}
}
