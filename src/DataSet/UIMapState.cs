/*
 * Lists map scene states numbered from first = 0 to reload = 14, with order set apart at -1.
 */
using UnityEngine;
using UnityEngine.Events;
using NTDijkstra;
using DataSet;

namespace DataSet
{
    /// <summary>
    /// マップステータス
    /// </summary>
    public enum UIMapState
    {
        first=0, start, standby, select, town, move, battle, enemy, enemybattle, turnend, sceneend, adv, end,menu, reload,
        order = -1
    }
    
}
