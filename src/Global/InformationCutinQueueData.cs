/*
 * Serializable cut-in queue entry: text is the record passed to the view, className picks the
 * Resources prefab, and index limits it to one dialog id, with 0 meaning any.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
[DataContract]
public class InformationCutinQueueData
{
    [DataMember] public string text;
    [DataMember] public string log;
    [DataMember] public string className;
    [DataMember] public int index;
    [DataMember] public string callback;
    public InformationCutinQueueData()
    {
        index = 0;
        text = "";
        log = "";
        className = "";
        callback = "";
    }
    public InformationCutinQueueData(string t,string l,string c,string d)
    {
        Set(0,t,l,c,d);
    }
    /// <summary>
    /// This overload leaves log empty; the string-first overload always uses index 0.
    /// </summary>
    public InformationCutinQueueData(int i, string t, string c, string d)
    {
        Set(i,t, "", c, d);
    }

    public InformationCutinQueueData(int i,string t, string l, string c, string d)
    {
        Set(i,t, l, c, d);
    }

    public void Set(int i, string t,string l, string c, string d)
    {
        index = i;
        text = t;
        log = l;
        className = c;
        callback = d;
    }
    
}
/// <summary>
/// A list serves as the queue, so DrawUpdate can remove matching entries from any position.
/// </summary>
[DataContract]
public class InformationCutinQueueDataQueue : List<InformationCutinQueueData>
{
}
