/*
 * Maps a map key such as "m1003" to voice clip ids for win, lose and map events and returns one of
 * them at random. The constructor slices the flat _dat array into 11-string records and stores
 * each one as a VoiceData in _data. GetWinVoice and GetMapVoice choose between a lower pair and an
 * upper pair of clips based on the level argument. GetLoseVoice picks from its only pair. A key
 * that is not in the table yields an empty string instead of an exception.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataSet;

using static UserDataSet;
using static FunctionDataSet;

namespace FunctionSets
{
    public class MapVoiceplayFunction : FunctionDataSets.FunctionDataSetBase
    {
        /// <summary>
        /// Built once in the constructor and not changed afterward; keyed by the first string of
        /// each record.
        /// </summary>
        private Dictionary<string, VoiceData> _data;

        /// <summary>
        /// Flat table of 11-string records: a key, four win ids, two lose ids and four map ids. The
        /// length must stay a multiple of 11, or VoiceData reads past the end and the constructor
        /// throws IndexOutOfRangeException. A repeated key makes Dictionary.Add throw
        /// ArgumentException. Different keys may point at the same clips, as m1000 and m1001 do.
        /// </summary>
        string[] _dat = {
            "m1000","cv_VA8501_a","cv_VA8501_b","cv_VA8502_a","cv_VA8502_b","cv_VA8503_a","cv_VA8503_b","cv_VA8504_a","cv_VA8504_b","cv_VA8505_a","cv_VA8505_b",
            "m1001","cv_VA8501_a","cv_VA8501_b","cv_VA8502_a","cv_VA8502_b","cv_VA8503_a","cv_VA8503_b","cv_VA8504_a","cv_VA8504_b","cv_VA8505_a","cv_VA8505_b",
            "m1002","cv_VA8511_a","cv_VA8511_b","cv_VA8512_a","cv_VA8512_b","cv_VA8513_a","cv_VA8513_b","cv_VA8514_a","cv_VA8514_b","cv_VA8515_a","cv_VA8515_b",
            "m1003","cv_A08501_a","cv_A08501_b","cv_A08502_a","cv_A08502_b","cv_A08503_a","cv_A08503_b","cv_A08504_a","cv_A08504_b","cv_A08505_a","cv_A08505_b",
            "m1004","cv_A08501_a","cv_A08501_b","cv_A08502_a","cv_A08502_b","cv_A08503_a","cv_A08503_b","cv_A08504_a","cv_A08504_b","cv_A08505_a","cv_A08505_b",
            "m1005","cv_A18501_a","cv_A18501_b","cv_A18502_a","cv_A18502_b","cv_A18503_a","cv_A18503_b","cv_A18504_a","cv_A18504_b","cv_A18505_a","cv_A18505_b",
            "m1006","cv_B08501_a","cv_B08501_b","cv_B08502_a","cv_B08502_b","cv_B08503_a","cv_B08503_b","cv_B08504_a","cv_B08504_b","cv_B08505_a","cv_B08505_b",
            "m1007","cv_C08501_a","cv_C08501_b","cv_C08502_a","cv_C08502_b","cv_C08503_a","cv_C08503_b","cv_C08504_a","cv_C08504_b","cv_C08505_a","cv_C08505_b",
            "m1008","cv_D08501_a","cv_D08501_b","cv_D08502_a","cv_D08502_b","cv_D08503_a","cv_D08503_b","cv_D08504_a","cv_D08504_b","cv_D08505_a","cv_D08505_b",
            "m1009","cv_D08511_a","cv_D08511_b","cv_D08512_a","cv_D08512_b","cv_D08513_a","cv_D08513_b","cv_D08514_a","cv_D08514_b","cv_D08515_a","cv_D08515_b",
            "m1010","cv_E08501_a","cv_E08501_b","cv_E08502_a","cv_E08502_b","cv_E08503_a","cv_E08503_b","cv_E08504_a","cv_E08504_b","cv_E08505_a","cv_E08505_b",
            "m1011","cv_F08501_a","cv_F08501_b","cv_F08502_a","cv_F08502_b","cv_F08503_a","cv_F08503_b","cv_F08504_a","cv_F08504_b","cv_F08505_a","cv_F08505_b",
            "m1012","cv_G08501_a","cv_G08501_b","cv_G08502_a","cv_G08502_b","cv_G08503_a","cv_G08503_b","cv_G08504_a","cv_G08504_b","cv_G08505_a","cv_G08505_b",
            "m1013","cv_T08501_a","cv_T08501_b","cv_T08502_a","cv_T08502_b","cv_T08503_a","cv_T08503_b","cv_T08504_a","cv_T08504_b","cv_T08505_a","cv_T08505_b",
            "m1014","cv_H08501_a","cv_H08501_b","cv_H08502_a","cv_H08502_b","cv_H08503_a","cv_H08503_b","cv_H08504_a","cv_H08504_b","cv_H08505_a","cv_H08505_b",
            "m1015","cv_H08501_a","cv_H08501_b","cv_H08502_a","cv_H08502_b","cv_H08503_a","cv_H08503_b","cv_H08504_a","cv_H08504_b","cv_H08505_a","cv_H08505_b",
            "m1016","cv_I08501_a","cv_I08501_b","cv_I08502_a","cv_I08502_b","cv_I08503_a","cv_I08503_b","cv_I08504_a","cv_I08504_b","cv_I08505_a","cv_I08505_b",
            "m1017","cv_J08501_a","cv_J08501_b","cv_J08502_a","cv_J08502_b","cv_J08503_a","cv_J08503_b","cv_J08504_a","cv_J08504_b","cv_J08505_a","cv_J08505_b",
            "m1018","cv_K08501_a","cv_K08501_b","cv_K08502_a","cv_K08502_b","cv_K08503_a","cv_K08503_b","cv_K08504_a","cv_K08504_b","cv_K08505_a","cv_K08505_b",
            "m1019","cv_L08501_a","cv_L08501_b","cv_L08502_a","cv_L08502_b","cv_L08503_a","cv_L08503_b","cv_L08504_a","cv_L08504_b","cv_L08505_a","cv_L08505_b",
            "m1020","cv_Q08501_a","cv_Q08501_b","cv_Q08502_a","cv_Q08502_b","cv_Q08503_a","cv_Q08503_b","cv_Q08504_a","cv_Q08504_b","cv_Q08505_a","cv_Q08505_b",
            "m1022","cv_U08501_a","cv_U08501_b","cv_U08502_a","cv_U08502_b","cv_U08503_a","cv_U08503_b","cv_U08504_a","cv_U08504_b","cv_U08505_a","cv_U08505_b",
            "m1023","cv_U08511_a","cv_U08511_b","cv_U08512_a","cv_U08512_b","cv_U08513_a","cv_U08513_b","cv_U08514_a","cv_U08514_b","cv_U08515_a","cv_U08515_b",
            "m1024","cv_M08501_a","cv_M08501_b","cv_M08502_a","cv_M08502_b","cv_M08503_a","cv_M08503_b","cv_M08504_a","cv_M08504_b","cv_M08505_a","cv_M08505_b",
            "m1025","cv_o08501_a","cv_o08501_b","cv_o08502_a","cv_o08502_b","cv_o08503_a","cv_o08503_b","cv_o08504_a","cv_o08504_b","cv_o08505_a","cv_o08505_b",
            "m1029","cv_P08501_a","cv_P08501_b","cv_P08502_a","cv_P08502_b","cv_P08503_a","cv_P08503_b","cv_P08504_a","cv_P08504_b","cv_P08505_a","cv_P08505_b",
            "m1030","cv_R08501_a","cv_R08501_b","cv_R08502_a","cv_R08502_b","cv_R08503_a","cv_R08503_b","cv_R08504_a","cv_R08504_b","cv_R08505_a","cv_R08505_b",
            "m1046","cv_S08501_a","cv_S08501_b","cv_S08502_a","cv_S08502_b","cv_S08503_a","cv_S08503_b","cv_S08504_a","cv_S08504_b","cv_S08505_a","cv_S08505_b",
            "m1047","cv_S08506_a","cv_S08506_b","cv_S08507_a","cv_S08507_b","cv_S08508_a","cv_S08508_b","cv_S08509_a","cv_S08509_b","cv_S08510_a","cv_S08510_b",
            "m1048","cv_S08501_a","cv_S08501_b","cv_S08502_a","cv_S08502_b","cv_S08503_a","cv_S08503_b","cv_S08504_a","cv_S08504_b","cv_S08505_a","cv_S08505_b",
            "m1049","cv_S08501_a","cv_S08501_b","cv_S08502_a","cv_S08502_b","cv_S08503_a","cv_S08503_b","cv_S08504_a","cv_S08504_b","cv_S08505_a","cv_S08505_b",
            "m1050","cv_G08501_a","cv_T08501_b","cv_G08502_a","cv_T08502_b","cv_G08503_a","cv_T08503_b","cv_G08504_a","cv_T08504_b","cv_G08505_a","cv_T08505_b"
        };
        /// <summary>
        /// Holds one record's clips. win and map are indexed 0 to 3, with the upper two used for
        /// level 76 and above; lose has two entries.
        /// </summary>
        private class VoiceData
        {
            public string[] win;
            public string[] lose;
            public string[] map;
            /// <summary>
            /// Allocates arrays of the same sizes as the record constructor, with every entry null.
            /// </summary>
            public VoiceData()
            {
                win = new string[4];
                lose = new string[2];
                map = new string[4];
            }
            /// <summary>
            /// r is the index of the record's key in d. For r = 11 (m1001), win takes d[12] to
            /// d[15], lose takes d[16] and d[17], and map takes d[18] to d[21].
            /// </summary>
            public VoiceData(string[] d, int r)
            {
                win = new string[]{d[r + 1], d[r + 2], d[r + 3], d[r + 4]};
                lose = new string[]{d[r + 5], d[r + 6]};
                map = new string[]{d[r + 7], d[r + 8], d[r + 9], d[r + 10]};
            }
        }
        public MapVoiceplayFunction()
        {
            _data = new Dictionary<string, VoiceData>();
            // Steps by 11 so that i always lands on a key; the second record's key is at i = 11
            // and the third's at i = 22.
            for(int i = 0; i < _dat.Length; i += 11){
                 _data.Add(_dat[i], new VoiceData(_dat, i));
            }
        }
        /// <summary>
        /// m is the map key and l a level. Random.Range with int bounds excludes the upper bound,
        /// so rn starts as 0 or 1, and an l of 76 or more adds 2. For l = 80 and rn = 1 the result
        /// is win[3]; for l = 75 it is win[0] or win[1].
        /// </summary>
        public string GetWinVoice(string m, int l)
        {
            string id = "";
            if(_data.ContainsKey(m)){
                int rn = UnityEngine.Random.Range(0, 2);
                if(l >= 76){
                    rn += 2;
                }
                id = _data[m].win[rn];
            }
            return id;
        }
        /// <summary>
        /// No level split here: the result is lose[0] or lose[1] at random.
        /// </summary>
        public string GetLoseVoice(string m)
        {
            string id = "";
            if(_data.ContainsKey(m)){
                int rn = UnityEngine.Random.Range(0, 2);
                id = _data[m].lose[rn];
            }
            return id;
        }
        /// <summary>
        /// Same selection as GetWinVoice, but from the map array. Each call also writes its
        /// arguments to the Unity log.
        /// </summary>
        public string GetMapVoice(string m, int l)
        {
Debug.Log(string.Format("GetMapVoice({0},{1})", m, l));
            string id = "";
            if(_data.ContainsKey(m)){
                int rn = UnityEngine.Random.Range(0, 2);
                if(l >= 76){
                    rn += 2;
                }
                id = _data[m].map[rn];
            }
            return id;
        }

        public DataSet.UnitData GetDivisionLeader(List<DataSet.DivisionData> dl)
        {
            return null;
        }

    }
}
