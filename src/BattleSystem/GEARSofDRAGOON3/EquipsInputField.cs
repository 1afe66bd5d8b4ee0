/*
 * Edits one equip slot of the current player party member through a TMP_InputField. ViewInputField
 * shows the stored prefix or socket stones, InputValue stores a typed number as the prefix, and
 * InputString turns typed characters into socket stones. Each call first runs GetCurrentData to
 * reread the member from BattleSelecter and the slot and category from EquipsSelector, then hands
 * off to starter.EquipsPrefixInput.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class EquipsInputField : MonoBehaviour
    {
        public BattleSelecter starter;
        public EquipsSelector selector;

        private TMP_InputField inputField;
        private int current;
        private int location;
        private string category;
        private BattleSelecter.PlayerPartyDatas ptDatas;

        private void Start()
        {
            inputField = GetComponent<TMP_InputField>();
        }

        /// <summary>
        /// Reread on every call, since the member and slot can change between calls.
        /// </summary>
        private void GetCurrentData()
        {
            current = starter.playerPartyCurrent;
            location = selector.location;
            category = selector.category;
            ptDatas = starter.playerPartyData[current];

        }

        public void ViewInputField(int sw)
        {
            GetCurrentData();

            // sw 0 shows the prefix; any other value shows the sockets. A zero or negative count
            // gives an empty field.
            switch (sw)
            {
                case 0:
                    if (ptDatas.equipDatas[location].prefix > 0)
                    {
                        inputField.text = ptDatas.equipDatas[location].prefix.ToString();
                    }
                    else
                    {
                        inputField.text = "";
                    }
                    break;
                default:
                    if (ptDatas.equipDatas[location].socket > 0)
                    {
                        string str = String.Join("", ptDatas.equipDatas[location].socketInfo);
                        inputField.text = str;
                    }
                    else
                    {
                        inputField.text = "";
                    }
                    break;
            }
        }
        public void InputValue()
        {
            // -1 marks no current member: the field is cleared and nothing is stored, because
            // playerPartyData could not be indexed with it.
            if (starter.playerPartyCurrent == -1)
            {
                inputField.text = "";
                return;
            }

            GetCurrentData();

            // Text that is not a whole number, including an empty field, stores 0.
            ptDatas.equipDatas[location].prefix = int.TryParse(inputField.text, out int i) ? i : 0;

            Debug.Log(string.Format(" [{0}, {1}]接尾値[{2}]：{3}",current,location,category, ptDatas.equipDatas[location].prefix));

            starter.EquipsPrefixInput();
        }



        /// <summary>
        /// Each character is looked up by name in the LDMStoneDataSet instance. For text "ab" where
        /// only "a" matches, socketInfo becomes ["a", "□"] and socket is 2. socket always equals
        /// the text length, so unmatched characters still take a socket.
        /// </summary>
        public void InputString()
        {
            if (starter.playerPartyCurrent == -1)
            {
                inputField.text = "";
                return;
            }
            GetCurrentData();

            int extensionLength = 0;
            List<string> stone = new List<string>();

            for (int i = 0; i < inputField.text.Length; i++)
            {
                var ms = LDDataSetBase<LDMStoneDataSet, MStoneDataSet>.Instance.Find(a => a.name == inputField.text[i].ToString());

                if (!ms.IsNull())
                {
                    stone.Add(ms.name);
                }
                else
                {
                    stone.Add("□");
                }
                extensionLength++;
            }
            ptDatas.equipDatas[location].socketInfo = stone;
            ptDatas.equipDatas[location].socket = extensionLength;

            starter.EquipsPrefixInput();
        }

    }
}
