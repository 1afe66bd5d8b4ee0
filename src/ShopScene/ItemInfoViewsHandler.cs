/*
 * A variant of the item detail card that writes each stat to its own named control, eight in all
 * from HP through luck. It also loads the item icon sprite from the item asset bundle. ViewData
 * reads the item with GetData<ItemsData> and skips any control left unbound. ViewClear and
 * OnHideEvent do nothing here, so a cleared card keeps its last values. OnSetBaseItem feeds it a
 * character's equipped item in the same way ItemInfo3Handler does.
 */
using UnityEngine;
using FunctionSets;
using ItemListInfo;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine.UI;

namespace ShopScene
{
	public class ItemInfoViewsHandler : InfoHandlerBase
	{
		//		実装
		[SerializeField, SetComponent("panel/Name")] ValueControl	name;
		[SerializeField, SetComponent("panel/Rank")] ValueControl	rank;
		[SerializeField, SetComponent("panel/Strengthen")] ValueControl	streng;
		[SerializeField, SetComponent("panel/Price")] ValueControl	price;
		
		//		実装
		[SerializeField, SetComponent("panel/status/Value{0}", 8)] ValueControl[]	stat;
		[SerializeField, SetComponent("panel/Status/hp")] ValueControl	hp;
		[SerializeField, SetComponent("panel/Status/mp")] ValueControl	mp;
		[SerializeField, SetComponent("panel/Status/pow")] ValueControl	pow;
		[SerializeField, SetComponent("panel/Status/def")] ValueControl	def;
		[SerializeField, SetComponent("panel/Status/spd")] ValueControl	spd;
		[SerializeField, SetComponent("panel/Status/tec")] ValueControl	tec;
		[SerializeField, SetComponent("panel/Status/mnd")] ValueControl	mnd;
		[SerializeField, SetComponent("panel/Status/she")] ValueControl	she;
		
		[SerializeField, SetComponent("panel/JobLayout/jobs{0}", 8)] GameObject[] jobs;

		//		ソケット・エレメント
		[SerializeField, SetComponent("panel/Sockets/Sockets{0}/Icon", 9)] Image[]	sokets;
		[SerializeField] Sprite soketsblank;

		//		実装
		[SerializeField, SetComponent("panel/equip")] Image	equip;
		[SerializeField, SetComponent("panel/comment")] ValueControl	comment;

		[SerializeField, SetAsset("PaysImageObjects")] PaysImageObject	paysImage;
		[SerializeField, SetAsset("RankImageObjects")] RankImageObject	rankImage;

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
 
			if ( da != null ) {
				
				// The icon is changed only when the item names an image; with an empty name, the
				// previous sprite and its visibility stay. The asset path is "itemresource@"
				// followed by the image name, and itemresource is the same bundle that
				// ShopControl.OnOpen mounts.
				if ( equip != null ) if ( !StringExtensions.IsEmpty( da.image ) ) {
					equip.gameObject.SetActive( true );
					AssetBundleNames path = new AssetBundleNames( "itemresource@" + da.image );
					equip.sprite = AssetLoad.Load<Sprite>( path );
				}
				
				if ( name != null ) {
					//	名前
					name.text = da.name;
				}
				if ( rank != null ) {
					//	強さ
					rank.value1 = da.rank;
				}
				if ( streng != null ) {
					//	強化数
				}
				if ( price != null ) {
					//	価格
					price.value1 = da.price;
				}
			
				// Each stat control gets now as value1 and add as value2.
				if ( hp != null ) {
					//	ＨＰ
					hp.value1 = da.hp.now;
					hp.value2 = da.hp.add;
				}
				if ( mp != null ) {
					//	ＭＰ
					mp.value1 = da.mp.now;
					mp.value2 = da.mp.add;
				}
				if ( pow != null ) {
					//	攻撃力
					pow.value1 = da.pow.now;
					pow.value2 = da.pow.add;
				}
				if ( def != null ) {
					//	防御力
					def.value1 = da.def.now;
					def.value2 = da.def.add;
				}
				if ( spd != null ) {
					//	素早さ
					spd.value1 = da.spd.now;
					spd.value2 = da.spd.add;
				}
				if ( tec != null ) {
					//	技
					tec.value1 = da.tec.now;
					tec.value2 = da.tec.add;
				}
				if ( mnd != null ) {
					//	精神力
					mnd.value1 = da.mnd.now;
					mnd.value2 = da.mnd.add;
				}
				if ( she != null ) {
					//	幸運
					she.value1 = da.she.now;
					she.value2 = da.she.add;
				}
				
				if ( comment != null ) {
					//	アイテムの説明
					comment.text = da.comment;
				}

			}

		}

		//-------------------------------------------------------------------------------
		public override void ViewClear()
		{
		}

		//-------------------------------------------------------------------------------
		public override void OnHideEvent()
		{
		}

		//-------------------------------------------------------------------------------
		public void OnSetBaseItem( object da )
		{
			// Any argument that is not a StatusData throws on this cast, and a null one fails at
			// ca.equip.
			var ca = (StatusData)da;
			// The equipped item becomes the card's data before the refresh and the show, so both
			// use it.
			SetDataStack( ca.equip );
			UpdateData();
			OnShow( true );
		}

		//-------------------------------------------------------------------------------
		public void OnSetBaseItemClear()
		{
			// Only hides the card; its data and displayed values stay in place.
			OnHide( true );
		}
	}
}
