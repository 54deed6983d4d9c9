using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Torvano.Client.Framework.Configuration;
using Torvano.Client.Interfaces;
using ConnectionManager = Torvano.Client.ConnectionManager;

namespace Torvano.Client.Resources.Priradex
{
    public class frmAbout : Form, IAbount
    {
        public frmAbout(string userCode, Assembly assembly, IResourceAdapter resourceAdapter, Func<char,char> equtiesStateHandler, Func<char,char> optionsStateHandler)
        {
            m_EqutiesStateHandler = equtiesStateHandler;
            m_OptionsStateHandler = optionsStateHandler;
            // The refresh timer is a field initialiser, so it can start before
            // InitializeComponent; tmrHide is created inside InitializeComponent and has to be
            // started after it.
            m_PerfTimer.Tick += m_PerfTimer_Tick;
            m_PerfTimer.Interval = 1000;
            m_PerfTimer.Start();
            FormClosing += frmAbout_FormClosing;
            InitializeComponent();
            tmrHide.Start();
            // Replaces the designer background with the embedded "Splash.back.jpg"; the Bitmap
            // copy keeps the image independent of the adapter's returned Image, which is disposed.
            using (Image splash = resourceAdapter.GetImage("Splash.back.jpg"))
                BackgroundImage = new Bitmap(splash);
            // This first call only records counter baselines, because the last values are still
            // -1, so no rate lines appear until the first tick.
            UpdateNotes();
            lblVersion.Text = assembly.GetName().Version.ToString();
            lblUser.Text = userCode;
            // GetCustomAttribute returns null when the attribute is absent, so the assembly passed
            // in must carry an AssemblyCopyrightAttribute.
            var cpr = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            lbl_Copyright.Text = cpr.Copyright;
        }

        /// <summary>
        /// Removes its own handler and stops the refresh timer so that no UpdateNotes call runs
        /// against a closing form.
        /// </summary>
        void frmAbout_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormClosing -= frmAbout_FormClosing;
            m_PerfTimer.Tick -= m_PerfTimer_Tick;
            m_PerfTimer.Stop();
        }

        private readonly Timer m_PerfTimer = new Timer();
        private readonly Func<char, char> m_EqutiesStateHandler;
        private readonly Func<char, char> m_OptionsStateHandler;
        /// <summary>
        /// -1 marks that no counter sample has been taken yet; rates are only computed once both
        /// byte baselines are set.
        /// </summary>
        private long m_LastDL = -1;
        private long m_LastMsgs = -1;
        private long m_LastUL = -1;

        private void UpdateNotes()
        {
            ConnectionManagerConfig config = (ConnectionManagerConfig)System.Configuration.ConfigurationManager.GetSection("ConnectionManagerConfig");
            string rateLines = "";
            string serverAddress = config.ProxyIpAddress; 
            string proxyAddress = config.WebProxy;
            if (!ConnectionManager.ProxyConnection.Available)
            {
                Uri uri = new Uri(proxyAddress);
                serverAddress = uri.Scheme + "://" + uri.DnsSafeHost;
            }
            if (m_LastDL != -1 && m_LastUL != -1)
            {
                // Each delta covers one 1000 ms timer interval, so dividing by 1024 gives KB per
                // second: 102,400 more bytes than the last tick shows as "100.00". The ">> 10"
                // total is whole KB, so 2,150,400 bytes shows as 2,100.
                long ddl = ConnectionManager.ProxyConnection.BytesReceived - m_LastDL;
                long dul = ConnectionManager.ProxyConnection.BytesSent - m_LastUL;
                long dmsgs = ConnectionManager.ProxyConnection.NumMsgs - m_LastMsgs;
                rateLines = string.Format("\r\nD/U: {0,4} / {1,4} KB/s ({2:###,###,###,##0})\r\nMsgs/s: {3}\r\nEquities: {4}, Derivatives: {5}",
                (ddl / 1024.0).ToString("###,###,##0.00"), (dul / 1024.0).ToString("###,###,##0.00"), (ConnectionManager.ProxyConnection.BytesReceived >>
                10), dmsgs, m_EqutiesStateHandler('S'),
                m_OptionsStateHandler('M'));
            }
            // Baselines are refreshed on every call, including the first, so each rate is measured
            // against the previous tick.
            m_LastDL = ConnectionManager.ProxyConnection.BytesReceived;
            m_LastUL = ConnectionManager.ProxyConnection.BytesSent;
            m_LastMsgs = ConnectionManager.ProxyConnection.NumMsgs;

            lblNotes1.Text = "Server Address: " + serverAddress;
            // Port and ", SSL" appear only while the proxy connection is available; the rate lines
            // are appended in either case.
            lblNotes2.Text = (!ConnectionManager.ProxyConnection.Available ? "" :
            "Proxy (port " + ConnectionManager.ProxyConnection.Port + (ConnectionManager.ProxyConnection.UseSSL ? ", SSL" : "") + ")") + rateLines;

        }

        private void m_PerfTimer_Tick(object sender, EventArgs e)
        {
            UpdateNotes();
        }

        /// <summary>
        /// Swallows key-down events so that shortcut keys are not passed through.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        int m_nTicks;
        private void tmrHide_Tick(object sender, EventArgs e)
        {
            // Started in the constructor; with a 1000 ms interval this closes after about 31 seconds.
            if (++m_nTicks > 30)
                Close();
        }

        #region IAboutImplementation
        public void AboutGlobalMouseEvent(MouseButtons buttonsDown,MouseButtons buttonsup, Point xy, IntPtr senderhandle)
        {               
            // Only a press of the left button alone closes the form; a combination such as left
            // plus right does not equal Left.
            if (buttonsDown == System.Windows.Forms.MouseButtons.Left)
            {
                Close();
            }
        }
        /// <summary>
        /// Returns true for every key, whatever the arguments.
        /// </summary>
        public bool AbountGlobalKeyPressed(Keys key, bool isdown, bool mod_shift, bool mod_ctrl, bool mod_alt)
        {
            return true;
        }
        #endregion

        #region Designer

        /// <summary>
        /// tmrHide was created with components as its container, so it is disposed here along with
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private Label lblVersionCaption;
        private Label lblVersion;
        private Label lblNotes1;
        private Label lblNotes2;
        private Label label2;
        private Timer tmrHide;
        private Label lbl_Copyright;
        private Label label3;
        private Label lblUser;


        /// <summary>
        /// KeyPreview is set below so that the form's OnKeyDown receives key presses before its
        /// child labels do.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.lblVersionCaption = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblNotes1 = new System.Windows.Forms.Label();
            this.lblNotes2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tmrHide = new System.Windows.Forms.Timer(this.components);
            this.lbl_Copyright = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblVersionCaption
            //
            this.lblVersionCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionCaption.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblVersionCaption.Location = new System.Drawing.Point(104, 130);
            this.lblVersionCaption.Name = "lblVersionCaption";
            this.lblVersionCaption.Size = new System.Drawing.Size(48, 16);
            this.lblVersionCaption.TabIndex = 1;
            this.lblVersionCaption.Text = "Version:";
            //
            // lblVersion
            //
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblVersion.Location = new System.Drawing.Point(152, 130);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(128, 16);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "1.2.3.4";
            //
            // lblNotes1
            //
            this.lblNotes1.BackColor = System.Drawing.Color.Transparent;
            this.lblNotes1.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblNotes1.Location = new System.Drawing.Point(152, 146);
            this.lblNotes1.Name = "lblNotes1";
            this.lblNotes1.Size = new System.Drawing.Size(232, 16);
            this.lblNotes1.TabIndex = 3;
            //
            // lblNotes2
            //
            this.lblNotes2.BackColor = System.Drawing.Color.Transparent;
            this.lblNotes2.ForeColor = System.Drawing.Color.White;
            this.lblNotes2.Location = new System.Drawing.Point(152, 162);
            this.lblNotes2.Name = "lblNotes2";
            this.lblNotes2.Size = new System.Drawing.Size(232, 66);
            this.lblNotes2.TabIndex = 3;
            //
            // label2
            //
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Location = new System.Drawing.Point(104, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Notes:";
            //
            // tmrHide
            //
            this.tmrHide.Interval = 1000;
            this.tmrHide.Tick += new System.EventHandler(this.tmrHide_Tick);
            //
            // lbl_Copyright
            //
            this.lbl_Copyright.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Copyright.ForeColor = System.Drawing.Color.White;
            this.lbl_Copyright.Location = new System.Drawing.Point(152, 232);
            this.lbl_Copyright.Name = "lbl_Copyright";
            this.lbl_Copyright.Size = new System.Drawing.Size(200, 16);
            this.lbl_Copyright.TabIndex = 5;
            this.lbl_Copyright.Text = "(C) Example Software 2007. All rights reserved.";
            //
            // label3
            //
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(104, 215);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "User:";
            //
            // lblUser
            //
            this.lblUser.BackColor = System.Drawing.Color.Transparent;
            this.lblUser.ForeColor = System.Drawing.Color.White;
            this.lblUser.Location = new System.Drawing.Point(152, 215);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(128, 16);
            this.lblUser.TabIndex = 7;
            //
            // frmAbout
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(407, 260);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_Copyright);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblNotes1);
            this.Controls.Add(this.lblNotes2);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblVersionCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmAbout";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Explicit implementation that forwards to Form.ShowDialog, so the form runs modally.
        /// </summary>
        DialogResult IAbount.ShowDialog()
        {
            return ShowDialog();
        }

        /// <summary>
        /// Forwards subscriptions to the form's own FormClosing event, so interface subscribers are
        /// notified on the same event as the form's own closing handler.
        /// </summary>
        event FormClosingEventHandler IAbount.FormClosing
        {
            add
            {
                FormClosing += value;
            }
            remove
            {
                FormClosing -= value;
            }
        }
    }
}
