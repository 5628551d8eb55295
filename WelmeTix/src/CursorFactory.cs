/*
 * Builds a WinForms Cursor from a cursor file through the Win32 LoadCursorFromFileW call.
 */
namespace WelmeTix
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    public class CursorFactory
    {
        [DllImport("user32.dll", CharSet=CharSet.Unicode, EntryPoint="LoadCursorFromFileW")]
        private static extern IntPtr LoadCursorFromFile(string str);

        public static Cursor Create(string filename)
        {
            // Any failure, whether a zero handle or an exception from the native call, is caught
            // below, so callers get null and must check for it.
            Cursor cursor = null;
            try
            {
                IntPtr hCursor = LoadCursorFromFile(filename);
                if (!IntPtr.Zero.Equals(hCursor))
                {
                    cursor = new Cursor(hCursor);
                }
                else
                {
                    throw new ApplicationException("Could not create cursor from file " + filename);
                }
            }
            catch
            {
            }
            return cursor;
        }
    }
}
