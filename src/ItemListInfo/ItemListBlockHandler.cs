/*
 * Draws one item cell in a list or socket row. SetData decides whether the item is visible and
 * stores it in the cell's ExpanderData so button events can carry it. It then fills the image,
 * frame, name, price, rarity, count and cost widgets. A null or filtered-out item clears the
 * ExpanderData and hides the panels. Selection clicks are forwarded to the parent list block.
 */
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace ItemListInfo
{
	public class ItemListBlockHandler : CoreMonoBehaviour
	{
		[SerializeField]
		private IListBlock _parent;

		[SerializeField][SetComponent("panel")]
		private GameObject _panel;
		[SerializeField][SetComponent("panel")]
		private Image _base;
		[SerializeField][SetComponent("panel/item")]
		private Image _item;
		[SerializeField][SetComponent("panel/rare")]
		private Image _rank;
		[SerializeField][SetComponent("panel/count")]
		private ValueControl _count;
		[SerializeField]
		private ValueControl _number;
		[SerializeField]
		private bool _rednumber;
		[SerializeField]
		private GameObject _cpanel;
		[SerializeField][SetComponent("panel/name")]
		private ValueControl _name;
		[SerializeField][SetComponent("panel/namez")]
		private ValueControl _namez;
		[SerializeField][SetComponent("panel/price")]
		private ValueControl _price;
		[SerializeField][SetAsset("RankImageObjects")]
		protected RankImageObject _rankImage;
		[SerializeField][SetComponent("Button")]
		private ButtonExpander _Button;
		[SerializeField]
		private Image _useitem;
		[SerializeField][SetComponent("this")]
		private ExpanderData _expanderData;
		public ExpanderData expanderData
		{
			get { return _expanderData; }
		}
		//ビュー非表示カウント
		[SerializeField]
		private int _viewcount;
		[SerializeField]
		private Image _backframe;
		[SerializeField]
		private Sprite[] _backframes;
		[SerializeField]
		private bool _zeroGray;
		[SerializeField]
		private bool _buyprice;
		[SerializeField]
		private bool _isview;
		[SerializeField]
		private GameObject _blankimage;
		public Image pbase
		{
			get
			{
				return _backframe;
			}
		}
		public GameObject Blankimage
		{
			get
			{
				return _blankimage;
			}
		}
		[SerializeField]
		private Image _frameback;
		[SerializeField]
		private Sprite[] _frameimage;
		// Use this for initialization
		private void Start()
		{

		}

		// Update is called once per frame
		private void Update()
		{

		}
		public void SetData(FunctionSets.ItemsData sd)
		{
			if(sd != null)
			{
				// Because && binds tighter than ||, this reads as: category <= 5, or (category > 5
				// and number > _viewcount), or _isview. With _viewcount 0, a category 7 item held
				// at 0 is hidden unless _isview is set.
				if(sd.category <= 5 || (sd.category > 5 && sd.number > _viewcount || _isview))
				{
					_expanderData.Set(sd);
					// Frame, names, price, sprite and rarity are refreshed only when the item
					// image widget exists and the item names an image.
					if(_item != null && !string.IsNullOrEmpty(sd.image))
					{
						//背景
						if(_frameback != null && _frameimage.Length > 0)
						{
							// Same frame choice as the detail view: category 8 gives 1, useing 3
							// gives 2, and five or more sockets give 3, with 0 when only one frame
							// sprite exists.
							int si = 0;
							if(sd.category == 8) si = 1;
							else
							{
								if(sd.useing == 3)
								{
									si = _frameimage.Length > 1 ? 2 : 0;
								}
								else if(sd.socket.Count >= 5)
								{
									si = _frameimage.Length > 1 ? 3 : 0;
								}
							}
							_frameback.sprite = _frameimage[si];
						}
						if(_name != null)
						{
							_name.TextTarget2.text = sd.name;
							_name.value1 = sd.add;
						}

						if(_namez != null)
						{
							_namez.text = sd.name;
						}
						if(_price != null)
						{
							if(_buyprice)
							{
								_price.value1 = sd.price;
							}
							else
							{
								_price.value1 = sd.saleprice;
							}
						}
						// The loaded sprite is cached on the item record, so later calls for the
						// same record reuse it instead of loading again.
						if(sd.sprite == null)
						{
							AssetBundleNames an = new AssetBundleNames("itemresource@" + sd.image);
							sd.sprite = AssetLoad.Load<Sprite>(an);
							_item.sprite = sd.sprite;
						}
						else
						{
							_item.sprite = sd.sprite;
						}
						//レア度
						if(_rank != null)
						{
							_rank.sprite = _rankImage.sprites[sd.rank];
						}
					}
					if(_count != null)
					{
						// Categories above 5 show a plain count, gray at 0. Other categories show
						// "+prefix" only when prefix is positive; prefix 3 displays "+3".
						if(sd.category > 5)
						{
							_count.gameObject.SetActive(true);
							_count.fix = "{0}";
							_count.value1 = sd.number;
							if(sd.number == 0)
							{
								_count.color = Color.gray;
							}
							else
							{
								_count.color = Color.white;
							}
						}
						else if(sd.prefix > 0)
						{
							_count.gameObject.SetActive(true);
							_count.fix = "+{0}";
							_count.value1 = sd.prefix;
							_count.color = Color.white;
						}
						else
						{
							_count.gameObject.SetActive(false);
						}
					}
					if(_number != null)
					{
						_number.value1 = sd.numbercost;
						_number.value2 = sd.number;

						// With _rednumber set, the text turns red when the cost exceeds the number
						// held, such as a cost of 5 against 3 held; otherwise it stays white.
						if(_rednumber)
						{
							if(_number.value1 > _number.value2)
							{
								_number.TextTarget.color = Color.red;
							}
							else
							{
								_number.TextTarget.color = Color.white;
							}
						}
						else
						{
							_number.TextTarget.color = Color.white;
						}
					}
					if(_cpanel != null)
					{
						_cpanel.SetActive(true);
					}
					_panel.SetActive(true);
					// Returning here skips the hide path below, which both null items and
					// filtered-out items fall into.
					return;
				}
			}
			_expanderData.Set(null);
			_panel.SetActive(false);
			if(_cpanel != null)
			{
				_cpanel.SetActive(false);
			}
		}
		public void OnSelect(ButtonEventData e)
		{
			_parent.OnSelect(e);
		}
		public void OnDoubleClick(ButtonEventData e)
		{
		}
	}

}
