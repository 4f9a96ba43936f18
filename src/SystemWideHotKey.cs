/*
 * Registers and releases system-wide hot keys through user32. A Keys value that packs modifiers
 * with a key code is split apart. Its Alt, Control and Shift flags become the native modifier
 * bits, and its Keys.KeyCode part becomes the virtual-key code.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ColorVeil
{
    internal static class SystemWideHotKey
    {
        private const int MOD_ALT = 0x1;
        private const int MOD_CONTROL = 0x2;
        private const int MOD_SHIFT = 0x4;

        [DllImport("user32.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
        private static extern bool NativeRegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey", SetLastError = true)]
        private static extern bool NativeUnregisterHotKey(IntPtr hWnd, int id);

        public static bool RegisterHotKey(IntPtr hWnd, Keys key, int id)
        {
            int modifiers = 0;
            if ((key & Keys.Alt) == Keys.Alt)
            {
                modifiers |= MOD_ALT;
            }
            if ((key & Keys.Control) == Keys.Control)
            {
                modifiers |= MOD_CONTROL;
            }
            if ((key & Keys.Shift) == Keys.Shift)
            {
                modifiers |= MOD_SHIFT;
            }

            // For Control|Alt|V the modifiers come to 0x3 (MOD_CONTROL 0x2 plus MOD_ALT 0x1) and
            // the key code to Keys.V, because the modifier flags lie outside the KeyCode mask.
            return NativeRegisterHotKey(hWnd, id, modifiers, (int)(key & Keys.KeyCode));
        }

        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            return NativeUnregisterHotKey(hWnd, id);
        }
    }
}
