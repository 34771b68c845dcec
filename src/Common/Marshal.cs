using System;

namespace ZennoRel
{
    /// <summary>
    /// Stands between the add-in and System.Runtime.InteropServices.Marshal: COM objects are
    /// released as before, other objects (managed stand-ins) are left to the garbage collector.
    /// </summary>
    internal static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            if (o != null && System.Runtime.InteropServices.Marshal.IsComObject(o))
                return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            return 0;
        }

        public static IntPtr StringToHGlobalAuto(string s)
        {
            return System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(s);
        }

        public static string PtrToStringAuto(IntPtr ptr)
        {
            return System.Runtime.InteropServices.Marshal.PtrToStringAuto(ptr);
        }
    }
}
