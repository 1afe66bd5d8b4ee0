/*
 * Loads talk rows from a CSV file or a text asset into a list and turns the rows for a key and
 * position into information cut-in queue entries. Each row's image, face, name and '|'-separated
 * text become one InfomationTalkDataSet. Its GetData joins them with commas into the record that
 * InfoCutwinView splits again. Loading appends, so reading twice keeps both sets of rows.
 */
using System;
using CoreSystem;
using DG.Tweening;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InfomationTalkDataLineSet
{
    public string image;
    public string file;
    public string name;
    public string text;
}

/// <summary>
/// One CSV row; the readers store blank image, file and name cells as "null".
/// </summary>
public class InfomationTalkDataSet 
{
    public string key;
    public int pos;
    public string image;
    public string file;
    public string name;
    public List<string> text;

    public InfomationTalkDataSet()
    {
        key = "";
        pos = 0;
        image = "";
        file = "";
        name = "";
        text = new List<string>();
    }

    /// <summary>
    /// Example: image "bg", file "face", name "Bob" and text ["Hi","Bye"] give
    /// "bg,face,Bob,Hi,Bye". The first three fields are always written, so an empty text list still
    /// yields three fields.
    /// </summary>
    public string GetData()
    {
        string r = "";
        r = string.Format("{0},{1},{2}",image,file,name);
        for (int i = 0; i < text.Count; i++)
        {
            r += "," + text[i];
        }
        return r;

    }

}




public class InfomationTalkData 
{
    List<InfomationTalkDataSet> _datas;

    public InfomationTalkData()
    {
        _datas = new List<InfomationTalkDataSet>();
    }
    public void ReadData(string fn)
    {
        
        string idx = "";
        InfomationTalkDataSet d = null;
        BinaryLoad.LoadCsv3(fn, (dat) =>
        {
            // An empty first cell keeps the previous key, so the following rows belong to the last
            // keyed row until the next key appears.
            if (!string.IsNullOrEmpty(dat[0]))
            {
                idx = dat[0];
            }
            d = new InfomationTalkDataSet();
            d.key = idx;
            // A non-numeric position cell makes int.Parse throw and stops the load.
            d.pos = string.IsNullOrEmpty(dat[1])?0:int.Parse(dat[1]);
            d.image = string.IsNullOrEmpty(dat[2])?"null":dat[2];
            d.file = string.IsNullOrEmpty(dat[3])?"null":dat[3];
            d.name = string.IsNullOrEmpty(dat[4])?"null":dat[4];
            if (!string.IsNullOrEmpty(dat[5]))
            {
                var tarr = dat[5].Split('|');
                d.text.AddRange(tarr);
            }
            _datas.Add(d);
        }); 

        Debug.Log("datas = " + _datas.Count);
        
    }
    public void ReadDataAsset(string fn)
    {
         
        string idx = "";
        InfomationTalkDataSet d = null;
        // The asset name is built as mapdatas@<fn>.csv and parsed with ReadCsvTab; rows are
        // handled as in ReadData.
        fn = "mapdatas@" + fn + ".csv";
        BinaryLoad.ReadCsvTab(AssetLoad.Load<TextAsset>(fn).text, (dat) =>
        {
            if (!string.IsNullOrEmpty(dat[0]))
            {
                idx = dat[0];
            }
            d = new InfomationTalkDataSet();
            d.key = idx;
            d.pos = string.IsNullOrEmpty(dat[1]) ? 0 : int.Parse(dat[1]);
            d.image = string.IsNullOrEmpty(dat[2]) ? "null" : dat[2];
            d.file = string.IsNullOrEmpty(dat[3]) ? "null" : dat[3];
            d.name = string.IsNullOrEmpty(dat[4]) ? "null" : dat[4];
            if (!string.IsNullOrEmpty(dat[5]))
            {
                var tarr = dat[5].Split('|');
                d.text.AddRange(tarr);
            }
            _datas.Add(d);
        });

        Debug.Log("datas = " + _datas.Count);

    }

    /// <summary>
    /// Returns the joined records of every row matching both key and position, in load order; an
    /// unknown key gives an empty list.
    /// </summary>
    public List<string> GetData(string k,int p=0)
    {
        var r = new List<string>();
        if (_datas != null)
        {
            foreach (var d in _datas)
            {
                if (d.key == k&&d.pos==p)
                {
                    r.Add(d.GetData());
                }
            }
        }
        return r;
    }
    
    public bool CheckData(int k, int p = 0)
    {
        return CheckData(k.ToString(), p);
    }
    /// <summary>
    /// True when any row has key k; only the key is compared.
    /// </summary>
    public bool CheckData(string k,int p=0)
    {
        var r = false;
        if (_datas != null)
        {
            if (_datas.Find((a)=> a.key== k) != null)
            {
                r = true;
            }
        }
        return r;
    }

    public int GetFlagData(int k,int p=0)
    {
        return GetFlagData(k.ToString(), p);
    }
    /// <summary>
    /// Returns the position of the first row with key k, or -1 when no row has it.
    /// </summary>
    public int GetFlagData(string k, int p = 0)
    {
        var r = -1;
        if (_datas != null)
        {
            var d = _datas.Find((a) => a.key == k);
            if(d!=null)
            {
                r = d.pos;
            }
        }
        return r;
    }

    public void SetInformationCutin(int k, int p, int id,string s= "cutwin")
    {
        SetInformationCutin(k.ToString(), p, id,s);
    }
    /// <summary>
    /// Each matching row is queued as its own cut-in under dialog id `id`; s names the prefab that
    /// InformationCutinControl loads from Resources/InformationCutin.
    /// </summary>
    public void SetInformationCutin(string k, int p,int id, string s= "cutwin")
    {
        var dl = GetData(k,p);
        for(int i=0;i<dl.Count;i++)
        {
            InformationCutinControl.QueueInfo(id,dl[i], s);
        }
    }

    public void SetInformationCutin(string k, int id, string s = "cutwin")
    {
        var dl = GetData(k, 0);
        for (int i = 0; i < dl.Count; i++)
        {
            InformationCutinControl.QueueInfo(id, dl[i], s);
        }
    }
}
