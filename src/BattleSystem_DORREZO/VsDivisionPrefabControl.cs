/*
 * Fills one row pairing a player division with an enemy division. For each side that is not null,
 * it loads that side's icons, then sets its HP bar, HP, name and damage. A null side instead hides
 * its whole object. Init is a coroutine, but it does all its work before its first yield.
 */
using BattleSystem;
using CoreSystem;
using CoreSystem.SoundManager;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem_DORREZO
{
    public class VsDivisionPrefabControl : MonoBehaviour
    {
        //- メンバ変数 -------------------------------------------------------
        public List<Image> players;
        public List<Image> enemys;
        public Image playerHpImage;
        public TextMeshProUGUI playerHpText;
        public Image enemyHpImage;
        public TextMeshProUGUI enemyHpText;
        public TextMeshProUGUI playerName;
        public TextMeshProUGUI enemyName;
        public TextMeshProUGUI playerDamage;
        public TextMeshProUGUI enemyDamage;

        public List<Material> materials;


        public GameObject playerObject;
        public GameObject enemyObject;

        private Sprite sp;

        //- プレロード関数 ------------------------------------------------
        public IEnumerator Init(FinalResultBattleCode.Divisions player, FinalResultBattleCode.Divisions enemy)
        {
            // The enemy block below repeats these steps with the enemy fields.
            if( !player.IsNull())
            {
                for (int i = 0; i < player.icon.Count; i++)
                {
                    // An empty icon entry disables that slot. players needs at least as many slots
                    // as the list has icons.
                    if (player.icon[i].IsEmpty())
                    {
                        players[i].enabled = false;
                        continue;
                    }
                    // An icon with '*' uses materials[1], and its asterisks are trimmed from both
                    // ends. For example, '*123' becomes '123'. Any other icon uses materials[0].
                    if (player.icon[i].IndexOf("*") == -1)
                    {
                        players[i].material = materials[0];
                    }
                    else
                    {
                        // The trimmed name is written back into the caller's list, so the same
                        // data passed again no longer contains the '*'.
                        player.icon[i] = player.icon[i].Trim('*');
                        players[i].material = materials[1];
                    }
                    // The id appears twice in the key. For example, '123' loads
                    // 'unitresource@bfs123:ic123'.
                    players[i].sprite = AssetLoad.Load<Sprite>(string.Format("unitresource@bfs{0}:ic{0}", player.icon[i]));
                }
                // fillAmount takes percent directly, so it is expected as a 0 to 1 fraction.
                playerHpImage.fillAmount = player.percent;
                playerHpText.text = player.hp.ToString();
                playerName.text = player.name;
                playerDamage.text = player.damage.ToString();
            }
            else
            {
                // Hiding the object leaves the other side's row visible.
                playerObject.SetActive(false);
            }

            if( !enemy.IsNull())
            {
                for (int i = 0; i < enemy.icon.Count; i++)
                {
                    if (enemy.icon[i].IsEmpty())
                    {
                        enemys[i].enabled = false;
                        continue;
                    }
                    if (enemy.icon[i].IndexOf("*") == -1)
                    {
                        enemys[i].material = materials[0];
                    }
                    else
                    {
                        enemy.icon[i] = enemy.icon[i].Trim('*');
                        enemys[i].material = materials[1];
                    }
                    enemys[i].sprite = AssetLoad.Load<Sprite>(string.Format("unitresource@bfs{0}:ic{0}", enemy.icon[i]));
                }
                enemyHpImage.fillAmount = enemy.percent;
                enemyHpText.text = enemy.hp.ToString();
                enemyName.text = enemy.name;
                enemyDamage.text = enemy.damage.ToString();
            }
            else
            {
                enemyObject.SetActive(false);
            }

            yield break;
        }

        //- プライベートメンバー 関数 -----------------------------------------
        void Start()
        {
          
        }

        //- パブリック 関数 ---------------------------------------------------
        void Update()
        {

        }
    }
}
