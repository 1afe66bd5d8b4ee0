/*
 * Declares root manager types: an interface that calls a function by name with an argument array,
 * plus root status and node mode enums.
 */
using UnityEngine;

namespace CoreSystem
{
    namespace RootManager
    {
        public interface IRootManagerEvent
        {
            object callFunction(string name, object[] arg);
        }

        public enum rootStatus
        {
            /// <summary>
            /// none is 0, so a default rootStatus is none.
            /// </summary>
            none ,
            Init,
            Title,
            Start,
            Standby,
            End,
            Quit
        }
        public enum NodeModeTypes
        {
            Normal, Init, Start, End, Title , subStart,subEnd,goSub,Goups,toTitle,toEnd,toNode,Blank
        }
    }
}
