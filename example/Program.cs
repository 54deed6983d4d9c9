/*
 * Runs the adapter outside its host: it prints two of its texts, then opens the About dialog with
 * this Program installed as an application message filter, so clicks and key downs in the app's
 * message loop reach the window.
 */
using System;
using System.Windows.Forms;
using Torvano.Client.Interfaces;
using Torvano.Client.Resources.Priradex;

namespace Priradex.Example
{
    /// <summary>
    /// Does the host's part: loads the adapter, reads it through IResourceAdapter and opens its
    /// About window, handing it mouse and key downs as the host's global hooks would.
    /// </summary>
    internal class Program : IMessageFilter
    {
        /// <summary>
        /// Standard Win32 message codes for a key down, a left button down and a right button down.
        /// </summary>
        private const int WM_KEYDOWN = 0x100, WM_LBUTTONDOWN = 0x201, WM_RBUTTONDOWN = 0x204;
        private readonly IAbount m_About;

        private Program(IAbount about)
        {
            m_About = about;
        }

        /// <summary>
        /// Returning true stops a message from being dispatched. Only a key down can do that, and
        /// then only when the About window's key handler returns true; mouse downs are always
        /// passed on.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN)
                m_About.AboutGlobalMouseEvent(m.Msg == WM_LBUTTONDOWN ? MouseButtons.Left : MouseButtons.Right, MouseButtons.None, Control.MousePosition, m.HWnd);
            else if (m.Msg == WM_KEYDOWN)
                return m_About.AbountGlobalKeyPressed((Keys)m.WParam, true, Control.ModifierKeys.HasFlag(Keys.Shift), Control.ModifierKeys.HasFlag(Keys.Control), Control.ModifierKeys.HasFlag(Keys.Alt));
            return false;
        }

        [STAThread]
        private static void Main(string[] args)
        {
            IResourceAdapter adapter = new ResourcesAdapter();
            Console.WriteLine("Gold menu: " + adapter.GetGoldStrategy().MenuTitle);
            Console.WriteLine("Cash remainder: " + adapter.GetCashRemainderText());

            // Needs at least one command-line argument, which is used as the user code; the two
            // state handlers ignore their input and always give 'O' and 'C'.
            IAbount about = adapter.GetFormAbout(args[0], typeof(Program).Assembly, state => 'O', state => 'C');
            about.FormClosing += (sender, e) => Console.WriteLine("About window closed (" + e.CloseReason + ")");
            // Added before ShowDialog so the dialog's modal loop runs this filter.
            Application.AddMessageFilter(new Program(about));
            about.ShowDialog();
        }
    }
}
