/*
 * Declares an internal interface that receives the ButtonEventData of a selected button.
 */
using uTools;
using UnityEngine;
using UnityEngine.EventSystems;

using CoreSystem.Expander;

//フレームワークベース
/// <summary>
/// 選択時のイベント。
/// </summary>
internal interface OnSelectedInterface
{

    void OnSelected(ButtonEventData e);

}
