/*
 * Tests of the adapter's About dialog through IAbount and direct control access: label texts
 * before and after proxy traffic, closing on a left click, and closing on its own.
 * ConnectionManager.ProxyConnection is static, so its values outlive a test; the first test puts
 * them back in its finally block.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Torvano.Client;
using Torvano.Client.Interfaces;
using Torvano.Client.Resources.Priradex;
using Xunit;

namespace Priradex.Tests
{
    public class AboutTests
    {
        private readonly IResourceAdapter m_Adapter = new ResourcesAdapter();

        /// <summary>
        /// The fixed 'O' and 'C' from the two state handlers are what the expected notes text shows
        /// as the equities and derivatives states.
        /// </summary>
        private IAbount OpenAbout()
        {
            return m_Adapter.GetFormAbout("U1001", typeof(AboutTests).Assembly, c => 'O', c => 'C');
        }

        private static string Text(IAbount about, string label)
        {
            // Relies on the returned IAbount being a Form. The string indexer finds a control by
            // Name and gives null when none matches, so a renamed label ends in a
            // NullReferenceException here.
            return ((Form)about).Controls[label].Text;
        }

        [Fact]
        public void AboutShowsTheAssemblyUserServerAndTraffic()
        {
            IAbount about = OpenAbout();
            try
            {
                Assert.Equal("2.5.0.7", Text(about, "lblVersion"));
                Assert.Equal("U1001", Text(about, "lblUser"));
                Assert.Equal("(C) Priradex tests", Text(about, "lbl_Copyright"));
                Assert.Equal("Server Address: http://localhost", Text(about, "lblNotes1"));
                // With no proxy available the second notes label starts empty.
                Assert.Equal("", Text(about, "lblNotes2"));

                ConnectionManager.ProxyConnection.Available = true;
                ConnectionManager.ProxyConnection.Port = 9443;
                ConnectionManager.ProxyConnection.UseSSL = true;
                ConnectionManager.ProxyConnection.BytesReceived += 2048;
                // No message loop runs here, so DoEvents pumps messages until the window refreshes
                // its notes, giving up after 5 seconds; the assertions below then report any
                // timeout.
                Stopwatch watch = Stopwatch.StartNew();
                while (Text(about, "lblNotes2") == "" && watch.ElapsedMilliseconds < 5000)
                    Application.DoEvents();

                Assert.Equal("Server Address: 127.0.0.1", Text(about, "lblNotes1"));
                // The 2048 bytes received are expected to show as 2.00 KB/s down and 0.00 up, next
                // to port 9443 and SSL.
                Assert.Equal("Proxy (port 9443, SSL)\r\nD/U: 2.00 / 0.00 KB/s (2)\r\nMsgs/s: 0\r\nEquities: O, Derivatives: C",
                    Text(about, "lblNotes2"));
            }
            finally
            {
                ConnectionManager.ProxyConnection.Available = false;
                ConnectionManager.ProxyConnection.BytesReceived = 0;
                ((Form)about).Dispose();
            }
        }

        [Fact]
        public void LeftClickClosesAboutAndFiresFormClosing()
        {
            IAbount about = OpenAbout();
            // closingOnRightClick starts true so that the first assertion passes only if the right
            // click really left closing false.
            bool closing = false, closingOnRightClick = true;
            about.FormClosing += (s, e) => closing = true;
            ((Form)about).Shown += (s, e) =>
            {
                // Sent from Shown so the dialog is up and its modal loop is running; the left
                // click ends ShowDialog.
                about.AboutGlobalMouseEvent(MouseButtons.Right, MouseButtons.None, Point.Empty, IntPtr.Zero);
                closingOnRightClick = closing;
                about.AboutGlobalMouseEvent(MouseButtons.Left, MouseButtons.None, Point.Empty, IntPtr.Zero);
            };
            about.ShowDialog();
            Assert.False(closingOnRightClick);
            Assert.True(closing);
            ((Form)about).Dispose();
        }

        [Fact]
        public void AboutClosesItselfAfterAboutThirtySeconds()
        {
            IAbount about = OpenAbout();
            // A 45-second guard closes the dialog if it never closes itself, so the test cannot
            // hang; the range 29 to 40 seconds still fails that case.
            Timer guard = new Timer { Interval = 45000 };
            guard.Tick += (s, e) => ((Form)about).Close();
            guard.Start();
            Stopwatch watch = Stopwatch.StartNew();
            about.ShowDialog();
            guard.Dispose();
            Assert.InRange(watch.Elapsed.TotalSeconds, 29, 40);
            ((Form)about).Dispose();
        }
    }
}
