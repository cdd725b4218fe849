using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VisualDocs.Configuration;

namespace VisualDocs.Configuration_UI
{ // begin class Library

/// <summary>
/// "Add from library": lists the predefined style rules of the configuration's library under
/// their categories, shows the selected rule's description, and adds a copy of it to the rules
/// being edited in the configuration dialog.
/// </summary>
public class Library : Form
{
    private VisualDocs.Configuration.Configuration m_configuration;
    private BindingSource m_styleRuleBindingSource;

    private IContainer components = null;
    private TreeView m_libraryTreeView;
    private Label m_rulesLabel;
    private Label m_descriptionLabel;
    private TextBox m_descriptionTextBox;
    private FlowLayoutPanel m_addCloseLayoutPanel;
    private Button m_addButton;
    private Button m_closeButton;

    /// <summary>
    /// The binding source is the configuration dialog's list of style rules; added rules go
    /// there, not into the configuration, so that the dialog's Cancel drops them too.
    /// </summary>
    public Library
        (
        VisualDocs.Configuration.Configuration configuration,
        BindingSource styleRuleBindingSource
        )
    {
        InitializeComponent();

        m_configuration             = configuration;
        m_styleRuleBindingSource    = styleRuleBindingSource;

        fillTree();
    } // end constructor

    /// <summary>
    /// One node per category, in the order the categories first appear in the library, each
    /// holding its rules in library order. A rule node carries its rule in Tag.
    /// </summary>
    private void fillTree()
    {
        m_libraryTreeView.BeginUpdate();
        m_libraryTreeView.Nodes.Clear();
        foreach (StyleRule rule in m_configuration.m_library.m_styleRules)
        {
            String category = String.IsNullOrEmpty(rule.CATEGORY) ? "Other" : rule.CATEGORY;
            TreeNode categoryNode = m_libraryTreeView.Nodes[category];
            if (categoryNode == null)
            {
                categoryNode = m_libraryTreeView.Nodes.Add(category, category);
            } // if

            TreeNode ruleNode = categoryNode.Nodes.Add(rule.ID, rule.ID);
            ruleNode.Tag = rule;
        } // foreach
        m_libraryTreeView.ExpandAll();
        m_libraryTreeView.EndUpdate();

        showSelectedRule();
    } // fillTree()

    private StyleRule selectedRule()
    {
        TreeNode node = m_libraryTreeView.SelectedNode;
        return (node == null) ? null : node.Tag as StyleRule;
    } // selectedRule()

    private void showSelectedRule()
    {
        StyleRule rule = selectedRule();
        m_descriptionTextBox.Text = (rule == null) ? "" : rule.COMMENTS;
        m_addButton.Enabled = (rule != null);
    } // showSelectedRule()

    /// <summary>
    /// Adds a clone of the selected library rule at the top of the dialog's list and makes it the
    /// current rule, as the dialog does for a new rule. The library's own rule stays untouched.
    /// </summary>
    private void addSelectedRule()
    {
        StyleRule rule = selectedRule();
        if (rule == null)
        {
            return;
        } // if

        StyleRule clonedRule = (StyleRule)rule.Clone();
        m_styleRuleBindingSource.Insert(0, clonedRule);
        // Moving the position raises CurrentChanged, so the dialog writes back the rule it showed
        // and loads the added one.
        m_styleRuleBindingSource.Position = m_styleRuleBindingSource.IndexOf(clonedRule);

        DialogResult = DialogResult.OK;
        Close();
    } // addSelectedRule()

    private void libraryTreeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
        showSelectedRule();
    } // libraryTreeView_AfterSelect()

    private void libraryTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        if (e.Node.Tag is StyleRule)
        {
            addSelectedRule();
        } // if
    } // libraryTreeView_NodeMouseDoubleClick()

    private void addButton_Click(object sender, EventArgs e)
    {
        addSelectedRule();
    } // addButton_Click()

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    } // Dispose()

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        this.m_libraryTreeView = new TreeView();
        this.m_rulesLabel = new Label();
        this.m_descriptionLabel = new Label();
        this.m_descriptionTextBox = new TextBox();
        this.m_addCloseLayoutPanel = new FlowLayoutPanel();
        this.m_addButton = new Button();
        this.m_closeButton = new Button();
        this.m_addCloseLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        //
        // m_rulesLabel
        //
        this.m_rulesLabel.AutoSize = true;
        this.m_rulesLabel.Location = new Point(12, 9);
        this.m_rulesLabel.Name = "m_rulesLabel";
        this.m_rulesLabel.Size = new Size(96, 13);
        this.m_rulesLabel.TabIndex = 0;
        this.m_rulesLabel.Text = "Predefined style rules:";
        //
        // m_libraryTreeView
        //
        this.m_libraryTreeView.HideSelection = false;
        this.m_libraryTreeView.Location = new Point(12, 27);
        this.m_libraryTreeView.Name = "m_libraryTreeView";
        this.m_libraryTreeView.ShowLines = false;
        this.m_libraryTreeView.Size = new Size(400, 200);
        this.m_libraryTreeView.TabIndex = 1;
        this.m_libraryTreeView.AfterSelect += new TreeViewEventHandler(this.libraryTreeView_AfterSelect);
        this.m_libraryTreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.libraryTreeView_NodeMouseDoubleClick);
        //
        // m_descriptionLabel
        //
        this.m_descriptionLabel.AutoSize = true;
        this.m_descriptionLabel.Location = new Point(12, 236);
        this.m_descriptionLabel.Name = "m_descriptionLabel";
        this.m_descriptionLabel.Size = new Size(63, 13);
        this.m_descriptionLabel.TabIndex = 2;
        this.m_descriptionLabel.Text = "Description:";
        //
        // m_descriptionTextBox
        //
        this.m_descriptionTextBox.BackColor = SystemColors.ControlLight;
        this.m_descriptionTextBox.Location = new Point(12, 254);
        this.m_descriptionTextBox.Multiline = true;
        this.m_descriptionTextBox.Name = "m_descriptionTextBox";
        this.m_descriptionTextBox.ReadOnly = true;
        this.m_descriptionTextBox.ScrollBars = ScrollBars.Vertical;
        this.m_descriptionTextBox.Size = new Size(400, 100);
        this.m_descriptionTextBox.TabIndex = 3;
        this.m_descriptionTextBox.TabStop = false;
        //
        // m_addCloseLayoutPanel
        //
        this.m_addCloseLayoutPanel.Controls.Add(this.m_closeButton);
        this.m_addCloseLayoutPanel.Controls.Add(this.m_addButton);
        this.m_addCloseLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
        this.m_addCloseLayoutPanel.Location = new Point(12, 364);
        this.m_addCloseLayoutPanel.Name = "m_addCloseLayoutPanel";
        this.m_addCloseLayoutPanel.Size = new Size(400, 29);
        this.m_addCloseLayoutPanel.TabIndex = 4;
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
        // m_addButton
        //
        this.m_addButton.Margin = new Padding(0, 0, 6, 0);
        this.m_addButton.Name = "m_addButton";
        this.m_addButton.Size = new Size(75, 23);
        this.m_addButton.TabIndex = 0;
        this.m_addButton.Text = "Add";
        this.m_addButton.UseVisualStyleBackColor = true;
        this.m_addButton.Click += new EventHandler(this.addButton_Click);
        //
        // Library
        //
        this.AcceptButton = this.m_addButton;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.m_closeButton;
        this.ClientSize = new Size(424, 400);
        this.Controls.Add(this.m_rulesLabel);
        this.Controls.Add(this.m_libraryTreeView);
        this.Controls.Add(this.m_descriptionLabel);
        this.Controls.Add(this.m_descriptionTextBox);
        this.Controls.Add(this.m_addCloseLayoutPanel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Library";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Add Style Rule from Library";
        this.m_addCloseLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    } // InitializeComponent()

    #endregion

} // end class Library

} // end namespace VisualDocs.Configuration_UI
