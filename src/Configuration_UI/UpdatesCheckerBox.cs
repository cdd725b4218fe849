/*
 * Shows the result of one update check in a fixed-size dialog. The constructor first builds the
 * controls through InitializeComponent, then picks the message from the CheckerResponse type. The
 * link label shows only when a newer release exists. Clicking the link opens the product site, and
 * any failure is reported in a message box. The OK button, Enter or Escape closes the form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using VisualDocs.Info;

namespace VisualDocs.Configuration_UI
{ // begin class UpdatesCheckerBox

/// <summary>
/// Says what an update check found: no connection, an answer that could not be read, this release
/// is the latest, or the number of the newer release with a link to the product's site. Shown by
/// the Updates page's "Check now" and by the package at start-up.
/// </summary>
public class UpdatesCheckerBox : Form
{
    private IContainer components = null;
    private Label m_messageLabel;
    private LinkLabel m_urlLinkLabel;
    private Button m_okButton;

    public UpdatesCheckerBox(CheckerResponse checkerResponse)
    {
        // The fields stay null until InitializeComponent creates the controls, so this call must
        // come before any of them is touched.
        InitializeComponent();

        // The installed release number is trimmed the same way as the latest release number, so
        // both read alike in the out-of-date message.
        String installed = AssemblyInfoCollector.trimReleaseNumber(AssemblyInfoCollector.RELEASENUMBER);
        // Only the OutOfDate case shows the link again. A response type outside the four cases
        // leaves the message empty and the link hidden.
        m_urlLinkLabel.Visible = false;

        switch (checkerResponse.m_type)
        {
            case CheckerResponse.CheckerResponseType.NoConnection:
                m_messageLabel.Text =
                    "The update server could not be reached. Please check that an Internet " +
                    "connection is available and try again.";
                break;

            case CheckerResponse.CheckerResponseType.InvalidResponse:
                m_messageLabel.Text =
                    "The update server's answer could not be understood. Please try again later.";
                break;

            case CheckerResponse.CheckerResponseType.UpToDate:
                m_messageLabel.Text =
                    "Visual Docs is up to date: version " + installed + " is the latest release.";
                break;

            case CheckerResponse.CheckerResponseType.OutOfDate:
                m_messageLabel.Text =
                    "A newer release of Visual Docs is available: version " +
                    AssemblyInfoCollector.trimReleaseNumber(checkerResponse.m_latestVDReleaseNumber) +
                    " (installed: " + installed + "). It can be downloaded from:";
                // Only the URL shows as link text, but the click handler opens
                // AssemblyInfoCollector.URL itself, not the label's text.
                m_urlLinkLabel.Text = AssemblyInfoCollector.URL;
                m_urlLinkLabel.Visible = true;
                break;
        } // switch
    } // end constructor

    private void urlLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            // The exception's message goes into a message box instead of escaping the click
            // handler.
            Process.Start(AssemblyInfoCollector.URL);
        } // try
        catch (Exception exception)
        {
            MessageBox.Show
                ("An error occurred trying to visit " + AssemblyInfoCollector.URL + "." +
                Environment.NewLine + Environment.NewLine + exception.Message);
        } // catch
    } // urlLinkLabel_LinkClicked()

    private void okButton_Click(object sender, EventArgs e)
    {
        Close();
    } // okButton_Click()

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    } // Dispose()

    #region Windows Form Designer generated code

    /// <summary>
    /// The OK button is both AcceptButton and CancelButton, so Enter and Escape close the form just
    /// like a click. TopMost keeps the dialog above other windows.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_messageLabel = new Label();
        this.m_urlLinkLabel = new LinkLabel();
        this.m_okButton = new Button();
        this.SuspendLayout();
        //
        // m_messageLabel
        //
        this.m_messageLabel.Location = new Point(12, 12);
        this.m_messageLabel.Name = "m_messageLabel";
        this.m_messageLabel.Size = new Size(320, 45);
        this.m_messageLabel.TabIndex = 0;
        //
        // m_urlLinkLabel
        //
        this.m_urlLinkLabel.AutoSize = true;
        this.m_urlLinkLabel.Location = new Point(12, 60);
        this.m_urlLinkLabel.Name = "m_urlLinkLabel";
        this.m_urlLinkLabel.Size = new Size(102, 13);
        this.m_urlLinkLabel.TabIndex = 1;
        this.m_urlLinkLabel.TabStop = true;
        this.m_urlLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.urlLinkLabel_LinkClicked);
        //
        // m_okButton
        //
        this.m_okButton.Location = new Point(257, 86);
        this.m_okButton.Name = "m_okButton";
        this.m_okButton.Size = new Size(75, 23);
        this.m_okButton.TabIndex = 2;
        this.m_okButton.Text = "OK";
        this.m_okButton.UseVisualStyleBackColor = true;
        this.m_okButton.Click += new EventHandler(this.okButton_Click);
        //
        // UpdatesCheckerBox
        //
        this.AcceptButton = this.m_okButton;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.m_okButton;
        this.ClientSize = new Size(344, 120);
        this.Controls.Add(this.m_messageLabel);
        this.Controls.Add(this.m_urlLinkLabel);
        this.Controls.Add(this.m_okButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "UpdatesCheckerBox";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Visual Docs Updates";
        this.TopMost = true;
        this.ResumeLayout(false);
        this.PerformLayout();
    } // InitializeComponent()

    #endregion

} // end class UpdatesCheckerBox

} // end namespace VisualDocs.Configuration_UI
