/*
 * Declares list, button, receiver and slider interfaces for the expander UI framework. Several
 * derive from IEventSystemHandler, so Unity's ExecuteEvents can reach them on a GameObject.
 */
using System;
using System.Collections.Generic;

using uTools;
using UnityEngine;
using UnityEngine.EventSystems;

using CoreSystem.Expander;

//フレームワーク基本
namespace CoreSystem
{
    namespace Expander
    {
        /// <summary>
        /// リスト番号を受け取るインターフェイス。
        /// </summary>
        public interface IListExpander : IEventSystemHandler
        {
            /// <summary>
            /// 表示時値セット。
            /// </summary>
            void OnSetDrawData(GameObject g, int n, bool b);

            /// <summary>
            /// 各ボタンオブジェクトを配置。
            /// </summary>
            void OnSetNavigation(List<GameObject> g);

        }

        /// <summary>
        /// Lets code fire a button's trigger, click, enter or submit handling through one
        /// interface.
        /// </summary>
        public interface ICallButtonEvent : IEventSystemHandler
        {

            void TriggerEvent();

            void ExecuteClick();

            void ExecuteEnter();

            void EventSubmit();

        }


        public interface ISetReceiver
        {

            void OnSetEvent(System.Object data);
        }
        public interface IExtraReceiver
        {
            bool CheckEqualsStack(System.Object data);
        }

        public interface IValuePagesSliderControl
        {

            void OnPageSlider(float f);

        }

        /// <summary>
        /// Has the same signature as IValuePagesSliderControl but is a separate type, so a
        /// component answers only the slider interface it implements.
        /// </summary>
        public interface IValuePagesSlider2Control
        {

            void OnPageSlider(float f);

        }


        public interface IListBlock
        {
            /// <summary>
            /// ボタンが押された時
            /// </summary>
            void OnSelect(ButtonEventData e);

        }


        /// <summary>
        /// Takes plain object data, an enabled flag and an index, not a GameObject as IListExpander
        /// does.
        /// </summary>
        public interface ISimpleListExpander
        {

            void OnDrawData(System.Object dat, bool en, int no);

        }
    }
   
}

/// <summary>
/// Lives in the global namespace and has one callback per direction, each given the button event.
/// </summary>
public interface IOnSelectToCallBack : IEventSystemHandler
{

    void OnSelectToUp(ButtonEventData e);

    void OnSelectToDown(ButtonEventData e);

    void OnSelectToLeft(ButtonEventData e);

    void OnSelectToRight(ButtonEventData e);

}
