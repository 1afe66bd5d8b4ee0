/*
 * Acts as an invisible edge marker for a SimpleListExpander. When selection lands on it, it either
 * scrolls the list one step or hands selection to the neighbour object beyond the list. SetInit
 * must run first to bind the list. SetInit also turns off this Selectable's own visual transition
 * and navigation, so the marker only reacts to being selected.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Expander/List/SimpleListExpanderTransition")]
    [DisallowMultipleComponent]
    public class SimpleListExpanderTransition : Selectable
    {
        public SimpleListExpander.SelectDirect selectDirect;
        public SimpleListExpander coreSimpleList;



        private void Update()
        {
        }

        public void SetInit(SimpleListExpander c)
        {
            transition = Transition.None;
            Navigation nav; nav = new Navigation { mode = Navigation.Mode.None };
            navigation = nav;
            coreSimpleList = c;
        }

        private System.Collections.IEnumerator SelectNext(GameObject obj)
        {
            // Waits one frame before moving selection, so SetSelectedGameObject does not run
            // inside this OnSelect callback.
            yield return null;
            EventSystem.current.SetSelectedGameObject(obj);
        }
        //選択されたとき
        public override void OnSelect(BaseEventData eventData)
        {

            {
                var nextObj = coreSimpleList.gameObject;
                if (selectDirect == SimpleListExpander.SelectDirect.up)
                {
					if(coreSimpleList.IsStart)
					{
						// At the top of the list, selection moves to NavigationUp. When
						// NavigationUp is null, it goes back to the list's own object.
						nextObj = coreSimpleList.NavigationUp != null ? coreSimpleList.NavigationUp : nextObj;
						StartCoroutine(SelectNext(nextObj));
						return;
					}
					else
					{
	                    // Before the start is reached, the list scrolls by +1 and nothing else is
	                    // selected.
	                    coreSimpleList.SetScroll(1);
						return;
					}
                }
                if (selectDirect == SimpleListExpander.SelectDirect.down)
                {
					if(coreSimpleList.IsEnd)
					{
						// At the end of the list, selection moves to NavigationDown, or to the
						// list's own object when NavigationDown is null.
						nextObj = coreSimpleList.NavigationDown != null ? coreSimpleList.NavigationDown : nextObj;
						StartCoroutine(SelectNext(nextObj));
						return;
					}
					else
					{
	                    // Before the end is reached, the list scrolls by -1.
	                    coreSimpleList.SetScroll(-1);
					}
                }



            }

        }
    }
}
