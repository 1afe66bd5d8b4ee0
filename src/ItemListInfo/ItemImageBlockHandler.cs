/*
 * Shows an item's picture, name and up to six active-skill icons in one block, or hides every part
 * when given no item. ViewData is the only entry point, and ItemInfoHandler passes null to it to
 * clear the block.
 */
using UnityEngine;
using CoreSystem;	//LocalizedTextComponentData
using CoreSystem.Expander;
using UnityEngine.UI;

using FunctionSets;
using TMPro;

namespace ItemListInfo {
    public class ItemImageBlockHandler : CoreMonoBehaviour
    {

        [SerializeField, SetComponent("ItemImage")]  private Image _itemImage;

        [ SerializeField, SetComponent("skillicon{0}",6)]  private Image[] skillicon;
        [SerializeField, SetComponent("name")] private ValueControl _name;
        /// <summary>
        /// When false, every skill icon is hidden even if the item has active skills.
        /// </summary>
        [SerializeField] private bool _skilview = false;

        // Start is called before the first frame update
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void ViewData(ItemsData im)
        {
            if (im != null ) {

                // An empty image key hides the picture instead of loading a sprite.
                if (!im.image.IsEmpty()) {
                    _itemImage.gameObject.SetActive(true);

                    var item = new AssetBundleNames($"itemresource@" + im.image);
                    _itemImage.sprite = AssetLoad.Load<Sprite>(item);
                }
                else {
                    _itemImage.gameObject.SetActive(false);
                }
                if (_name != null) {
                    _name.text = im.name;
                }

                // skillicon must hold six images, and skills past the sixth are not shown; with
                // two active skills, icons 0–1 show and icons 2–5 hide.
                for (int i = 0; i < 6; i++) {
                    if (_skilview) {
                        bool f = (i < im.activeSkills.Count);
                        skillicon[i].gameObject.SetActive(f);
                        if (f) {

                            // Unlike the item picture, the skill's image value goes to
                            // AssetLoad.Load as it is, without the itemresource bundle prefix.
                            skillicon[i].sprite = AssetLoad.Load<Sprite>(im.activeSkills[i].image);
                        }
                    }
                    else {
                        skillicon[i].gameObject.SetActive(false);
                    }
                }
            }
            else {
                _itemImage.gameObject.SetActive(false);
                if (_name != null) {
                    _name.text = "";
                }

                for (int i = 0; i < 6; i++) {

                    skillicon[i].gameObject.SetActive(false);
                }

            }
        }

    }
}
