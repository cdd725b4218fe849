/*
 * Edits one rule condition in place through its subject, operator and operand controls. Setting
 * Condition or showing the form runs loadFromCondition, which fills the subject list, selects the
 * stored subject and operator and copies every stored operand into its control, clamped to that
 * control's range. Choosing a subject rebuilds the operator list for the subject's category and
 * then runs showOperandOfCategory, which shows at most one operand control; choosing an operator
 * runs the same visibility step again. Only the OK path calls applyToCondition, and it does so
 * before the form closes, so the caller sees the new values once ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VisualDocs.Configuration;

namespace VisualDocs.Configuration_UI
{ // begin class ConditionEditor

/// <summary>
/// "Edit condition": edits a rule condition's subject, operator and operand. The operators
/// offered and the operand shown follow the subject's category: a history size for the state
/// operators that count documents, a string, a date or a file size in bytes. OK writes the
/// controls into the condition; Cancel leaves the condition as it was.
/// </summary>
public class ConditionEditor : Form
{
    /// <summary>
    /// Holds the caller's own object, not a copy, so the values that OK writes are visible to
    /// whoever set Condition.
    /// </summary>
    private RuleCondition m_condition;

    private IContainer components = null;
    private Label m_subjectLabel;
    private ComboBox m_subjectComboBox;
    private Label m_operatorLabel;
    private ComboBox m_operatorComboBox;
    private Label m_operandLabel;
    private NumericUpDown m_historySizeNumericUpDown;
    private TextBox m_stringTextBox;
    private DateTimePicker m_dateTimePicker;
    private NumericUpDown m_fileSizeNumericUpDown;
    private FlowLayoutPanel m_okCancelLayoutPanel;
    private Button m_okButton;
    private Button m_cancelButton;

    public ConditionEditor()
    {
        InitializeComponent();

        // A default object so that m_condition is not null if the form is shown or OK is pressed
        // before Condition is set; applyToCondition does not check for null.
        m_condition = new RuleCondition();
    } // end constructor

    /// <summary>
    /// The condition being edited. Setting it loads the controls from it; OK writes the controls
    /// back into this same object.
    /// </summary>
    public RuleCondition Condition
    {
        get { return m_condition; }
        set
        {
            m_condition = value;
            // Loads the controls right away; showing the form loads them again from the same
            // object. Setting null leaves the controls as they were.
            loadFromCondition();
        }
    } // Condition

    /// <summary>
    /// The operators that go with a subject's category.
    /// </summary>
    private static List<RuleConditionOperator> operatorsOfCategory(String category)
    {
        // Plain string tests: "State" and any category not named here get the state operators, so
        // an unknown category still has a non-empty operator list.
        if (category == "String")
        {
            return RuleConditionOperator.s_AllStringOperators;
        } // if
        if (category == "Date")
        {
            return RuleConditionOperator.s_AllDateOperators;
        } // if
        if (category == "Size")
        {
            return RuleConditionOperator.s_AllSizeOperators;
        } // if
        return RuleConditionOperator.s_AllStateOperators;
    } // operatorsOfCategory()

    private void loadFromCondition()
    {
        if (m_condition == null)
        {
            return;
        } // if

        // A subject missing from s_AllSubjects (the library's "Language" rules) is offered too, so
        // that opening and closing the editor keeps it.
        m_subjectComboBox.Items.Clear();
        foreach (RuleConditionSubject subject in RuleConditionSubject.s_AllSubjects)
        {
            m_subjectComboBox.Items.Add(subject);
        } // foreach
        if (!m_subjectComboBox.Items.Contains(m_condition.m_subject))
        {
            m_subjectComboBox.Items.Add(m_condition.m_subject);
        } // if
        // Selecting the subject fills the operator list and shows the category's operand.
        m_subjectComboBox.SelectedItem = m_condition.m_subject;
        // Must come after the subject is selected, because the subject handler clears and refills
        // this list and would drop an earlier selection. A stored operator that is not in the new
        // list leaves the index at -1, so the first operator is taken.
        m_operatorComboBox.SelectedItem = m_condition.m_operator;
        if (m_operatorComboBox.SelectedIndex < 0)
        {
            m_operatorComboBox.SelectedIndex = 0;
        } // if

        // NumericUpDown throws when Value is outside Minimum..Maximum, hence the clamp: with the
        // designer range of 1 to 100, a stored 0 shows as 1 and a stored 250 shows as 100.
        m_historySizeNumericUpDown.Value =
            Math.Max(m_historySizeNumericUpDown.Minimum,
                     Math.Min(m_historySizeNumericUpDown.Maximum, m_condition.m_operandHistorySize));
        m_stringTextBox.Text = m_condition.m_operandString;
        // A date below the picker's MinDate, such as DateTime.MinValue, cannot be assigned, so
        // today's date is shown instead.
        m_dateTimePicker.Value =
            (m_condition.m_operandDate < m_dateTimePicker.MinDate) ? DateTime.Today : m_condition.m_operandDate;
        // Same clamp with the range 0 to int.MaxValue: a stored size of 3,000,000,000 bytes shows
        // as 2,147,483,647.
        m_fileSizeNumericUpDown.Value =
            Math.Max(m_fileSizeNumericUpDown.Minimum,
                     Math.Min(m_fileSizeNumericUpDown.Maximum, m_condition.m_operandFileSize));
    } // loadFromCondition()

    /// <summary>
    /// Only the operand of the chosen category is written; the other operands keep their values.
    /// Subject and operator are copies, so the shared static ones are never changed later.
    /// </summary>
    private void applyToCondition()
    {
        // With no subject or no operator selected, nothing is written, yet okButton_Click still
        // closes with OK.
        RuleConditionSubject subject = (RuleConditionSubject)m_subjectComboBox.SelectedItem;
        RuleConditionOperator anOperator = (RuleConditionOperator)m_operatorComboBox.SelectedItem;
        if (subject == null || anOperator == null)
        {
            return;
        } // if

        m_condition.m_subject = (RuleConditionSubject)subject.Clone();
        m_condition.m_operator = (RuleConditionOperator)anOperator.Clone();

        // A state subject writes the history size even when its operator hides that control; the
        // value written is the one loadFromCondition put there.
        if (subject.Category == "State")
        {
            m_condition.m_operandHistorySize = (int)m_historySizeNumericUpDown.Value;
        } // if
        else if (subject.Category == "String")
        {
            m_condition.m_operandString = m_stringTextBox.Text;
        } // else if
        else if (subject.Category == "Date")
        {
            // Date drops the time of day, so a picker value of 14:30 is stored as midnight of that
            // day.
            m_condition.m_operandDate = m_dateTimePicker.Value.Date;
        } // else if
        else if (subject.Category == "Size")
        {
            m_condition.m_operandFileSize = (long)m_fileSizeNumericUpDown.Value;
        } // else if
    } // applyToCondition()

    private void showOperandOfCategory()
    {
        RuleConditionSubject subject = (RuleConditionSubject)m_subjectComboBox.SelectedItem;
        RuleConditionOperator anOperator = (RuleConditionOperator)m_operatorComboBox.SelectedItem;
        // No subject is treated as a state subject, which shows no operand unless a history
        // operator is selected.
        String category = (subject == null) ? "State" : subject.Category;

        // Of the state operators, only those naming an X count documents in a history.
        bool historyOperand = (category == "State")
            && ((anOperator == RuleConditionOperator.s_STATE_XTHLASTACTIVATED)
                || (anOperator == RuleConditionOperator.s_STATE_LASTACTIVATED)
                || (anOperator == RuleConditionOperator.s_STATE_LASTEDITED));

        // All four operand controls share one location and tab index, so only the visible one can
        // be seen or reached. A state operator without X hides them all, together with the label.
        m_historySizeNumericUpDown.Visible = historyOperand;
        m_stringTextBox.Visible = (category == "String");
        m_dateTimePicker.Visible = (category == "Date");
        m_fileSizeNumericUpDown.Visible = (category == "Size");
        m_operandLabel.Visible = (category != "State") || historyOperand;
        // A history operator gives "X:", a size subject "Bytes:", and string or date subjects
        // "Value:".
        m_operandLabel.Text = historyOperand ? "X:" : (category == "Size") ? "Bytes:" : "Value:";
    } // showOperandOfCategory()

    private void subjectComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        RuleConditionSubject subject = (RuleConditionSubject)m_subjectComboBox.SelectedItem;
        // Clearing the subject list in loadFromCondition can fire this handler with no selection,
        // hence the early return.
        if (subject == null)
        {
            return;
        } // if

        // The operator stays when the new subject's category offers it.
        RuleConditionOperator previousOperator = (RuleConditionOperator)m_operatorComboBox.SelectedItem;
        m_operatorComboBox.Items.Clear();
        foreach (RuleConditionOperator anOperator in operatorsOfCategory(subject.Category))
        {
            m_operatorComboBox.Items.Add(anOperator);
        } // foreach
        // The same operator object is kept only if the new category's list contains it; for
        // example, moving from one string subject to another keeps the operator, while moving to a
        // date subject falls back to the first date operator.
        m_operatorComboBox.SelectedItem = previousOperator;
        if (m_operatorComboBox.SelectedIndex < 0)
        {
            m_operatorComboBox.SelectedIndex = 0;
        } // if

        // Runs after the operator is chosen, because visibility depends on both the subject and
        // the operator.
        showOperandOfCategory();
    } // subjectComboBox_SelectedIndexChanged()

    private void operatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        showOperandOfCategory();
    } // operatorComboBox_SelectedIndexChanged()

    /// <summary>
    /// The form is kept and shown again for each edit; showing it reloads the controls, so edits
    /// left by a Cancel do not reappear.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
        if (Visible)
        {
            loadFromCondition();
        } // if
        base.OnVisibleChanged(e);
    } // OnVisibleChanged()

    private void okButton_Click(object sender, EventArgs e)
    {
        // Writes into the condition before DialogResult is set, so the values are in place when
        // the modal call returns.
        applyToCondition();
        DialogResult = DialogResult.OK;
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
    /// The history size runs from 1 to 100 and starts at 5; the file size runs from 0 to
    /// int.MaxValue in steps of 1024. These are the ranges that loadFromCondition clamps to.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_subjectLabel = new Label();
        this.m_subjectComboBox = new ComboBox();
        this.m_operatorLabel = new Label();
        this.m_operatorComboBox = new ComboBox();
        this.m_operandLabel = new Label();
        this.m_historySizeNumericUpDown = new NumericUpDown();
        this.m_stringTextBox = new TextBox();
        this.m_dateTimePicker = new DateTimePicker();
        this.m_fileSizeNumericUpDown = new NumericUpDown();
        this.m_okCancelLayoutPanel = new FlowLayoutPanel();
        this.m_okButton = new Button();
        this.m_cancelButton = new Button();
        ((ISupportInitialize)(this.m_historySizeNumericUpDown)).BeginInit();
        ((ISupportInitialize)(this.m_fileSizeNumericUpDown)).BeginInit();
        this.m_okCancelLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        //
        // m_subjectLabel
        //
        this.m_subjectLabel.AutoSize = true;
        this.m_subjectLabel.Location = new Point(12, 15);
        this.m_subjectLabel.Name = "m_subjectLabel";
        this.m_subjectLabel.Size = new Size(46, 13);
        this.m_subjectLabel.TabIndex = 0;
        this.m_subjectLabel.Text = "Subject:";
        //
        // m_subjectComboBox
        //
        this.m_subjectComboBox.DisplayMember = "Label";
        this.m_subjectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.m_subjectComboBox.FormattingEnabled = true;
        this.m_subjectComboBox.Location = new Point(80, 12);
        this.m_subjectComboBox.MaxDropDownItems = 13;
        this.m_subjectComboBox.Name = "m_subjectComboBox";
        this.m_subjectComboBox.Size = new Size(250, 21);
        this.m_subjectComboBox.TabIndex = 1;
        this.m_subjectComboBox.SelectedIndexChanged += new EventHandler(this.subjectComboBox_SelectedIndexChanged);
        //
        // m_operatorLabel
        //
        this.m_operatorLabel.AutoSize = true;
        this.m_operatorLabel.Location = new Point(12, 42);
        this.m_operatorLabel.Name = "m_operatorLabel";
        this.m_operatorLabel.Size = new Size(51, 13);
        this.m_operatorLabel.TabIndex = 2;
        this.m_operatorLabel.Text = "Operator:";
        //
        // m_operatorComboBox
        //
        this.m_operatorComboBox.DisplayMember = "Label";
        this.m_operatorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.m_operatorComboBox.FormattingEnabled = true;
        this.m_operatorComboBox.Location = new Point(80, 39);
        this.m_operatorComboBox.Name = "m_operatorComboBox";
        this.m_operatorComboBox.Size = new Size(250, 21);
        this.m_operatorComboBox.TabIndex = 3;
        this.m_operatorComboBox.SelectedIndexChanged += new EventHandler(this.operatorComboBox_SelectedIndexChanged);
        //
        // m_operandLabel
        //
        this.m_operandLabel.AutoSize = true;
        this.m_operandLabel.Location = new Point(12, 69);
        this.m_operandLabel.Name = "m_operandLabel";
        this.m_operandLabel.Size = new Size(37, 13);
        this.m_operandLabel.TabIndex = 4;
        this.m_operandLabel.Text = "Value:";
        //
        // m_historySizeNumericUpDown
        //
        this.m_historySizeNumericUpDown.Location = new Point(80, 66);
        this.m_historySizeNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
        this.m_historySizeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.m_historySizeNumericUpDown.Name = "m_historySizeNumericUpDown";
        this.m_historySizeNumericUpDown.Size = new Size(80, 20);
        this.m_historySizeNumericUpDown.TabIndex = 5;
        this.m_historySizeNumericUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
        //
        // m_stringTextBox
        //
        this.m_stringTextBox.Location = new Point(80, 66);
        this.m_stringTextBox.Name = "m_stringTextBox";
        this.m_stringTextBox.Size = new Size(250, 20);
        this.m_stringTextBox.TabIndex = 5;
        //
        // m_dateTimePicker
        //
        this.m_dateTimePicker.Format = DateTimePickerFormat.Short;
        this.m_dateTimePicker.Location = new Point(80, 66);
        this.m_dateTimePicker.Name = "m_dateTimePicker";
        this.m_dateTimePicker.Size = new Size(120, 20);
        this.m_dateTimePicker.TabIndex = 5;
        //
        // m_fileSizeNumericUpDown
        //
        this.m_fileSizeNumericUpDown.Increment = new decimal(new int[] { 1024, 0, 0, 0 });
        this.m_fileSizeNumericUpDown.Location = new Point(80, 66);
        this.m_fileSizeNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
        this.m_fileSizeNumericUpDown.Name = "m_fileSizeNumericUpDown";
        this.m_fileSizeNumericUpDown.Size = new Size(120, 20);
        this.m_fileSizeNumericUpDown.TabIndex = 5;
        this.m_fileSizeNumericUpDown.ThousandsSeparator = true;
        //
        // m_okCancelLayoutPanel
        //
        this.m_okCancelLayoutPanel.Controls.Add(this.m_cancelButton);
        this.m_okCancelLayoutPanel.Controls.Add(this.m_okButton);
        this.m_okCancelLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
        this.m_okCancelLayoutPanel.Location = new Point(12, 102);
        this.m_okCancelLayoutPanel.Name = "m_okCancelLayoutPanel";
        this.m_okCancelLayoutPanel.Size = new Size(318, 29);
        this.m_okCancelLayoutPanel.TabIndex = 6;
        //
        // m_cancelButton
        //
        this.m_cancelButton.DialogResult = DialogResult.Cancel;
        this.m_cancelButton.Margin = new Padding(0);
        this.m_cancelButton.Name = "m_cancelButton";
        this.m_cancelButton.Size = new Size(75, 23);
        this.m_cancelButton.TabIndex = 1;
        this.m_cancelButton.Text = "Cancel";
        this.m_cancelButton.UseVisualStyleBackColor = true;
        //
        // m_okButton
        //
        this.m_okButton.Margin = new Padding(0, 0, 6, 0);
        this.m_okButton.Name = "m_okButton";
        this.m_okButton.Size = new Size(75, 23);
        this.m_okButton.TabIndex = 0;
        this.m_okButton.Text = "OK";
        this.m_okButton.UseVisualStyleBackColor = true;
        this.m_okButton.Click += new EventHandler(this.okButton_Click);
        //
        // ConditionEditor
        //
        this.AcceptButton = this.m_okButton;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.m_cancelButton;
        this.ClientSize = new Size(342, 140);
        this.Controls.Add(this.m_subjectLabel);
        this.Controls.Add(this.m_subjectComboBox);
        this.Controls.Add(this.m_operatorLabel);
        this.Controls.Add(this.m_operatorComboBox);
        this.Controls.Add(this.m_operandLabel);
        this.Controls.Add(this.m_historySizeNumericUpDown);
        this.Controls.Add(this.m_stringTextBox);
        this.Controls.Add(this.m_dateTimePicker);
        this.Controls.Add(this.m_fileSizeNumericUpDown);
        this.Controls.Add(this.m_okCancelLayoutPanel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ConditionEditor";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Edit Condition";
        ((ISupportInitialize)(this.m_historySizeNumericUpDown)).EndInit();
        ((ISupportInitialize)(this.m_fileSizeNumericUpDown)).EndInit();
        this.m_okCancelLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    } // InitializeComponent()

    #endregion

} // end class ConditionEditor

} // end namespace VisualDocs.Configuration_UI
