/*
 * Shows the four steps of an activation, each with a bullet mark and grey text, above a progress
 * bar. The public progressMarkNDone methods each turn their step's mark into a green check, set
 * the step's text to normal colour and bold, move the bar to N times 25 and repaint at once.
 * Nothing enforces the order of these calls, so the bar shows the last step marked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VisualDocs.Configuration_UI
{ // begin class ProductActivationProgressBox

/// <summary>
/// Shown by ActivationData.validate while it activates a key: its four steps, greyed until
/// validate marks each done, and a bar that fills a quarter per step. validate refreshes the box
/// itself, as it runs on the UI thread.
/// </summary>
public class ProductActivationProgressBox : Form
{
    private IContainer components = null;
    private Label m_step1Label;
    private Label m_step2Label;
    private Label m_step3Label;
    private Label m_step4Label;
    private Label m_step1MarkLabel;
    private Label m_step2MarkLabel;
    private Label m_step3MarkLabel;
    private Label m_step4MarkLabel;
    private ProgressBar m_progressBar;

    public ProductActivationProgressBox()
    {
        InitializeComponent();
    } // end constructor

    /// <summary>
    /// The bar keeps its default range of 0 to 100, so steps 1 to 4 give 25, 50, 75 and 100.
    /// Refresh repaints the changed labels and bar right away rather than waiting for the next
    /// paint message.
    /// </summary>
    private void markDone(Label stepLabel, Label markLabel, int stepNumber)
    {
        markLabel.Text = "\u2714";
        markLabel.ForeColor = Color.Green;
        stepLabel.ForeColor = SystemColors.ControlText;
        stepLabel.Font = new Font(stepLabel.Font, FontStyle.Bold);
        m_progressBar.Value = stepNumber * 25;
        Refresh();
    } // markDone()

    /// <summary>System data collected.</summary>
    public void progressMark1Done()
    {
        markDone(m_step1Label, m_step1MarkLabel, 1);
    } // progressMark1Done()

    /// <summary>Activation request prepared.</summary>
    public void progressMark2Done()
    {
        markDone(m_step2Label, m_step2MarkLabel, 2);
    } // progressMark2Done()

    /// <summary>Licensing server answered.</summary>
    public void progressMark3Done()
    {
        markDone(m_step3Label, m_step3MarkLabel, 3);
    } // progressMark3Done()

    /// <summary>Product activated.</summary>
    public void progressMark4Done()
    {
        markDone(m_step4Label, m_step4MarkLabel, 4);
    } // progressMark4Done()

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
    /// ControlBox is false and the form has no buttons, so it offers no title-bar or button control
    /// for closing it; it stays topmost and centred on the screen.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_step1MarkLabel = new Label();
        this.m_step2MarkLabel = new Label();
        this.m_step3MarkLabel = new Label();
        this.m_step4MarkLabel = new Label();
        this.m_step1Label = new Label();
        this.m_step2Label = new Label();
        this.m_step3Label = new Label();
        this.m_step4Label = new Label();
        this.m_progressBar = new ProgressBar();
        this.SuspendLayout();
        //
        // m_step1MarkLabel
        //
        this.m_step1MarkLabel.Location = new Point(12, 12);
        this.m_step1MarkLabel.Name = "m_step1MarkLabel";
        this.m_step1MarkLabel.Size = new Size(20, 20);
        this.m_step1MarkLabel.TabIndex = 0;
        this.m_step1MarkLabel.Text = "\u2022";
        this.m_step1MarkLabel.TextAlign = ContentAlignment.MiddleCenter;
        //
        // m_step1Label
        //
        this.m_step1Label.ForeColor = SystemColors.GrayText;
        this.m_step1Label.Location = new Point(36, 12);
        this.m_step1Label.Name = "m_step1Label";
        this.m_step1Label.Size = new Size(240, 20);
        this.m_step1Label.TabIndex = 0;
        this.m_step1Label.Text = "System data collected";
        this.m_step1Label.TextAlign = ContentAlignment.MiddleLeft;
        //
        // m_step2MarkLabel
        //
        this.m_step2MarkLabel.Location = new Point(12, 36);
        this.m_step2MarkLabel.Name = "m_step2MarkLabel";
        this.m_step2MarkLabel.Size = new Size(20, 20);
        this.m_step2MarkLabel.TabIndex = 0;
        this.m_step2MarkLabel.Text = "\u2022";
        this.m_step2MarkLabel.TextAlign = ContentAlignment.MiddleCenter;
        //
        // m_step2Label
        //
        this.m_step2Label.ForeColor = SystemColors.GrayText;
        this.m_step2Label.Location = new Point(36, 36);
        this.m_step2Label.Name = "m_step2Label";
        this.m_step2Label.Size = new Size(240, 20);
        this.m_step2Label.TabIndex = 0;
        this.m_step2Label.Text = "Activation request prepared";
        this.m_step2Label.TextAlign = ContentAlignment.MiddleLeft;
        //
        // m_step3MarkLabel
        //
        this.m_step3MarkLabel.Location = new Point(12, 60);
        this.m_step3MarkLabel.Name = "m_step3MarkLabel";
        this.m_step3MarkLabel.Size = new Size(20, 20);
        this.m_step3MarkLabel.TabIndex = 0;
        this.m_step3MarkLabel.Text = "\u2022";
        this.m_step3MarkLabel.TextAlign = ContentAlignment.MiddleCenter;
        //
        // m_step3Label
        //
        this.m_step3Label.ForeColor = SystemColors.GrayText;
        this.m_step3Label.Location = new Point(36, 60);
        this.m_step3Label.Name = "m_step3Label";
        this.m_step3Label.Size = new Size(240, 20);
        this.m_step3Label.TabIndex = 0;
        this.m_step3Label.Text = "Licensing server answered";
        this.m_step3Label.TextAlign = ContentAlignment.MiddleLeft;
        //
        // m_step4MarkLabel
        //
        this.m_step4MarkLabel.Location = new Point(12, 84);
        this.m_step4MarkLabel.Name = "m_step4MarkLabel";
        this.m_step4MarkLabel.Size = new Size(20, 20);
        this.m_step4MarkLabel.TabIndex = 0;
        this.m_step4MarkLabel.Text = "\u2022";
        this.m_step4MarkLabel.TextAlign = ContentAlignment.MiddleCenter;
        //
        // m_step4Label
        //
        this.m_step4Label.ForeColor = SystemColors.GrayText;
        this.m_step4Label.Location = new Point(36, 84);
        this.m_step4Label.Name = "m_step4Label";
        this.m_step4Label.Size = new Size(240, 20);
        this.m_step4Label.TabIndex = 0;
        this.m_step4Label.Text = "Product activated";
        this.m_step4Label.TextAlign = ContentAlignment.MiddleLeft;
        //
        // m_progressBar
        //
        this.m_progressBar.Location = new Point(12, 114);
        this.m_progressBar.Name = "m_progressBar";
        this.m_progressBar.Size = new Size(264, 16);
        this.m_progressBar.TabIndex = 0;
        //
        // ProductActivationProgressBox
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(288, 142);
        this.ControlBox = false;
        this.Controls.Add(this.m_step1MarkLabel);
        this.Controls.Add(this.m_step1Label);
        this.Controls.Add(this.m_step2MarkLabel);
        this.Controls.Add(this.m_step2Label);
        this.Controls.Add(this.m_step3MarkLabel);
        this.Controls.Add(this.m_step3Label);
        this.Controls.Add(this.m_step4MarkLabel);
        this.Controls.Add(this.m_step4Label);
        this.Controls.Add(this.m_progressBar);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProductActivationProgressBox";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Activating Visual Docs";
        this.TopMost = true;
        this.ResumeLayout(false);
    } // InitializeComponent()

    #endregion

} // end class ProductActivationProgressBox

} // end namespace VisualDocs.Configuration_UI
