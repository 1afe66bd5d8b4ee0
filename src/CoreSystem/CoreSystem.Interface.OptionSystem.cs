/*
 * Declares option interfaces: IOptionHandler, internal by default, which resets, sets named float
 * parameters and refreshes the view, and IOptionDataSetBase, which resets values.
 */
using uTools;
using UnityEngine;
using UnityEngine.EventSystems;


interface IOptionHandler
{
    void ResetOptionValue();
    void OnSetParam(string s, float b);
    void SetOptionViewValue();


}

namespace CoreSystem
{
    public interface IOptionDataSetBase
    {
        void ResetValue();
    }
}
