/*
 * Builds a debug menu by reflection from public methods tagged with CoreDebugEventSetAttribute in
 * classes of the DebugSwitchFunctionSet namespace, with one Methodtlists entry per method. Entries
 * are invoked with a null target and the DebugSwitchFunction as first argument. Switch entries
 * also get a bool that is true on activation and false when only the label is refreshed. Edit
 * entries also pass in and get back their string Value. The lazily created Instance scans in its
 * constructor.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Linq;
using UnityEngine;

namespace CoreSystem{
    [AttributeUsage(AttributeTargets.Method)]
    public class CoreDebugEventSetAttribute : Attribute
    {
        /// <summary>
        /// Format string for the entry's label; switch entries put the method's return value in
        /// place of {0}.
        /// </summary>
        public string Title;
        /// <summary>
        /// If both Switch and Edit are set, EventCall and UpdateEventCall treat the entry as a
        /// switch.
        /// </summary>
        public bool Switch;
        public bool Edit;
        /// <param name="Title">表示文字</param>
        /// <param name="Switch">スイッチにする？</param>
        public CoreDebugEventSetAttribute(string Title,bool Switch=false,bool Edit=false) {
            this.Title = Title;
            this.Switch = Switch;
            this.Edit = Edit;
        }
    }

    public class DebugSwitchFunction
    {

        private static DebugSwitchFunction _instace;

        public static DebugSwitchFunction Instance {
            get {
                if(_instace == null) {
                    _instace = new DebugSwitchFunction();
                }
                return _instace;
            }
        }

        private List<Methodtlists> _methodtlist = new List<Methodtlists>();

        public DebugSwitchFunction() {
            GetEventList();
        }

        public List<Methodtlists> GetMethodtlist() { return _methodtlist; }

        /// <summary>
        /// Indexes at or past Count are ignored; a negative index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void EventCall(int i) { if (i < _methodtlist.Count) { EventCall(_methodtlist[i]); } }

        public void EventCall(Methodtlists m) {
            if (m.Switch) {
                m.Method.Invoke(null, new object[] { this,true });
            } else if (m.Edit) {
                // The returned string replaces Value; a return that is not a string makes Value
                // null because of the as cast.
                string s = m.Method.Invoke(null, new object[] { this, true, m.Value }) as string;
                m.Value = s;
            } else {
                m.Method.Invoke(null, new object[] { this });
            }
        }

        public void UpdateEventCall(Methodtlists m) {
            if (m.Switch)
            {
                object d = m.Method.Invoke(null, new object[] { this, false });
                // For example, a Format of "Speed: {0}" and a returned 2 give the Title "Speed:
                // 2".
                m.Title = string.Format(m.Format, d);
            }
            else if(m.Edit)
            {
                string s = m.Method.Invoke(null, new object[] { this, false, m.Value }) as string;
                m.Value = s;
                m.Title = m.Format;
            }
            else {
                m.Title = m.Format;
            }
        }

        public void GetEventList() {
            const string namespace_name = "DebugSwitchFunctionSet";
            _methodtlist.Clear();
            Type[] ts = Assembly.GetExecutingAssembly().GetTypes().Where((Type t) => { return t.IsClass == true && t.Namespace == namespace_name; }).ToArray();
            foreach (Type t in ts) {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly|BindingFlags.Instance|BindingFlags.Static|BindingFlags.Public)) {
                    // Only attributes declared directly on the method count, and only the first
                    // one found is used.
                    object[] o = m.GetCustomAttributes(typeof(CoreDebugEventSetAttribute),false);
                    if (o.Length != 0) {
                        CoreDebugEventSetAttribute att = o[0] as CoreDebugEventSetAttribute;
                        Methodtlists method = new Methodtlists();
                        method.Format = att.Title;
                        method.Name = m.Name;
                        method.Method = m;
                        method.Class = t;
                        method.Switch = att.Switch;
                        method.Edit = att.Edit;
                        UpdateEventCall(method);
                        _methodtlist.Add(method);
                    }
                }
            }

        }

        public class Methodtlists {
            public string Title;
            public string Format;
            public string Name;
            public Type Class;
            public MethodInfo Method;
            public bool Switch;
            public bool Edit;
            public string Value = "";
        }

    }

}
