/*
 * Forwards every call unchanged to the MessageBox.Show overload with the same parameters, always
 * passing the owner so the box is modal to that window. The four overloads build up in order:
 * first buttons, then an icon, then a default button. Each returns the DialogResult of the button
 * the user pressed.
 */
using System;
using System.Windows.Forms;

namespace ArchManagerNs
{
    /// <summary>
    /// Message boxes shown over their owner window, whether that is a form or the main window.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
