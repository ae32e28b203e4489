// Stand-in for the Vulcan.NET runtime: only the members that StandardMDISQL calls, written from those calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Vulcan;

namespace Vulcan
{
    // The VO USUAL: a value of any type; NIL is default(__Usual).
    public struct __Usual
    {
        private readonly object oValue;

        private __Usual(object o) => oValue = o;

        public static __Usual op_Implicit(object o) => o is __Usual ? (__Usual)o : new __Usual(o);
        public static implicit operator __Usual(int n) => new __Usual(n);
        public static implicit operator __Usual(uint n) => new __Usual(n);
        public static implicit operator __Usual(bool l) => new __Usual(l);
        public static implicit operator __Usual(string c) => new __Usual(c);
        public static explicit operator string(__Usual u) => (string)u.oValue;
        public static explicit operator int(__Usual u) => Convert.ToInt32(u.oValue);
        /// <summary>
        /// Only a logical TRUE gives true; NIL and every other type give false here, where Vulcan
        /// raises a conversion error for a value that is not logical.
        /// </summary>
        public static explicit operator bool(__Usual u) => Equals(u.oValue, true);

        // As in VO, a PSZ cast from a string is not freed.
        public static unsafe explicit operator __Psz(__Usual u) => new __Psz((byte*)Marshal.StringToHGlobalAnsi((string)u.oValue));

        public static object ToObject(__Usual u) => u.oValue;

        public static bool __InexactNotEquals(__Usual u1, __Usual u2) => !Equals(u1.oValue, u2.oValue);
    }

    // The VO PSZ: a pointer to a zero-terminated ANSI string.
    public unsafe struct __Psz
    {
        private readonly IntPtr pString;

        public __Psz(byte* p) => pString = (IntPtr)p;

        public override string ToString() => Marshal.PtrToStringAnsi(pString);
    }

    // The VO Error object; a symbol is held as its name in upper case.
    public class Error
    {
        public string SubSystem { get; set; }
        public string FuncSym { get; set; }
        public string CallFuncSym { get; set; }
        public string Description { get; set; }
        public object MethodSelf { get; set; }
    }
}

namespace Vulcan.Internal
{
    public sealed class ClipperCallingConventionAttribute : Attribute
    {
        public ClipperCallingConventionAttribute(string[] aParameterNames)
        {
        }
    }

    public static class CompilerServices
    {
        public static unsafe byte* String2Psz(string c, List<IntPtr> aPsz)
        {
            aPsz.Add(Marshal.StringToHGlobalAnsi(c));
            return (byte*)aPsz[aPsz.Count - 1];
        }

        public static void String2PszRelease(List<IntPtr> aPsz) => aPsz.ForEach(Marshal.FreeHGlobal);
    }
}

namespace VulcanRTFuncs
{
    public static class Functions
    {
        public static bool IsInstanceOf(object o, string cClassName)
        {
            Type t = o.GetType();
            while (t != null && !t.Name.Equals(cClassName, StringComparison.OrdinalIgnoreCase))
            {
                t = t.BaseType;
            }
            return t != null;
        }

        private static PropertyInfo IVar(object o, string cName) =>
            o.GetType().GetProperty(cName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

        public static __Usual IVarGet(object o, string cName) => __Usual.op_Implicit(IVar(o, cName).GetValue(o));

        public static void IVarPut(object o, string cName, __Usual uValue)
        {
            PropertyInfo oIVar = IVar(o, cName);
            oIVar.SetValue(o, oIVar.PropertyType == typeof(__Usual) ? uValue : __Usual.ToObject(uValue));
        }

        public static string AsString(__Usual u) => Convert.ToString(__Usual.ToObject(u));

        public static Error ErrorNew() => new Error();

        public static string AsSymbol(string c) => c.ToUpperInvariant();

        // The VO name, FUNCTION or CLASS:METHOD, of what runs nActivation calls above the caller.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ProcName(int nActivation)
        {
            MethodBase oMethod = new StackFrame(nActivation + 1).GetMethod();
            string cClass = oMethod.DeclaringType.Name == "Functions" ? "" : oMethod.DeclaringType.Name + ":";
            return (cClass + oMethod.Name).ToUpperInvariant();
        }

        public static string Version() => "Vulcan.NET Runtime " + typeof(Functions).Assembly.GetName().Version;

        public static string SubStr(__Usual cTarget, __Usual nStart)
        {
            string c = (string)cTarget;
            // Any start outside 1 to the length gives an empty string, so a negative start does
            // not count from the right as VO's SubStr does.
            return (int)nStart >= 1 && (int)nStart <= c.Length ? c.Substring((int)nStart - 1) : "";
        }

        public static uint RAt2(string cSearch, string cTarget) => (uint)(cTarget.LastIndexOf(cSearch, StringComparison.Ordinal) + 1);
    }
}
