/*
 * Asks for a licence key and passes it, trimmed, to ActivationData.validate on the UI thread, with
 * a wait cursor shown while the call runs. Each time the dialog is shown, the key box is refilled
 * from the stored registration key, and Activate stays enabled only while the trimmed text is not
 * empty. A true result closes the dialog with OK; the Close button and Escape close it with
 * Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VisualDocs.Info;

namespace VisualDocs.Configuration_UI
{ // begin class ProductActivationDialog

/// <summary>
/// The Registration page's "Enter License Key...": takes a licence key and activates it through
/// ActivationData.validate, which asks the licensing portal and reports its answer itself.
/// </summary>
public class ProductActivationDialog : Form
{
    /// <summary>
    /// The caller's object, returned unchanged by the ActivationData property, so the caller can
    /// read what validate stored.
    /// </summary>
    private ActivationData m_activationData;

    private IContainer components = null;
    private Label m_keyLabel;
    private TextBox m_keyTextBox;
    private FlowLayoutPanel m_activateCloseLayoutPanel;
    private Button m_activateButton;
    private Button m_closeButton;

    public ProductActivationDialog(ActivationData activationData)
    {
        InitializeComponent();

        m_activationData = activationData;
    } // end constructor

    /// <summary>
    /// The licence data this dialog activates; validate updates it in place.
    /// </summary>
    public ActivationData ActivationData
    {
        get { return m_activationData; }
    } // ActivationData

    protected override void OnVisibleChanged(EventArgs e)
    {
        if (Visible)
        {
            // Setting Text raises TextChanged, so Activate becomes enabled at once when a
            // non-blank key is already stored.
            m_keyTextBox.Text = m_activationData.m_registrationKey;
            m_keyTextBox.SelectAll();
            m_keyTextBox.Focus();
        } // if
        base.OnVisibleChanged(e);
    } // OnVisibleChanged()

    private void keyTextBox_TextChanged(object sender, EventArgs e)
    {
        // A key made only of spaces counts as empty and keeps Activate disabled.
        m_activateButton.Enabled = (m_keyTextBox.Text.Trim() != "");
    } // keyTextBox_TextChanged()

    /// <summary>
    /// A successful activation closes the dialog; a refused one keeps it open for another try.
    /// </summary>
    private void activateButton_Click(object sender, EventArgs e)
    {
        // validate blocks the UI thread until it returns, so the wait cursor stays up for the
        // whole call.
        Cursor = Cursors.WaitCursor;
        bool activated = m_activationData.validate(m_keyTextBox.Text.Trim());
        Cursor = Cursors.Default;

        if (activated)
        {
            DialogResult = DialogResult.OK;
            Close();
        } // if
    } // activateButton_Click()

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
    /// Activate starts disabled and is enabled only by keyTextBox_TextChanged.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_keyLabel = new Label();
        this.m_keyTextBox = new TextBox();
        this.m_activateCloseLayoutPanel = new FlowLayoutPanel();
        this.m_activateButton = new Button();
        this.m_closeButton = new Button();
        this.m_activateCloseLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        //
        // m_keyLabel
        //
        this.m_keyLabel.AutoSize = true;
        this.m_keyLabel.Location = new Point(12, 15);
        this.m_keyLabel.Name = "m_keyLabel";
        this.m_keyLabel.Size = new Size(68, 13);
        this.m_keyLabel.TabIndex = 0;
        this.m_keyLabel.Text = "License key:";
        //
        // m_keyTextBox
        //
        this.m_keyTextBox.Location = new Point(90, 12);
        this.m_keyTextBox.Name = "m_keyTextBox";
        this.m_keyTextBox.Size = new Size(280, 20);
        this.m_keyTextBox.TabIndex = 1;
        this.m_keyTextBox.TextChanged += new EventHandler(this.keyTextBox_TextChanged);
        //
        // m_activateCloseLayoutPanel
        //
        this.m_activateCloseLayoutPanel.Controls.Add(this.m_closeButton);
        this.m_activateCloseLayoutPanel.Controls.Add(this.m_activateButton);
        this.m_activateCloseLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
        this.m_activateCloseLayoutPanel.Location = new Point(12, 46);
        this.m_activateCloseLayoutPanel.Name = "m_activateCloseLayoutPanel";
        this.m_activateCloseLayoutPanel.Size = new Size(358, 29);
        this.m_activateCloseLayoutPanel.TabIndex = 2;
        //
        // m_closeButton
        //
        this.m_closeButton.DialogResult = DialogResult.Cancel;
        this.m_closeButton.Margin = new Padding(0);
        this.m_closeButton.Name = "m_closeButton";
        this.m_closeButton.Size = new Size(75, 23);
        this.m_closeButton.TabIndex = 1;
        this.m_closeButton.Text = "Close";
        this.m_closeButton.UseVisualStyleBackColor = true;
        //
        // m_activateButton
        //
        this.m_activateButton.Enabled = false;
        this.m_activateButton.Margin = new Padding(0, 0, 6, 0);
        this.m_activateButton.Name = "m_activateButton";
        this.m_activateButton.Size = new Size(75, 23);
        this.m_activateButton.TabIndex = 0;
        this.m_activateButton.Text = "Activate";
        this.m_activateButton.UseVisualStyleBackColor = true;
        this.m_activateButton.Click += new EventHandler(this.activateButton_Click);
        //
        // ProductActivationDialog
        //
        this.AcceptButton = this.m_activateButton;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.m_closeButton;
        this.ClientSize = new Size(382, 84);
        this.Controls.Add(this.m_keyLabel);
        this.Controls.Add(this.m_keyTextBox);
        this.Controls.Add(this.m_activateCloseLayoutPanel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProductActivationDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Product Activation";
        this.m_activateCloseLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    } // InitializeComponent()

    #endregion

} // end class ProductActivationDialog

} // end namespace VisualDocs.Configuration_UI
