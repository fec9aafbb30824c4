/*
 * Copies every file from a repository folder into the application's startup folder, recursing into
 * subfolders, while showing the current file name and a progress bar. GetLatestVersion reads the
 * FileRepository setting, clears the stored error and calls GetFiles. GetFiles raises the progress
 * bar's maximum as it enters each folder, because the total file count is never computed in
 * advance. All copying runs on the UI thread, so the window is repainted through
 * Application.DoEvents calls, and only the last copy failure is reported once copying is done.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.ComponentModel;
using System.Drawing;

namespace Updater
{
    public class MainWindow : Form
    {
        private Label lblCopyPrefix;
        private IContainer components = null;
        /// <summary>
        /// Holds only the most recent copy exception, since each failure overwrites it;
        /// GetLatestVersion resets it to null before copying starts.
        /// </summary>
        private Exception copyError;
        private ProgressBar pbCopyStatus;
        private PictureBox pictureBox1;

        public MainWindow()
        {
            InitializeComponent();
        }

        #region Private Methods

        /// <summary>
        /// Each call adds only this folder's direct file count to the maximum, so with 3 root files
        /// and 2 in a subfolder the maximum is 3 until the subfolder is entered, then 5.
        /// </summary>
        private void GetFiles(string networkPath, string localPath)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(networkPath);
                pbCopyStatus.Minimum = 0;
                // Both branches give the same result when the maximum is 0; the form's Load
                // handler sets it to 0 so that the first call starts from an empty count.
                if (this.pbCopyStatus.Maximum > 0)
                    this.pbCopyStatus.Maximum += di.GetFiles().Length;
                else
                    this.pbCopyStatus.Maximum = di.GetFiles().Length;
                foreach (FileSystemInfo file in di.GetFileSystemInfos())
                {
                    try
                    {
                        if ((file.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                        {
                            string localFile = localPath + @"\" + Path.GetFileName(file.FullName);
                            // Existing local files are overwritten; on failure the error is kept
                            // and the progress step is skipped, so the bar can stop short of its
                            // maximum.
                            try { File.Copy(file.FullName, localFile, true); }
                            catch (Exception ex) { copyError = ex; continue; }
                            // Lets the form repaint the label and progress bar between copies,
                            // because this loop blocks the UI thread.
                            Application.DoEvents();
                            lblCopyPrefix.Text = Path.GetFileName(file.FullName);
                            Application.DoEvents();
                            pbCopyStatus.Increment(1);
                            Application.DoEvents();
                        }
                        else
                        {
                            // Adds a trailing backslash only when one is missing, so the subfolder
                            // name is joined to the path exactly once.
                            string localdir = localPath.EndsWith(@"\") ? localPath : localPath + @"\";
                            localdir += Path.GetFileName(file.FullName);
                            Directory.CreateDirectory(localdir);
                            // Mirrors the subfolder locally before recursing, so its files have a
                            // destination to be copied into.
                            GetFiles(file.FullName, localdir);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        public void GetLatestVersion()
        {
            Application.UseWaitCursor = true;
            string sourcePath = string.Empty;

            sourcePath = ConfigurationManager.AppSettings["FileRepository"];

            copyError = null;
            GetFiles(sourcePath, Application.StartupPath);

            Application.UseWaitCursor = false;
            // Only the last failure's message is shown, even if several files failed.
            if (copyError != null)
                MessageBox.Show("Could not copy all files from the repository." + Environment.NewLine + copyError.Message, "Error Updating Application", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void LauncherForm_Load(object sender, EventArgs e)
        {
            pbCopyStatus.Maximum = 0;
            Application.DoEvents();
        }

        #endregion



        #region Designer Generated

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.lblCopyPrefix = new System.Windows.Forms.Label();
            this.pbCopyStatus = new System.Windows.Forms.ProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCopyPrefix
            // 
            this.lblCopyPrefix.AutoSize = true;
            this.lblCopyPrefix.Location = new System.Drawing.Point(9, 136);
            this.lblCopyPrefix.Name = "lblCopyPrefix";
            this.lblCopyPrefix.Size = new System.Drawing.Size(80, 13);
            this.lblCopyPrefix.TabIndex = 5;
            this.lblCopyPrefix.Text = "Updating files...";
            // 
            // pbCopyStatus
            // 
            this.pbCopyStatus.Location = new System.Drawing.Point(12, 168);
            this.pbCopyStatus.Name = "pbCopyStatus";
            this.pbCopyStatus.Size = new System.Drawing.Size(490, 23);
            this.pbCopyStatus.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.ErrorImage")));
            this.pictureBox1.Image = global::Updater.Properties.Resources.Miralor_small;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(490, 109);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(516, 205);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblCopyPrefix);
            this.Controls.Add(this.pbCopyStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Miralor  Updater";
            this.Load += new System.EventHandler(this.LauncherForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
