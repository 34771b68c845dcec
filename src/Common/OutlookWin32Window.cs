using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZennoRel.Common
{
    /// <summary>
    /// An Outlook explorer or inspector window as the owner of the add-in's forms.
    /// </summary>
    public class OutlookWin32Window : IWin32Window
    {
        public OutlookWin32Window(object outlookWindow)
        {
            IOleWindow oleWindow = outlookWindow as IOleWindow;
            if (oleWindow != null)
                Handle = oleWindow.GetWindow();
        }

        /// <summary>
        /// The window's HWND; IntPtr.Zero when the window has none (no owner).
        /// </summary>
        public IntPtr Handle { get; private set; }

        [ComImport]
        [Guid("00000114-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IOleWindow
        {
            IntPtr GetWindow();

            void ContextSensitiveHelp([MarshalAs(UnmanagedType.Bool)] bool fEnterMode);
        }
    }
}
