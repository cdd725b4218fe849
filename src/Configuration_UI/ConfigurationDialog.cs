/*
 * Edits a Configuration object through a Windows Forms dialog: style rules (a condition plus
 * document and tab look properties), wallpaper, grouping filters, tab order and update checks,
 * with read-only registration, system and about pages. The constructor builds the controls and
 * then copies the configuration into them, cloning each style rule into the list behind
 * m_styleRuleBindingSource. Edits therefore stay in the dialog until applyToConfiguration runs
 * from Apply or OK. The three rule list boxes and their navigators share that one binding source;
 * whenever its current item changes, styleRuleBindingSource_CurrentChanged first flushes the
 * on-screen controls into m_ruleBeingEdited and then loads the new rule. A tree on the left
 * chooses which page of the right-hand tab control shows, and Cancel closes without applying, so
 * the clones are dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using VisualDocs.Configuration;
using VisualDocs.Info;

namespace VisualDocs.Configuration_UI
{ // begin class ConfigurationDialog

public class ConfigurationDialog : Form
{
    /// <summary>
    /// The live configuration. Only applyToConfiguration writes to it; refreshGroupingButton_Click
    /// reads it directly.
    /// </summary>
    private VisualDocs.Configuration.Configuration m_configuration;
    /// <summary>
    /// The clone from the binding source whose values the property controls currently show, and the
    /// target that applyControlValuesToCachedRule writes back into. It is null until the first rule
    /// is loaded, so the first flush does nothing.
    /// </summary>
    private StyleRule m_ruleBeingEdited;
    /// <summary>
    /// Receives the configuration and the shared binding source in the constructor, and is shown
    /// modally by the three add-from-library buttons.
    /// </summary>
    private Library m_library;
    /// <summary>
    /// One editor is reused for every rule: loading a rule hands it that rule's condition, and
    /// flushing copies its Condition back into the rule.
    /// </summary>
    private ConditionEditor m_conditionEditor;
    /// <summary>
    /// Kept for the dialog's whole life, so its ActivationData, the latest registration state, can
    /// refill the registration page after the license button is used or whenever the page shows.
    /// </summary>
    private ProductActivationDialog m_productActivationDialog;

    /// <summary>
    /// Holds the designer items created with it (image list, binding source, navigators, tool
    /// tips), which Dispose releases.
    /// </summary>
    private IContainer components;
    private SplitContainer m_splitContainer;
    private TreeView m_treeView;
    private Button m_okButton;
    private FlowLayoutPanel m_okCancelApplyLayoutPanel;
    private Button m_applyButton;
    private Button m_cancelButton;
    private TabPage m_updatesTabPage;
    private TabPage m_systemInfoTabPage;
    private TabPage m_aboutTabPage;
    /// <summary>
    /// Its pages are switched by treeView_AfterSelect rather than by clicking tab headers, and its
    /// TabStop is off.
    /// </summary>
    private TabControlWithoutHeader m_rightHandSideTabControl;
    private TabPage m_orderTabPage;
    private NumericUpDown m_maxDocGroupWidthNumericUpDown;
    private NumericUpDown m_minDocGroupWidthNumericUpDown;
    /// <summary>
    /// The font and color dialogs also store the on-screen rule's values: the buttons only mirror
    /// them, and applyControlValuesToCachedRule reads Font and Color from the dialogs, not from the
    /// buttons.
    /// </summary>
    private FontDialog m_documentGroupLabelFontDialog;
    private Button m_docGroupLabelFontButton;
    private Panel m_topMarginPanel;
    private Panel m_leftMarginPanel;
    private Panel m_rightMarginPanel;
    private TabPage m_registrationTabPage;
    private Button m_checkNowButton;
    private CheckBox m_checkForUpgradesCheckbox;
    private Button m_licenseButton;
    private LinkLabel m_urlLinkLabel;
    private TextBox m_aboutTextBox;
    private TextBox m_activationDataTextBox;
    private TabPage m_conditionsTabPage;
    private TabPage m_groupingTabPage;
    private Label m_propertiesLabel;
    private Button m_documentBorderColorButton;
    private ColorDialog m_documentBorderColorDialog;
    private TabPage m_documentPropertiesTabPage;
    private ListBox m_propertiesRulesListBox;
    private CheckBox m_documentBorderColorCheckBox;
    private CheckBox m_docGroupLabelFontCheckBox;
    private CheckBox m_maxDocGroupWidthCheckBox;
    private CheckBox m_minDocGroupWidthCheckBox;
    /// <summary>
    /// This is the shared source for all three rule list boxes and all three navigators, so they
    /// always show the same list and the same current rule. Its DataSource becomes a
    /// List&lt;StyleRule&gt; of clones.
    /// </summary>
    private BindingSource m_styleRuleBindingSource;
    private BindingNavigator m_conditionsBindingNavigator;
    private ToolStripButton conditionsBindingNavigatorAddNewItem;
    private ToolStripButton conditionsBindingNavigatorDeleteItem;
    private ToolStripSeparator conditionsBindingNavigatorSeparator3;
    private ToolStripButton conditionsBindingNavigatorHelpItem;
    private BindingNavigator m_propertiesBindingNavigator;
    private ToolStripButton propertiesBindingNavigatorAddNewItem;
    private ToolStripButton propertiesBindingNavigatorDeleteItem;
    private ToolStripSeparator propertiesBindingNavigatorSeparator3;
    private ToolStripButton propertiesBindingNavigatorHelpItem;
    private ToolStripButton propertiesBindingNavigatorEditItem;
    private ToolStripButton propertiesBindingNavigatorMoveUpItem;
    private ToolStripButton propertiesBindingNavigatorMoveDownItem;
    private ListBox m_conditionsRulesListBox;
    private ToolStripButton conditionsBindingNavigatorEditItem;
    private ToolStripButton conditionsBindingNavigatorMoveUpItem;
    private ToolStripButton conditionsBindingNavigatorMoveDownItem;
    private CheckBox m_docGroupBorderColorCheckBox;
    private Button m_docGroupBorderColorButton;
    private ColorDialog m_documentGroupBorderColorDialog;
    private ToolStripSeparator conditionsBindingNavigatorSeparator4;
    private ToolStripSeparator propertiesBindingNavigatorSeparator4;
    private Button m_editConditionButton;
    private CheckBox m_documentLabelFontCheckBox;
    private Button m_documentLabelFontButton;
    private FontDialog m_documentLabelFontDialog;
    private CheckBox m_documentBackgroundColorCheckBox;
    private Button m_documentBackgroundColorButton;
    private ColorDialog m_documentBackgroundColorDialog;
    private ToolStripButton propertiesBindingNavigatorAddFromLibraryItem;
    private ToolStripButton conditionsBindingNavigatorAddFromLibraryItem;
    private TextBox m_systemInfoTextBox;
    private TabPage m_groupPropertiesTabPage;
    private BindingNavigator m_groupPropertiesBindingNavigator;
    private ToolStripButton groupPropertiesBindingNavigatorDeleteItem;
    private ToolStripButton groupPropertiesBindingNavigatorAddNewItem;
    private ToolStripButton groupPropertiesBindingNavigatorAddFromLibraryItem;
    private ToolStripButton groupPropertiesBindingNavigatorEditItem;
    private ToolStripSeparator groupPropertiesBindingNavigatorSeparator3;
    private ToolStripButton groupPropertiesBindingNavigatorMoveUpItem;
    private ToolStripButton groupPropertiesBindingNavigatorMoveDownItem;
    private ToolStripSeparator groupPropertiesBindingNavigatorSeparator4;
    private ToolStripButton groupPropertiesBindingNavigatorHelpItem;
    private ListBox m_groupPropertiesRulesListBox;
    private Label m_groupPropertiesLabel;
    private Button m_docGroupBackgroundColorButton;
    private CheckBox m_docGroupBackgroundColorCheckBox;
    private ColorDialog m_documentGroupBackgroundColorDialog;
    private ComboBox m_documentBorderStyleComboBox;
    private NumericUpDown m_documentBorderWidthNumericUpDown;
    private Button m_documentLabelColorButton;
    private CheckBox m_documentBorderStyleCheckBox;
    private CheckBox m_documentBorderWidthCheckBox;
    private CheckBox m_documentLabelColorCheckBox;
    private ComboBox m_docGroupBorderStyleComboBox;
    private CheckBox m_docGroupBorderWidthCheckBox;
    private CheckBox m_docGroupBorderStyleCheckBox;
    private NumericUpDown m_docGroupBorderWidthNumericUpDown;
    private CheckBox m_docGroupLabelColorCheckBox;
    private Button m_docGroupLabelColorButton;
    private ColorDialog m_documentLabelColorDialog;
    private ColorDialog m_documentGroupLabelColorDialog;
    /// <summary>
    /// Shows the current condition as HTML, written straight into a blank document rather than
    /// loaded from an address.
    /// </summary>
    private WebBrowser m_conditionStringWebBrowser;
    private ComboBox m_docGroupBorderShapeComboBox;
    private CheckBox m_docGroupBorderShapeCheckBox;
    private ComboBox m_documentBorderShapeComboBox;
    private CheckBox m_documentBorderShapeCheckBox;
    private RadioButton m_scrollToItRadioButton;
    private RadioButton m_moveItRadioButton;
    private Label m_activatingDocumentLabel;
    private RadioButton m_insertLeftRadioButton;
    private RadioButton m_insertRightRadioButton;
    private Label m_openingDocumentLabel;
    private Panel panel2;
    private Panel panel1;
    private Label m_conditionLabel;
    private Label m_descriptionLabel;
    private TextBox m_descriptionTextBox;
    private Button m_editDescriptionButton;
    private Label m_documentGroupPropertiesInfoLabel;
    private ToolTip m_documentGroupPropertiesToolTip;
    private Label m_documentPropertiesInfoLabel;
    private ToolTip m_documentPropertiesToolTip;
    private ImageList m_imageList;
    private Panel panel3;
    private ToolTip m_buttonsToolTip;
    private RichTextBox m_activationDataRichTextBox;
    private Label m_activationDataInfoLabel;
    private RichTextBox m_groupingRichTextBox;
    private Label label1;
    private Label label2;
    private Panel panel4;
    private TextBox m_extensionsTextBox;
    private TextBox m_suffixesTextBox;
    private TextBox m_substringsTextBox;
    private TextBox m_prefixesTextBox;
    private Label label5;
    private Label label4;
    private Label label3;
    private Button m_refreshGroupingButton;
    private CheckBox m_allExtensionsCheckBox;
    private Label m_extensionsInfoLabel;
    private Label m_suffixesInfoLabel;
    private Label m_substringsInfoLabel;
    private Label m_prefixesInfoLabel;
    private ToolTip m_groupingToolTip;
    private CheckBox m_matchCaseCheckBox;
    private Panel panel5;
    private RadioButton m_belowTabLabelRadioButton;
    private RadioButton m_nextToTabLabelRadioButton;
    private Label m_showGroupedDocumentsLabel;
    private TabPage m_wallPaperTabPage;
    private RadioButton m_pictureRadioButton;
    private RadioButton m_solidColorRadioButton;
    private Button m_solidColorButton;
    /// <summary>
    /// Holds the chosen solid wallpaper color; the button's BackColor only mirrors it.
    /// </summary>
    private ColorDialog m_solidColorDialog;
    private ComboBox m_fitComboBox;
    private Button m_browseButton;
    private Label m_fitLabel;
    private OpenFileDialog m_wallPaperOpenFileDialog;
    /// <summary>
    /// Each button is one wallpaper picture. Name and Text hold its path or name, and Checked marks
    /// the chosen one.
    /// </summary>
    private ToolStrip m_wallPaperToolStrip;

    /// <summary>
    /// Callers may pass these node names to selectNodeAndTab; they equal the Name values that
    /// InitializeComponent gives those tree nodes.
    /// </summary>
    public static string s_nodeName_conditions       = "Conditions";
    public static string s_nodeName_registration    = "Registration";
    public static string s_nodeName_about           = "About";

    /// <summary>
    /// The order of steps matters. InitializeComponent must create the binding source before
    /// Library takes it. m_conditionEditor must exist before initializeFromConfiguration, because
    /// setting the binding source's DataSource there raises CurrentChanged, and that handler hands
    /// the first rule's condition to the editor.
    /// </summary>
    public ConfigurationDialog
        (
        VisualDocs.Configuration.Configuration configuration,
        VisualDocs.Info.ActivationData activationData
        )
    {
        InitializeComponent();

        m_configuration     = configuration;
        // Null keeps the flush at the start of the first CurrentChanged from writing into any
        // rule.
        m_ruleBeingEdited   = null;
        m_library           = new Library(configuration, m_styleRuleBindingSource);

        m_conditionEditor           = new ConditionEditor();
        m_productActivationDialog   = new ProductActivationDialog(activationData);

        initializeFromConfiguration();

        // Fills the read-only system info and about pages, then the registration page from the
        // data passed in.
        initializeFromInfo();
        initializeFromActivationData(activationData);
        // Under Mono the text boxes answer GetPositionFromCharIndex rightly only once the page is
        // laid out and shown, so the layout is done again after the page shows.
        m_registrationTabPage.VisibleChanged += delegate { BeginInvoke(new MethodInvoker(delegate { initializeFromActivationData(m_productActivationDialog.ActivationData); })); };

        // Expanding the tree keeps the three Style Rules child pages visible.
        m_treeView.ExpandAll();

        // Each of the four background and border color dialogs gets the same 16-entry custom color
        // palette.
        m_documentBackgroundColorDialog.CustomColors = new Int32[]
            {
            16766935, 14152191, 14155743, 16766956, 14155519, 14155758, 14145535, 16776663,
            16777215, 16777215, 16777215, 16777215, 16777215, 16777215, 16777215, 16777215
            };

        m_documentGroupBackgroundColorDialog.CustomColors = new Int32[]
            {
            16766935, 14152191, 14155743, 16766956, 14155519, 14155758, 14145535, 16776663,
            16777215, 16777215, 16777215, 16777215, 16777215, 16777215, 16777215, 16777215
            };

        m_documentBorderColorDialog.CustomColors = new Int32[]
            {
            16766935, 14152191, 14155743, 16766956, 14155519, 14155758, 14145535, 16776663,
            16777215, 16777215, 16777215, 16777215, 16777215, 16777215, 16777215, 16777215
            };

        m_documentGroupBorderColorDialog.CustomColors = new Int32[]
            {
            16766935, 14152191, 14155743, 16766956, 14155519, 14155758, 14145535, 16776663,
            16777215, 16777215, 16777215, 16777215, 16777215, 16777215, 16777215, 16777215
            };
    } // end constructor

    /// <summary>
    /// Builds the text of both pages by appending one line at a time. Each page starts with a blank
    /// line, and every entry is indented by three spaces; the values come from the info collector
    /// classes.
    /// </summary>
    private void initializeFromInfo()
        {
        //
        // SystemInfo
        //

        m_systemInfoTextBox.Text =
            Environment.NewLine;

        m_systemInfoTextBox.Text +=
            "   visualdocs.dll version: " + AssemblyInfoCollector.trimReleaseNumber(AssemblyInfoCollector.RELEASENUMBER) + Environment.NewLine;

        m_systemInfoTextBox.Text +=
            "   devenv.exe version: " + VSInfoCollector.devEnvVersion() + Environment.NewLine;

        m_systemInfoTextBox.Text +=
            "   msenv.dll version: " + VSInfoCollector.msEnvVersion() + Environment.NewLine;

        m_systemInfoTextBox.Text +=
            "   OS: " + OSInfoCollector.friendlyName() + Environment.NewLine;

        m_systemInfoTextBox.Text +=
            "   RAM installed: " + HardwareInfoCollector.countPhysicalMemory().ToString() + Environment.NewLine;

        m_systemInfoTextBox.Text +=
            "   " + HardwareInfoCollector.nofLogicalProcessors().ToString() + " processors" + Environment.NewLine;

        //
        // About
        //

        m_aboutTextBox.Text =
            Environment.NewLine;

        m_aboutTextBox.Text +=
            "   " + AssemblyInfoCollector.PRODUCTNAME + Environment.NewLine;

        m_aboutTextBox.Text +=
            "   Version " + AssemblyInfoCollector.trimReleaseNumber(AssemblyInfoCollector.RELEASENUMBER) + Environment.NewLine;

        m_aboutTextBox.Text +=
            "   " + AssemblyInfoCollector.COPYRIGHT + Environment.NewLine;

        m_aboutTextBox.Text +=
            "   " + AssemblyInfoCollector.RIGHTSRESERVED + Environment.NewLine;

        // LinkData carries the address that urlLinkLabel_LinkClicked passes to Process.Start.
        m_urlLinkLabel.Text = AssemblyInfoCollector.URL;
        LinkLabel.Link link = new LinkLabel.Link();
        link.LinkData = AssemblyInfoCollector.URL;
        m_urlLinkLabel.Links.Add(link);
        } // initializeFromInfo()

    private void urlLinkLabel_LinkClicked
        (object sender, LinkLabelLinkClickedEventArgs e)
        {
        // Navigate to a URL.
        System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        } // urlLinkLabel_LinkClicked()

    /// <summary>
    /// A RichTextBox raises LinkClicked for text it detects as a link, and LinkText is that text;
    /// the grouping box below works the same way.
    /// </summary>
    private void activationDataRichTextBox_LinkClicked
        (object sender, LinkClickedEventArgs e)
        {
        // Navigate to a URL.
        System.Diagnostics.Process.Start(e.LinkText);
        } // activationDataRichTextBox_LinkClicked

    private void groupingRichTextBox_LinkClicked
        (object sender, LinkClickedEventArgs e)
        {
        // Navigate to a URL.
        System.Diagnostics.Process.Start(e.LinkText);
        } // groupingRichTextBox_LinkClicked

    /// <summary>
    /// Fills the registration page from activationData and, when there is a remark, lays the remark
    /// out below the info text. The label and remark box go 50 pixels under the info text's last
    /// character, and the remark box takes its own text height plus 20. The info box is stretched
    /// down to the remark box's bottom, and the license button sits 10 below that. Example: a last
    /// info character at Y 40 puts the remark at Y 90; remark text ending at Y 30 gives height 50
    /// and bottom 140, so the info box (top 12) ends at 152 and the button goes to 162.
    /// </summary>
    private void initializeFromActivationData
        (ActivationData activationData)
        {
        // Text is replaced rather than appended, so calling this again does not pile up text. The
        // leading newline leaves a blank first line.
        m_activationDataTextBox.Text = Environment.NewLine;
        m_activationDataTextBox.Text += activationData.toInfoString();

        String activationDataRemarkString = activationData.getRemarkString();
        // With no remark, the label and remark box are hidden, and every position and height stays
        // as the last call left it.
        if (activationDataRemarkString != "")
        {
            m_activationDataRichTextBox.Text = activationDataRemarkString;

            // TextLength - 1 is the last character. The text is never empty here, because it
            // starts with a newline.
            Point aPoint = m_activationDataTextBox.GetPositionFromCharIndex(m_activationDataTextBox.TextLength - 1);
            m_activationDataInfoLabel.Location = new Point
                (m_activationDataInfoLabel.Location.X, aPoint.Y + 50);
            m_activationDataRichTextBox.Location = new Point
                (m_activationDataRichTextBox.Location.X, aPoint.Y + 50);

            Point bPoint =
                m_activationDataRichTextBox.GetPositionFromCharIndex(m_activationDataRichTextBox.TextLength - 1);
            m_activationDataRichTextBox.Height = bPoint.Y + 20;
            // Bottom is measured in the page's coordinates, so the info box extends down under the
            // remark box, which was added first and sits in front of it.
            m_activationDataTextBox.Height = m_activationDataRichTextBox.Bottom;

            m_licenseButton.Location = new Point
                (m_licenseButton.Location.X, m_activationDataTextBox.Bottom + 10);

            m_activationDataInfoLabel.Show();
            m_activationDataRichTextBox.Show();
            } // if
        else
            {
            m_activationDataInfoLabel.Hide();
            m_activationDataRichTextBox.Hide();
            } // else
        } // initializeFromActivationData()

    /// <summary>
    /// Copies the configuration into the controls. Rules are cloned so that editing, reordering,
    /// adding or deleting them changes only the dialog's list until Apply or OK, and Cancel simply
    /// drops them.
    /// </summary>
    private void initializeFromConfiguration()
    {
        //
        // Style Rules
        //

        List<StyleRule> clonedStyleRules = new List<StyleRule>();
        foreach (StyleRule rule in m_configuration.m_styleRules)
        {
            clonedStyleRules.Add((StyleRule)rule.Clone());
        }
        // Assigning the list raises CurrentChanged, which loads the first rule, if there is one,
        // into the property controls.
        m_styleRuleBindingSource.DataSource = clonedStyleRules;

        //
        // Wallpaper
        //

        if (m_configuration.m_wallPaper.m_background == WallPaper.Background.SOLIDCOLOR)
        {
            m_solidColorRadioButton.Checked = true;
        }
        if (m_configuration.m_wallPaper.m_background == WallPaper.Background.PICTURE)
        {
            m_pictureRadioButton.Checked = true;
        }

        m_solidColorDialog.Color = m_configuration.m_wallPaper.m_solidColor;
        m_solidColorButton.BackColor = m_solidColorDialog.Color;

        // Pictures come back as name-to-bitmap pairs, so they are added without reading their
        // files again.
        var pictureList = m_configuration.m_wallPaper.resolvePictures();
        foreach (KeyValuePair<string, Bitmap> pictureListEntry in pictureList)
        {
            addWallPaperPicture(pictureListEntry.Key, pictureListEntry.Value);
        }
        // Checks the button whose Name equals the stored selection. With no match none is checked,
        // and applyToConfiguration then leaves m_selectedPicture as it was.
        foreach (Object obj in m_wallPaperToolStrip.Items)
        {
            ToolStripButton tsb = (ToolStripButton)obj;
            if (tsb.Name == m_configuration.m_wallPaper.m_selectedPicture)
            {
                selectToolStripButton(tsb);
            } // if
        } // foreach

        // The stored Fit value is used directly as the combo index, and the index is cast back the
        // same way. The Fit enum's order must therefore match the items Fill, Fit, Stretch, Tile,
        // Center.
        m_fitComboBox.SelectedIndex = (int)(m_configuration.m_wallPaper.m_fit);

        //
        // Grouping
        //

        m_prefixesTextBox.Text       = String.Join(", ", m_configuration.m_groupingEngine.m_prefixes.ToArray());
        // Each list is shown joined with a comma and a space, a separator that
        // applyToConfiguration's split removes again. For example, the list [a, b] is shown as "a,
        // b" and comes back as [a, b].
        m_substringsTextBox.Text     = String.Join(", ", m_configuration.m_groupingEngine.m_substrings.ToArray());
        m_suffixesTextBox.Text       = String.Join(", ", m_configuration.m_groupingEngine.m_suffixes.ToArray());
        m_extensionsTextBox.Text     = String.Join(", ", m_configuration.m_groupingEngine.m_extensions.ToArray());

        // Checking All raises CheckedChanged, which disables the extensions box; left unchecked,
        // the box keeps the designer's enabled state.
        m_allExtensionsCheckBox.Checked =
            m_configuration.m_groupingEngine.m_allExtensions;

        m_matchCaseCheckBox.Checked =
            m_configuration.m_groupingEngine.m_caseSensitive;

        // Each pair of radio buttons shares its own panel, so checking one clears its partner. A
        // stored value matching neither leaves the pair as it was.
        if (m_configuration.m_documentsPosition ==
            Configuration.Configuration.DocumentsPosition.DOCUMENTSATRIGHT)
        {
            m_nextToTabLabelRadioButton.Checked = true;
        } // if
        if (m_configuration.m_documentsPosition ==
            Configuration.Configuration.DocumentsPosition.DOCUMENTSATBOTTOM)
        {
            m_belowTabLabelRadioButton.Checked = true;
        } // if

        //
        // Order
        //

        if (m_configuration.m_whenOpening ==
            Configuration.Configuration.WhenOpening.INSERTATLEFT)
        {
            // The designer checks Insert right by default, so that choice stays shown if
            // m_whenOpening matches neither value.
            m_insertLeftRadioButton.Checked = true;
        }
        if (m_configuration.m_whenOpening ==
            Configuration.Configuration.WhenOpening.INSERTATRIGHT)
        {
            m_insertRightRadioButton.Checked = true;
        }

        // No default is checked for this pair, so a value matching neither leaves both unchecked;
        // applyToConfiguration then keeps the stored value.
        if (m_configuration.m_whenActivating ==
            Configuration.Configuration.WhenActivating.MOVEITINTOVIEW)
        {
            m_moveItRadioButton.Checked = true;
        }
        if (m_configuration.m_whenActivating ==
            Configuration.Configuration.WhenActivating.SCROLLTOIT)
        {
            m_scrollToItRadioButton.Checked = true;
        }

        //
        // Updates tab.
        //

        m_checkForUpgradesCheckbox.Checked = m_configuration.m_isCheckForUpdatesAtStartup;
    } // initializeFromConfiguration()

    /// <summary>
    /// Runs whenever the current rule changes, for example on selection, insert, move, delete or a
    /// new DataSource. It first flushes the controls into the rule that was on screen, then loads
    /// the new current rule into the editor, the HTML summary and every property control, and only
    /// then makes it m_ruleBeingEdited. Loading first would write the new rule's values into the
    /// old rule at the flush.
    /// </summary>
    private void styleRuleBindingSource_CurrentChanged
        (object sender, System.EventArgs e)
    {
        applyControlValuesToCachedRule();

        StyleRule styleRule = (StyleRule)m_styleRuleBindingSource.Current;
        // Current is null when the list is empty. Nothing is loaded then, and m_ruleBeingEdited
        // keeps its value.
        if (styleRule != null)
        {
            m_conditionEditor.Condition = styleRule.m_condition;

            m_conditionStringWebBrowser.Navigate("about:blank");
            // Without a browser engine (Mono) Document stays null, and the summary stays blank.
            if (m_conditionStringWebBrowser.Document != null)
            {
                m_conditionStringWebBrowser.Document.OpenNew(false);
                m_conditionStringWebBrowser.Document.Write(m_conditionEditor.Condition.toHtmlString());
                m_conditionStringWebBrowser.Refresh();
            }

            // Each property is a Used flag, shown as the check box, plus a value held in the
            // matching dialog or control. Clearing the box keeps the value.
            RulePropertySet rulePropertySet = styleRule.m_rulePropertySet;

            m_documentBackgroundColorCheckBox.Checked = rulePropertySet.m_documentBackgroundColorUsed;
            m_documentBackgroundColorDialog.Color = rulePropertySet.m_documentBackgroundColor;
            m_documentBackgroundColorButton.BackColor = m_documentBackgroundColorDialog.Color;

            m_documentBorderColorCheckBox.Checked = rulePropertySet.m_documentBorderColorUsed;
            m_documentBorderColorDialog.Color = rulePropertySet.m_documentBorderColor;
            m_documentBorderColorButton.BackColor = m_documentBorderColorDialog.Color;

            m_documentLabelFontCheckBox.Checked = rulePropertySet.m_documentLabelFontUsed;
            m_documentLabelFontDialog.Font = rulePropertySet.m_documentLabelFont;
            // The button caption is "name; size", for example "Microsoft Sans Serif; 8.25".
            m_documentLabelFontButton.Text =
                m_documentLabelFontDialog.Font.Name +
                "; " +
                m_documentLabelFontDialog.Font.Size.ToString();

            m_documentLabelColorCheckBox.Checked = rulePropertySet.m_documentLabelColorUsed;
            m_documentLabelColorDialog.Color = rulePropertySet.m_documentLabelColor;
            m_documentLabelColorButton.BackColor = m_documentLabelColorDialog.Color;

            m_documentBorderWidthCheckBox.Checked = rulePropertySet.m_documentBorderWidthUsed;
            // Setting Value outside a NumericUpDown's range throws. Here the document border width
            // must be between 0 and 2.
            m_documentBorderWidthNumericUpDown.Value = (decimal)rulePropertySet.m_documentBorderWidth;

            m_documentBorderStyleCheckBox.Checked = rulePropertySet.m_documentBorderStyleUsed;
            // The combo index is the enum value. DashStyle's Solid, Dash, Dot, DashDot and
            // DashDotDot are 0 to 4, the same order as the items, so DashStyle.Dot selects index
            // 2. The shape combos likewise rely on their items following their enum's order.
            m_documentBorderStyleComboBox.SelectedIndex = (int)rulePropertySet.m_documentBorderStyle;

            m_documentBorderShapeCheckBox.Checked = rulePropertySet.m_documentBorderShapeUsed;
            m_documentBorderShapeComboBox.SelectedIndex = (int)rulePropertySet.m_documentBorderShape;

            m_minDocGroupWidthCheckBox.Checked = rulePropertySet.m_minDocGroupWidthUsed;
            // The minimum group width must lie between 50 and 400, the maximum between 50 and 600,
            // and the group border width between 0 and 3, or setting Value throws.
            m_minDocGroupWidthNumericUpDown.Value = (decimal)rulePropertySet.m_minDocGroupWidth;

            m_maxDocGroupWidthCheckBox.Checked = rulePropertySet.m_maxDocGroupWidthUsed;
            m_maxDocGroupWidthNumericUpDown.Value = (decimal)rulePropertySet.m_maxDocGroupWidth;

            m_docGroupBackgroundColorCheckBox.Checked = rulePropertySet.m_documentGroupBackgroundColorUsed;
            m_documentGroupBackgroundColorDialog.Color = rulePropertySet.m_documentGroupBackgroundColor;
            m_docGroupBackgroundColorButton.BackColor = m_documentGroupBackgroundColorDialog.Color;

            m_docGroupBorderColorCheckBox.Checked = rulePropertySet.m_documentGroupBorderColorUsed;
            m_documentGroupBorderColorDialog.Color = rulePropertySet.m_documentGroupBorderColor;
            m_docGroupBorderColorButton.BackColor = m_documentGroupBorderColorDialog.Color;

            m_docGroupLabelFontCheckBox.Checked = rulePropertySet.m_documentGroupLabelFontUsed;
            m_documentGroupLabelFontDialog.Font = rulePropertySet.m_documentGroupLabelFont;
            m_docGroupLabelFontButton.Text =
                m_documentGroupLabelFontDialog.Font.Name +
                "; " +
                m_documentGroupLabelFontDialog.Font.Size.ToString();

            m_docGroupLabelColorCheckBox.Checked = rulePropertySet.m_documentGroupLabelColorUsed;
            m_documentGroupLabelColorDialog.Color = rulePropertySet.m_documentGroupLabelColor;
            m_docGroupLabelColorButton.BackColor = m_documentGroupLabelColorDialog.Color;

            m_docGroupBorderWidthCheckBox.Checked = rulePropertySet.m_documentGroupBorderWidthUsed;
            m_docGroupBorderWidthNumericUpDown.Value = (decimal)rulePropertySet.m_documentGroupBorderWidth;

            m_docGroupBorderStyleCheckBox.Checked = rulePropertySet.m_documentGroupBorderStyleUsed;
            m_docGroupBorderStyleComboBox.SelectedIndex = (int)rulePropertySet.m_documentGroupBorderStyle;

            m_docGroupBorderShapeCheckBox.Checked = rulePropertySet.m_documentGroupBorderShapeUsed;
            m_docGroupBorderShapeComboBox.SelectedIndex = (int)rulePropertySet.m_documentGroupBorderShape;

            // Only now does this rule become the target of the next flush.
            m_ruleBeingEdited = styleRule;
        } // if
    } // styleRuleBindingSource_CurrentChanged()

    /// <summary>
    /// Copies every on-screen value into m_ruleBeingEdited, which is a clone in the dialog's list,
    /// never the configuration itself. Each value is read back the way it was loaded: colors and
    /// fonts from the dialogs, numbers converted from the NumericUpDown decimals, and enums cast
    /// from combo indices (for example, border style index 3 becomes DashStyle.DashDot). It does
    /// nothing until a rule has been loaded.
    /// </summary>
    private void applyControlValuesToCachedRule()
    {
        if (m_ruleBeingEdited == null)
        {
            return;
        } // if

        // Writes back whatever condition the editor now holds, so changes made with Edit Condition
        // land in this rule.
        m_ruleBeingEdited.m_condition = m_conditionEditor.Condition;

        RulePropertySet rulePropertySet = m_ruleBeingEdited.m_rulePropertySet;

        rulePropertySet.m_documentBackgroundColorUsed = m_documentBackgroundColorCheckBox.Checked;
        rulePropertySet.m_documentBackgroundColor = m_documentBackgroundColorDialog.Color;

        rulePropertySet.m_documentBorderColorUsed = m_documentBorderColorCheckBox.Checked;
        rulePropertySet.m_documentBorderColor = m_documentBorderColorDialog.Color;

        rulePropertySet.m_documentLabelFontUsed = m_documentLabelFontCheckBox.Checked;
        rulePropertySet.m_documentLabelFont = m_documentLabelFontDialog.Font;

        rulePropertySet.m_documentLabelColorUsed = m_documentLabelColorCheckBox.Checked;
        rulePropertySet.m_documentLabelColor = m_documentLabelColorDialog.Color;

        rulePropertySet.m_documentBorderWidthUsed = m_documentBorderWidthCheckBox.Checked;
        rulePropertySet.m_documentBorderWidth = (Int32)m_documentBorderWidthNumericUpDown.Value;

        rulePropertySet.m_documentBorderStyleUsed = m_documentBorderStyleCheckBox.Checked;
        rulePropertySet.m_documentBorderStyle = (DashStyle)m_documentBorderStyleComboBox.SelectedIndex;

        rulePropertySet.m_documentBorderShapeUsed = m_documentBorderShapeCheckBox.Checked;
        rulePropertySet.m_documentBorderShape = (DocumentVisualizationPropertySet.BorderShape)m_documentBorderShapeComboBox.SelectedIndex;

        rulePropertySet.m_minDocGroupWidthUsed = m_minDocGroupWidthCheckBox.Checked;
        rulePropertySet.m_minDocGroupWidth = (Int32)m_minDocGroupWidthNumericUpDown.Value;

        rulePropertySet.m_maxDocGroupWidthUsed = m_maxDocGroupWidthCheckBox.Checked;
        rulePropertySet.m_maxDocGroupWidth = (Int32)m_maxDocGroupWidthNumericUpDown.Value;

        rulePropertySet.m_documentGroupBackgroundColorUsed = m_docGroupBackgroundColorCheckBox.Checked;
        rulePropertySet.m_documentGroupBackgroundColor = m_documentGroupBackgroundColorDialog.Color;

        rulePropertySet.m_documentGroupBorderColorUsed = m_docGroupBorderColorCheckBox.Checked;
        rulePropertySet.m_documentGroupBorderColor = m_documentGroupBorderColorDialog.Color;

        rulePropertySet.m_documentGroupLabelFontUsed = m_docGroupLabelFontCheckBox.Checked;
        rulePropertySet.m_documentGroupLabelFont = m_documentGroupLabelFontDialog.Font;

        rulePropertySet.m_documentGroupLabelColorUsed = m_docGroupLabelColorCheckBox.Checked;
        rulePropertySet.m_documentGroupLabelColor = m_documentGroupLabelColorDialog.Color;

        rulePropertySet.m_documentGroupBorderWidthUsed = m_docGroupBorderWidthCheckBox.Checked;
        rulePropertySet.m_documentGroupBorderWidth = (Int32)m_docGroupBorderWidthNumericUpDown.Value;

        rulePropertySet.m_documentGroupBorderStyleUsed = m_docGroupBorderStyleCheckBox.Checked;
        rulePropertySet.m_documentGroupBorderStyle = (DashStyle)m_docGroupBorderStyleComboBox.SelectedIndex;

        rulePropertySet.m_documentGroupBorderShapeUsed = m_docGroupBorderShapeCheckBox.Checked;
        rulePropertySet.m_documentGroupBorderShape
            = (DocumentGroupVisualizationPropertySet.GroupBorderShape)m_docGroupBorderShapeComboBox.SelectedIndex;
    } // applyControlValuesToCachedRule()

    /// <summary>
    /// Writes every page back into m_configuration, then notifies listeners once, after all fields
    /// have been set.
    /// </summary>
    private void applyToConfiguration()
    {
        // Flush the on-screen rule into its cached copy before the list is copied over.
        applyControlValuesToCachedRule();

        //
        // Style Rules
        //

        // The configuration takes clones, so edits made after Apply stay in the dialog until the
        // next Apply or OK.
        m_configuration.m_styleRules = ((List<StyleRule>)m_styleRuleBindingSource.DataSource).ConvertAll(rule => (StyleRule)rule.Clone());

        //
        // Wallpaper
        //

        if (m_solidColorRadioButton.Checked)
        {
            m_configuration.m_wallPaper.m_background = WallPaper.Background.SOLIDCOLOR;
        }
        if (m_pictureRadioButton.Checked)
        {
            m_configuration.m_wallPaper.m_background = WallPaper.Background.PICTURE;
        }
        // The solid color is saved whichever background is chosen.
        m_configuration.m_wallPaper.m_solidColor = m_solidColorDialog.Color;

        // Only the picture names go to setPictures, in the strip's top-to-bottom order.
        List<string> wallPaperList = new List<string>();
        foreach (Object obj in m_wallPaperToolStrip.Items)
        {
            ToolStripButton tsb = (ToolStripButton)obj;
            wallPaperList.Add(tsb.Name);
            // If no button is checked, m_selectedPicture keeps its previous value.
            if (tsb.Checked)
            {
                m_configuration.m_wallPaper.m_selectedPicture = tsb.Name;
            } // if
        } // foreach
        m_configuration.m_wallPaper.setPictures(wallPaperList);

        m_configuration.m_wallPaper.m_fit = (WallPaper.Fit)m_fitComboBox.SelectedIndex;

        //
        // Grouping
        //

        m_configuration.m_groupingEngine.m_prefixes
            = new List<string>(m_prefixesTextBox.Text.Split(new string[] { ",  ", "  ,", ", ", " ,", "," }, StringSplitOptions.RemoveEmptyEntries));

        // Each box is split on a comma with up to two spaces before or after it. The longer
        // separators are listed first, so "a,  b" splits at ",  " into a and b, and "a, b,c" gives
        // a, b, c. RemoveEmptyEntries drops the empty piece from "a,,b" or a trailing comma, and
        // an empty box gives an empty list.
        m_configuration.m_groupingEngine.m_substrings
            = new List<string>(m_substringsTextBox.Text.Split(new string[] { ",  ", "  ,", ", ", " ,", "," }, StringSplitOptions.RemoveEmptyEntries));

        m_configuration.m_groupingEngine.m_suffixes
            = new List<string>(m_suffixesTextBox.Text.Split(new string[] { ",  ", "  ,", ", ", " ,", "," }, StringSplitOptions.RemoveEmptyEntries));

        m_configuration.m_groupingEngine.m_extensions
            = new List<string>(m_extensionsTextBox.Text.Split(new string[] { ",  ", "  ,", ", ", " ,", "," }, StringSplitOptions.RemoveEmptyEntries));

        // The extension text is saved even when All has disabled its box.
        m_configuration.m_groupingEngine.m_allExtensions = m_allExtensionsCheckBox.Checked;
        m_configuration.m_groupingEngine.m_caseSensitive = m_matchCaseCheckBox.Checked;

        if (m_nextToTabLabelRadioButton.Checked)
        {
            m_configuration.m_documentsPosition
                = Configuration.Configuration.DocumentsPosition.DOCUMENTSATRIGHT;
        } // if
        if (m_belowTabLabelRadioButton.Checked)
        {
            m_configuration.m_documentsPosition
                = Configuration.Configuration.DocumentsPosition.DOCUMENTSATBOTTOM;
        } // if

        //
        // Order
        //

        if (m_insertLeftRadioButton.Checked)
        {
            m_configuration.m_whenOpening
                = Configuration.Configuration.WhenOpening.INSERTATLEFT;
        }
        if (m_insertRightRadioButton.Checked)
        {
            m_configuration.m_whenOpening
                = Configuration.Configuration.WhenOpening.INSERTATRIGHT;
        }

        if (m_moveItRadioButton.Checked)
        {
            m_configuration.m_whenActivating =
                Configuration.Configuration.WhenActivating.MOVEITINTOVIEW;
        } // if.
        if (m_scrollToItRadioButton.Checked)
        {
            m_configuration.m_whenActivating =
                Configuration.Configuration.WhenActivating.SCROLLTOIT;
        } // if.

        //
        // Updates tab.
        //

        m_configuration.m_isCheckForUpdatesAtStartup = m_checkForUpgradesCheckbox.Checked;

        //
        // Notify that Configuration has changed.
        //

        m_configuration.notifyConfigurationChanged();
    } // applyToConfiguration()

    /// <summary>
    /// Applies, then closes with OK. Cancel needs no handler: the designer gives the Cancel button
    /// DialogResult.Cancel and makes it the form's CancelButton, so it closes without applying.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
        applyToConfiguration();
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Applies without closing; choosing Cancel afterwards keeps what was applied.
    /// </summary>
    private void applyButton_Click(object sender, EventArgs e)
    {
        applyToConfiguration();
    }

    /// <summary>
    /// Maps the selected node's Name, not its Text, to a page. For example, the node shown as
    /// "System Info" has the Name "SystemInfo". The Style Rules parent opens the same page as its
    /// Conditions child, and an unknown name leaves the page unchanged.
    /// </summary>
    private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
        if (e.Node.Name == "Style Rules")
        {
            m_rightHandSideTabControl.SelectTab(m_conditionsTabPage);
            return;
        }

        if (e.Node.Name == s_nodeName_conditions)
        {
            m_rightHandSideTabControl.SelectTab(m_conditionsTabPage);
            return;
        }

        if (e.Node.Name == "DocumentProperties")
        {
            m_rightHandSideTabControl.SelectTab(m_documentPropertiesTabPage);
            return;
        }

        if (e.Node.Name == "TabProperties")
        {
            m_rightHandSideTabControl.SelectTab(m_groupPropertiesTabPage);
            return;
        }

        if (e.Node.Name == "Wallpaper")
        {
            m_rightHandSideTabControl.SelectTab(m_wallPaperTabPage);
            return;
        }

        if (e.Node.Name == "Grouping")
        {
            m_rightHandSideTabControl.SelectTab(m_groupingTabPage);
            return;
        }

        if (e.Node.Name == "Order")
        {
            m_rightHandSideTabControl.SelectTab(m_orderTabPage);
            return;
        }

        if (e.Node.Name == "Updates")
        {
            m_rightHandSideTabControl.SelectTab(m_updatesTabPage);
            return;
        }

        if (e.Node.Name == s_nodeName_registration)
        {
            m_rightHandSideTabControl.SelectTab(m_registrationTabPage);
            return;
        }

        if (e.Node.Name == "SystemInfo")
        {
            m_rightHandSideTabControl.SelectTab(m_systemInfoTabPage);
            return;
        }

        if (e.Node.Name == s_nodeName_about)
        {
            m_rightHandSideTabControl.SelectTab(m_aboutTabPage);
            return;
        }
    } // treeView_AfterSelect()

    /// <summary>
    /// Finds the node by Name at any depth; selecting it raises AfterSelect, which switches the
    /// page. The name must match a node, because the first element of the result is taken without a
    /// check.
    /// </summary>
    public void selectNodeAndTab(String nodeName)
    {
        TreeNode[] treeNodes = m_treeView.Nodes.Find(nodeName, true);
        m_treeView.SelectedNode = treeNodes[0];
    } // selectNodeAndTab()

    /// <summary>
    /// The description box is bound to the rule's COMMENTS and stays read-only until this button
    /// unlocks it.
    /// </summary>
    private void editDescriptionButton_Click(object sender, EventArgs e)
    {
        m_descriptionTextBox.ReadOnly = false;
        m_descriptionTextBox.Focus();
    } // editDescriptionButton_Click()

    /// <summary>
    /// Relocks the box when focus leaves it and moves the caret to the start, so the top of the
    /// text shows. The binding's default OnValidation mode writes the text into the current rule
    /// during this same validation.
    /// </summary>
    private void descriptionTextBox_Validating
        (object sender, CancelEventArgs e)
    {
        m_descriptionTextBox.ReadOnly = true;
        m_descriptionTextBox.Select(0, 0);
        m_descriptionTextBox.ScrollToCaret();
    } // descriptionTextBox_Validating()

    /// <summary>
    /// Shows the editor modally, then rewrites the summary from the editor's condition; the rule
    /// itself takes the condition at the next flush. An OutOfMemoryException is shown in a message
    /// box instead of leaving the handler.
    /// </summary>
    private void editConditionButton_Click(object sender, EventArgs e)
    {
        try
        {
            m_conditionEditor.ShowDialog();

            m_conditionStringWebBrowser.Navigate("about:blank");
            if (m_conditionStringWebBrowser.Document != null)
            {
                m_conditionStringWebBrowser.Document.OpenNew(false);
                m_conditionStringWebBrowser.Document.Write(m_conditionEditor.Condition.toHtmlString());
                m_conditionStringWebBrowser.Refresh();
            }
        } // try
        catch (OutOfMemoryException x)
        {
            MessageBox.Show(x.Message);
        } // catch
    } // editConditionButton_Click()

    /// <summary>
    /// ShowDialog's result is ignored. The caption is rebuilt from the dialog's Font, which keeps
    /// its earlier value if the user cancels.
    /// </summary>
    private void documentLabelFontButton_Click(object sender, EventArgs e)
    {
        m_documentLabelFontDialog.ShowDialog();
        m_documentLabelFontButton.Text = m_documentLabelFontDialog.Font.Name + "; " + m_documentLabelFontDialog.Font.Size.ToString();
    } // documentLabelFontButton_Click()

    private void documentGroupLabelFontButton_Click(object sender, EventArgs e)
    {
        m_documentGroupLabelFontDialog.ShowDialog();
        m_docGroupLabelFontButton.Text = m_documentGroupLabelFontDialog.Font.Name + "; " + m_documentGroupLabelFontDialog.Font.Size.ToString();
    } // documentGroupLabelFontButton_Click()

    /// <summary>
    /// The color buttons follow the same pattern: the dialog keeps the chosen color, and the
    /// button's BackColor only mirrors it.
    /// </summary>
    private void documentBackgroundColorButton_Click(object sender, EventArgs e)
    {
        m_documentBackgroundColorDialog.ShowDialog();
        m_documentBackgroundColorButton.BackColor = m_documentBackgroundColorDialog.Color;
    } // documentBackgroundColorButton_Click()

    private void documentBorderColorButton_Click(object sender, EventArgs e)
    {
        m_documentBorderColorDialog.ShowDialog();
        m_documentBorderColorButton.BackColor = m_documentBorderColorDialog.Color;
    } // documentBorderColorButton_Click()

    private void documentGroupBackgroundColorButton_Click(object sender, EventArgs e)
    {
        m_documentGroupBackgroundColorDialog.ShowDialog();
        m_docGroupBackgroundColorButton.BackColor = m_documentGroupBackgroundColorDialog.Color;
    } // documentGroupBackgroundColorButton_Click()

    private void documentGroupBorderColorButton_Click(object sender, EventArgs e)
    {
        m_documentGroupBorderColorDialog.ShowDialog();
        m_docGroupBorderColorButton.BackColor = m_documentGroupBorderColorDialog.Color;
    } // documentGroupBorderColorButton_Click()

    private void documentLabelColorButton_Click(object sender, EventArgs e)
    {
        m_documentLabelColorDialog.ShowDialog();
        m_documentLabelColorButton.BackColor = m_documentLabelColorDialog.Color;
    } // documentLabelColorButton_Click()

    private void documentGroupLabelColorButton_Click(object sender, EventArgs e)
    {
        m_documentGroupLabelColorDialog.ShowDialog();
        m_docGroupLabelColorButton.BackColor = m_documentGroupLabelColorDialog.Color;
    } // documentGroupLabelColorButton_Click()

    /// <summary>
    /// Same pattern, for the wallpaper's solid color.
    /// </summary>
    private void solidColorButton_Click(object sender, EventArgs e)
    {
        m_solidColorDialog.ShowDialog();
        m_solidColorButton.BackColor = m_solidColorDialog.Color;
    }

    /// <summary>
    /// Lets the user pick several images and adds a button for each. The filter lists every pattern
    /// the installed image decoders report. Each decoder gives a pattern such as "*.BMP;*.DIB", and
    /// joining them with ";" yields one combined pattern, used both as the label and as the filter.
    /// </summary>
    private void browseButton_Click(object sender, EventArgs e)
    {
        m_wallPaperOpenFileDialog.Multiselect = true;
        string allDecoderExtensions
            = string.Join(";", ImageCodecInfo.GetImageDecoders().Select(ici => ici.FilenameExtension).ToArray());
        m_wallPaperOpenFileDialog.Filter
            = string.Format("Image Files ({0})|{0}|All Files (*.*)|*.*", allDecoderExtensions);
        if (m_wallPaperOpenFileDialog.ShowDialog() == DialogResult.OK)
        {
            if (m_wallPaperOpenFileDialog.FileNames != null)
            {
                for (int i = 0; i < m_wallPaperOpenFileDialog.FileNames.Length; i++)
                {
                    // A null image makes addWallPaperPicture load the file from its path.
                    addWallPaperPicture(m_wallPaperOpenFileDialog.FileNames[i], null);
                } // for
            } // if
            else
            {
                addWallPaperPicture(m_wallPaperOpenFileDialog.FileName, null);
            } // else
        } // if
    } // browseButton_Click()

    /// <summary>
    /// Adds one picture button to the strip, loading the image from imageName when none is passed.
    /// The name becomes both Name and Text; applyToConfiguration saves it, and
    /// initializeFromConfiguration matches it against the selected picture. An empty name adds
    /// nothing. A file that cannot be loaded is skipped silently, including the
    /// OutOfMemoryException Image.FromFile throws for a format it cannot decode. A path already in
    /// the strip gets a second button.
    /// </summary>
    private void addWallPaperPicture(string imageName, Image image)
    {
        try
        {
            if (imageName != "")
            {
                if (image == null)
                {
                    image = Image.FromFile(imageName);
                } // if

                ToolStripButton toolStripButton = new ToolStripButton();
                toolStripButton.AutoSize = true;
                toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                toolStripButton.Image = image;
                toolStripButton.Margin = new Padding(0);
                toolStripButton.Name = imageName;
                toolStripButton.Padding = new Padding(2);
                toolStripButton.Size = new Size(220, 36);
                toolStripButton.Text = imageName;
                toolStripButton.Click += new EventHandler(this.toolStripButton_Click);

                m_wallPaperToolStrip.Items.Add(toolStripButton);
            } // if
        } // try
        catch (OutOfMemoryException) {} // catch
        catch (Exception) {} // catch
    } // addWallPaperPicture()

    private void toolStripButton_Click(object sender, EventArgs e)
    {
        ToolStripButton tsb = (ToolStripButton)sender;
        selectToolStripButton(tsb);
    } // toolStripButton_Click()

    /// <summary>
    /// Keeps at most one picture checked: every button is cleared and reset to the control color,
    /// then the given one is checked and tinted.
    /// </summary>
    private void selectToolStripButton(ToolStripButton toolStripButton)
    {
        foreach (Object obj in m_wallPaperToolStrip.Items)
        {
            ToolStripButton tsb = (ToolStripButton)obj;
            tsb.Checked = false;
            tsb.BackColor = System.Drawing.SystemColors.Control;
        } // foreach
        toolStripButton.Checked = true;
        toolStripButton.BackColor = System.Drawing.Color.Azure;
    } // selectToolStripButton()

    /// <summary>
    /// The edit buttons, double-clicks and F2 on all three list boxes rename the current rule. They
    /// differ only in which list hosts the edit box.
    /// </summary>
    private void conditionsBindingNavigatorEditItem_Click(object sender, EventArgs e)
    {
        showEditBox(m_conditionsRulesListBox);
    } // conditionsBindingNavigatorEditItem_Click()

    private void propertiesBindingNavigatorEditItem_Click(object sender, EventArgs e)
    {
        showEditBox(m_propertiesRulesListBox);
    } // propertiesBindingNavigatorEditItem_Click()

    private void groupPropertiesBindingNavigatorEditItem_Click(object sender, EventArgs e)
    {
        showEditBox(m_groupPropertiesRulesListBox);
    } // groupPropertiesBindingNavigatorEditItem_Click()

    private void conditionsRulesListBox_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        showEditBox(m_conditionsRulesListBox);
    } // conditionsRulesListBox_MouseDoubleClick()

    private void propertiesRulesListBox_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        showEditBox(m_propertiesRulesListBox);
    } // propertiesRulesListBox_MouseDoubleClick()

    private void groupPropertiesRulesListBox_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        showEditBox(m_groupPropertiesRulesListBox);
    } // groupPropertiesRulesListBox_MouseDoubleClick()

    private void conditionsRulesListBox_KeyDown(object sender, KeyEventArgs e)
    {
        // KeyData includes modifier keys, so Shift+F2 or Ctrl+F2 does not start editing.
        if (e.KeyData == Keys.F2)
        {
            showEditBox(m_conditionsRulesListBox);
        }
    } // conditionsRulesListBox_KeyDown()

    private void propertiesRulesListBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.F2)
        {
            showEditBox(m_propertiesRulesListBox);
        }
        
    } // propertiesRulesListBox_KeyDown()

    private void groupPropertiesRulesListBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.F2)
        {
            showEditBox(m_groupPropertiesRulesListBox);
        }
    } // groupPropertiesRulesListBox_KeyDown()

    private void conditionsBindingNavigatorAddNewItem_Click(object sender, EventArgs e)
    {
        addNewRule(m_conditionsRulesListBox);
    } // conditionsBindingNavigatorAddNewItem_Click()

    private void propertiesBindingNavigatorAddNewItem_Click(object sender, EventArgs e)
    {
        addNewRule(m_propertiesRulesListBox);
    } // propertiesBindingNavigatorAddNewItem_Click()

    private void groupPropertiesBindingNavigatorAddNewItem_Click(object sender, EventArgs e)
    {
        addNewRule(m_groupPropertiesRulesListBox);
    } // groupPropertiesBindingNavigatorAddNewItem_Click()

    /// <summary>
    /// Inserts a default rule at the top, the highest-precedence place, makes it current and opens
    /// the name editor in the list that was used. BeginUpdate on all three bound lists holds their
    /// repainting while the shared list changes. The sender is a list box, which showEditBox needs,
    /// not the toolbar button.
    /// </summary>
    private void addNewRule(Object sender)
    {
        StyleRule styleRule = new StyleRule();
        if (styleRule != null)
        {
            m_conditionsRulesListBox.BeginUpdate();
            m_propertiesRulesListBox.BeginUpdate();
            m_groupPropertiesRulesListBox.BeginUpdate();

            m_styleRuleBindingSource.Insert(0, styleRule);
            m_styleRuleBindingSource.Position = m_styleRuleBindingSource.IndexOf(styleRule);

            m_conditionsRulesListBox.EndUpdate();
            m_propertiesRulesListBox.EndUpdate();
            m_groupPropertiesRulesListBox.EndUpdate();
        } // if

        showEditBox(sender);
    } // addNewRule()

    /// <summary>
    /// The library form received the configuration and the binding source in the constructor, and
    /// is shown modally here.
    /// </summary>
    private void bindingNavigatorAddFromLibraryItem_Click(object sender, EventArgs e)
    {
        m_library.ShowDialog();
    } // bindingNavigatorAddFromLibraryItem_Click()

    /// <summary>
    /// If Process.Start fails, for example because no program is registered for web addresses, the
    /// user gets a message that includes the exception text.
    /// </summary>
    private void bindingNavigatorHelpItem_Click(object sender, EventArgs e)
    {
        try
        {
            Process.Start("https://addin.example/stylerules.html");
        } // try
		catch (Exception exception)
        {
            MessageBox.Show
                ("An error occurred trying to visit https://addin.example. " +
				"Please verify that your computer has a web browser installed and that an Internet connection is available." +
                Environment.NewLine + Environment.NewLine + exception.Message);
        } // catch
    } // bindingNavigatorHelpItem_Click()

    /// <summary>
    /// checkForUpdates runs to completion on the UI thread before the box is built; its result is
    /// passed in, and the box is shown modeless.
    /// </summary>
    private void checkNowButton_Click(object sender, EventArgs e)
    {
        UpdatesCheckerBox updatesCheckerBox = new UpdatesCheckerBox(UpdatesChecker.checkForUpdates());
        updatesCheckerBox.Show();
    }

    /// <summary>
    /// After the modal license dialog closes, the page is refilled from whatever activation data
    /// the dialog now holds.
    /// </summary>
    private void licenseButton_Click(object sender, EventArgs e)
    {
        m_productActivationDialog.ShowDialog();
        this.initializeFromActivationData(m_productActivationDialog.ActivationData);
    } // licenseButton_Click()

    /// <summary>
    /// Overlays a TextBox on the selected item as a child of the list box, so the item rectangle's
    /// coordinates place it exactly over that item. It does nothing when no item is selected. It
    /// edits the binding source's current rule, which the selected item follows. The box starts
    /// with the rule's ID, focused and fully selected, and its key and focus handlers end the edit.
    /// </summary>
    private void showEditBox(object sender)
    {
        ListBox lb = (ListBox)sender;
        int selectedIndex = lb.SelectedIndex;
        if (selectedIndex < 0)
        {
            return;
        } // if
        Rectangle rectangle = lb.GetItemRectangle(selectedIndex);

        StyleRule selectedStyleRule = (StyleRule)m_styleRuleBindingSource.Current;
        if (selectedStyleRule != null)
        {
            TextBox tb = new TextBox();
            tb.Location = new Point(rectangle.X, rectangle.Y);
            tb.Size = new Size(rectangle.Width, rectangle.Height);
            tb.Show();
            lb.Controls.Add(tb);
            tb.Text = selectedStyleRule.ID;
            tb.Focus();
            tb.SelectAll();
            // Return and Escape would otherwise go to the form's AcceptButton (OK) and
            // CancelButton. Marking them as input keys keeps them in the box, where
            // onEditBoxKeyPress sees them.
            tb.PreviewKeyDown += new PreviewKeyDownEventHandler(onEditBoxPreviewKeyDown);
            tb.KeyPress += new KeyPressEventHandler(onEditBoxKeyPress);
            tb.LostFocus += new EventHandler(onEditBoxLostFocus);
        } // if
    } // showEditBox()

    /// <summary>
    /// Commits the box's text as the current rule's ID and removes the box. Escape commits like
    /// Return, so nothing is reverted. The LostFocus handler is detached first, so that removing
    /// the focused box cannot call back into this method. ResetCurrentItem makes all three lists
    /// redraw the new ID.
    /// </summary>
    private void endEditRuleID(Object sender)
    {
        TextBox tb = (TextBox)sender;
        if (tb != null)
        {
            StyleRule selectedStyleRule = (StyleRule)m_styleRuleBindingSource.Current;
            if (selectedStyleRule != null)
            {
                selectedStyleRule.ID = tb.Text;
            } // if

            ListBox lb = (ListBox)tb.Parent;
            if (lb != null)
            {
                tb.LostFocus -= new EventHandler(onEditBoxLostFocus);
                lb.Controls.Remove(tb);
                m_styleRuleBindingSource.ResetCurrentItem();
            } // if
        } // if
    } // endEditRuleID()

    private void onEditBoxLostFocus(object sender, EventArgs e)
    {
        endEditRuleID(sender);
    }

    private void onEditBoxPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        Keys keys = e.KeyCode;
        if (keys == Keys.Return || keys == Keys.Escape)
        {
            e.IsInputKey = true;
        } // if
    } // onEditBoxPreviewKeyDown

    /// <summary>
    /// Handled stops the box from processing the key any further.
    /// </summary>
    private void onEditBoxKeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == (char)Keys.Return || e.KeyChar == (char)Keys.Escape)
        {
            endEditRuleID(sender);
            e.Handled = true;
        } // if
    } // onEditBoxKeyPress()

    /// <summary>
    /// Moves the current rule up one place by removing it, reinserting it one index earlier and
    /// reselecting it. Example: with [A, B, C] and C current at position 2, C is removed and
    /// inserted at 1, giving [A, C, B] at position 1. An empty list or the top rule is left alone,
    /// and all three lists are frozen during the change because they share the source.
    /// </summary>
    private void bindingNavigatorMoveUpItem_Click(object sender, System.EventArgs e)
    {
        if (m_styleRuleBindingSource.Count == 0)
        {
            return;
        } // if

        Int32 oldPosition = m_styleRuleBindingSource.Position;
        if (oldPosition == 0)
        {
            return;
        } // if

        StyleRule styleRule = (StyleRule)m_styleRuleBindingSource.Current;
        if (styleRule != null)
        {
            m_conditionsRulesListBox.BeginUpdate();
            m_propertiesRulesListBox.BeginUpdate();
            m_groupPropertiesRulesListBox.BeginUpdate();

            m_styleRuleBindingSource.Remove(styleRule);
            m_styleRuleBindingSource.Insert(--oldPosition, styleRule);
            m_styleRuleBindingSource.Position = m_styleRuleBindingSource.IndexOf(styleRule);

            m_conditionsRulesListBox.EndUpdate();
            m_propertiesRulesListBox.EndUpdate();
            m_groupPropertiesRulesListBox.EndUpdate();
        } // if
    } // bindingNavigatorMoveUpItem_Click()

    /// <summary>
    /// Mirrors the move-up handler: with [A, B, C] and A current, A is removed and inserted at 1,
    /// giving [B, A, C]. The last rule stays in place.
    /// </summary>
    private void bindingNavigatorMoveDownItem_Click(object sender, System.EventArgs e)
    {
        if (m_styleRuleBindingSource.Count == 0)
        {
            return;
        } // if

        Int32 oldPosition = m_styleRuleBindingSource.Position;
        if (oldPosition == m_styleRuleBindingSource.Count - 1)
        {
            return;
        } // if

        StyleRule styleRule = (StyleRule)m_styleRuleBindingSource.Current;
        if (styleRule != null)
        {
            m_conditionsRulesListBox.BeginUpdate();
            m_propertiesRulesListBox.BeginUpdate();
            m_groupPropertiesRulesListBox.BeginUpdate();

            m_styleRuleBindingSource.Remove(styleRule);
            m_styleRuleBindingSource.Insert(++oldPosition, styleRule);
            m_styleRuleBindingSource.Position = m_styleRuleBindingSource.IndexOf(styleRule);

            m_conditionsRulesListBox.EndUpdate();
            m_propertiesRulesListBox.EndUpdate();
            m_groupPropertiesRulesListBox.EndUpdate();
        } // if
    } // bindingNavigatorMoveDownItem_Click()

    /// <summary>
    /// All stands for every extension, so the list box is disabled; its text is kept and still
    /// saved.
    /// </summary>
    private void allExtensionsCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        m_extensionsTextBox.Enabled = !m_allExtensionsCheckBox.Checked;
    } // allExtensionsCheckBox_CheckedChanged()

    /// <summary>
    /// Asks the configuration to regroup using its stored settings; grouping edits still in the
    /// text boxes are not applied by this button.
    /// </summary>
    private void refreshGroupingButton_Click(object sender, EventArgs e)
    {
        m_configuration.notifyGroupingChanged();
    } // refreshGroupingButton_Click()

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        // The forms made in the constructor are not components of this one, so they go here.
        if (disposing)
        {
            m_library.Dispose();
            m_conditionEditor.Dispose();
            m_productActivationDialog.Dispose();
        }
        base.Dispose(disposing);
    } // Dispose()

    /// <summary>
    /// Designer layout that fixes several values other methods rely on. These include the tree node
    /// Names matched in treeView_AfterSelect, the combo item orders the enum casts assume, and the
    /// NumericUpDown ranges. It also binds all three list boxes and navigators to
    /// m_styleRuleBindingSource, with ID as the displayed member. Each navigator's DeleteItem
    /// removes the current rule through the binding source, while AddNewItem is null, so adding a
    /// rule goes through addNewRule.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        TreeNode conditionsTreeNode = new TreeNode("Conditions");
        TreeNode documentPropertiesTreeNode = new TreeNode("Document Properties");
        TreeNode tabPropertiesTreeNode = new TreeNode("Tab Properties");
        TreeNode styleRulesTreeNode = new TreeNode("Style Rules", new TreeNode[] {
            conditionsTreeNode,
            documentPropertiesTreeNode,
            tabPropertiesTreeNode});
        TreeNode wallpaperTreeNode = new TreeNode("Wallpaper");
        TreeNode groupingTreeNode = new TreeNode("Grouping");
        TreeNode orderTreeNode = new TreeNode("Order");
        TreeNode updatesTreeNode = new TreeNode("Updates");
        TreeNode registrationTreeNode = new TreeNode("Registration");
        TreeNode systemInfoTreeNode = new TreeNode("System Info");
        TreeNode aboutTreeNode = new TreeNode("About");
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationDialog));
        this.m_splitContainer = new SplitContainer();
        this.m_treeView = new TreeView();
        this.m_rightHandSideTabControl = new TabControlWithoutHeader();
        this.m_conditionsTabPage = new TabPage();
        this.panel3 = new Panel();
        this.m_conditionStringWebBrowser = new WebBrowser();
        this.m_conditionLabel = new Label();
        this.m_editConditionButton = new Button();
        this.m_imageList = new ImageList(this.components);
        this.m_editDescriptionButton = new Button();
        this.m_descriptionTextBox = new TextBox();
        this.m_styleRuleBindingSource = new BindingSource(this.components);
        this.m_descriptionLabel = new Label();
        this.m_conditionsRulesListBox = new ListBox();
        this.m_conditionsBindingNavigator = new BindingNavigator(this.components);
        this.conditionsBindingNavigatorDeleteItem = new ToolStripButton();
        this.conditionsBindingNavigatorAddFromLibraryItem = new ToolStripButton();
        this.conditionsBindingNavigatorAddNewItem = new ToolStripButton();
        this.conditionsBindingNavigatorEditItem = new ToolStripButton();
        this.conditionsBindingNavigatorSeparator3 = new ToolStripSeparator();
        this.conditionsBindingNavigatorMoveUpItem = new ToolStripButton();
        this.conditionsBindingNavigatorMoveDownItem = new ToolStripButton();
        this.conditionsBindingNavigatorSeparator4 = new ToolStripSeparator();
        this.conditionsBindingNavigatorHelpItem = new ToolStripButton();
        this.m_documentPropertiesTabPage = new TabPage();
        this.m_documentPropertiesInfoLabel = new Label();
        this.m_documentBorderShapeComboBox = new ComboBox();
        this.m_documentBorderShapeCheckBox = new CheckBox();
        this.m_documentBorderStyleComboBox = new ComboBox();
        this.m_documentBorderWidthNumericUpDown = new NumericUpDown();
        this.m_documentLabelColorButton = new Button();
        this.m_documentBorderStyleCheckBox = new CheckBox();
        this.m_documentBorderWidthCheckBox = new CheckBox();
        this.m_documentLabelColorCheckBox = new CheckBox();
        this.m_propertiesBindingNavigator = new BindingNavigator(this.components);
        this.propertiesBindingNavigatorDeleteItem = new ToolStripButton();
        this.propertiesBindingNavigatorAddFromLibraryItem = new ToolStripButton();
        this.propertiesBindingNavigatorAddNewItem = new ToolStripButton();
        this.propertiesBindingNavigatorEditItem = new ToolStripButton();
        this.propertiesBindingNavigatorSeparator3 = new ToolStripSeparator();
        this.propertiesBindingNavigatorMoveUpItem = new ToolStripButton();
        this.propertiesBindingNavigatorMoveDownItem = new ToolStripButton();
        this.propertiesBindingNavigatorSeparator4 = new ToolStripSeparator();
        this.propertiesBindingNavigatorHelpItem = new ToolStripButton();
        this.m_documentBackgroundColorCheckBox = new CheckBox();
        this.m_documentBorderColorCheckBox = new CheckBox();
        this.m_documentLabelFontCheckBox = new CheckBox();
        this.m_propertiesRulesListBox = new ListBox();
        this.m_documentBackgroundColorButton = new Button();
        this.m_documentBorderColorButton = new Button();
        this.m_documentLabelFontButton = new Button();
        this.m_propertiesLabel = new Label();
        this.m_groupPropertiesTabPage = new TabPage();
        this.m_documentGroupPropertiesInfoLabel = new Label();
        this.m_docGroupBorderShapeComboBox = new ComboBox();
        this.m_docGroupBorderShapeCheckBox = new CheckBox();
        this.m_docGroupBorderStyleComboBox = new ComboBox();
        this.m_docGroupBorderWidthCheckBox = new CheckBox();
        this.m_docGroupBorderStyleCheckBox = new CheckBox();
        this.m_docGroupBorderWidthNumericUpDown = new NumericUpDown();
        this.m_docGroupLabelColorCheckBox = new CheckBox();
        this.m_docGroupLabelColorButton = new Button();
        this.m_docGroupBackgroundColorButton = new Button();
        this.m_docGroupBackgroundColorCheckBox = new CheckBox();
        this.m_maxDocGroupWidthCheckBox = new CheckBox();
        this.m_maxDocGroupWidthNumericUpDown = new NumericUpDown();
        this.m_minDocGroupWidthCheckBox = new CheckBox();
        this.m_minDocGroupWidthNumericUpDown = new NumericUpDown();
        this.m_docGroupBorderColorButton = new Button();
        this.m_docGroupBorderColorCheckBox = new CheckBox();
        this.m_docGroupLabelFontButton = new Button();
        this.m_docGroupLabelFontCheckBox = new CheckBox();
        this.m_groupPropertiesLabel = new Label();
        this.m_groupPropertiesRulesListBox = new ListBox();
        this.m_groupPropertiesBindingNavigator = new BindingNavigator(this.components);
        this.groupPropertiesBindingNavigatorDeleteItem = new ToolStripButton();
        this.groupPropertiesBindingNavigatorAddFromLibraryItem = new ToolStripButton();
        this.groupPropertiesBindingNavigatorAddNewItem = new ToolStripButton();
        this.groupPropertiesBindingNavigatorEditItem = new ToolStripButton();
        this.groupPropertiesBindingNavigatorSeparator3 = new ToolStripSeparator();
        this.groupPropertiesBindingNavigatorMoveUpItem = new ToolStripButton();
        this.groupPropertiesBindingNavigatorMoveDownItem = new ToolStripButton();
        this.groupPropertiesBindingNavigatorSeparator4 = new ToolStripSeparator();
        this.groupPropertiesBindingNavigatorHelpItem = new ToolStripButton();
        this.m_wallPaperTabPage = new TabPage();
        this.m_wallPaperToolStrip = new ToolStrip();
        this.m_browseButton = new Button();
        this.m_fitLabel = new Label();
        this.m_fitComboBox = new ComboBox();
        this.m_solidColorButton = new Button();
        this.m_pictureRadioButton = new RadioButton();
        this.m_solidColorRadioButton = new RadioButton();
        this.m_groupingTabPage = new TabPage();
        this.panel5 = new Panel();
        this.m_belowTabLabelRadioButton = new RadioButton();
        this.m_nextToTabLabelRadioButton = new RadioButton();
        this.m_showGroupedDocumentsLabel = new Label();
        this.m_matchCaseCheckBox = new CheckBox();
        this.m_extensionsInfoLabel = new Label();
        this.m_suffixesInfoLabel = new Label();
        this.m_substringsInfoLabel = new Label();
        this.m_prefixesInfoLabel = new Label();
        this.m_allExtensionsCheckBox = new CheckBox();
        this.m_refreshGroupingButton = new Button();
        this.m_extensionsTextBox = new TextBox();
        this.m_suffixesTextBox = new TextBox();
        this.m_substringsTextBox = new TextBox();
        this.m_prefixesTextBox = new TextBox();
        this.label5 = new Label();
        this.label4 = new Label();
        this.label3 = new Label();
        this.panel4 = new Panel();
        this.m_groupingRichTextBox = new RichTextBox();
        this.label2 = new Label();
        this.label1 = new Label();
        this.m_orderTabPage = new TabPage();
        this.panel2 = new Panel();
        this.m_moveItRadioButton = new RadioButton();
        this.m_scrollToItRadioButton = new RadioButton();
        this.panel1 = new Panel();
        this.m_insertRightRadioButton = new RadioButton();
        this.m_insertLeftRadioButton = new RadioButton();
        this.m_activatingDocumentLabel = new Label();
        this.m_openingDocumentLabel = new Label();
        this.m_updatesTabPage = new TabPage();
        this.m_checkNowButton = new Button();
        this.m_checkForUpgradesCheckbox = new CheckBox();
        this.m_registrationTabPage = new TabPage();
        this.m_activationDataRichTextBox = new RichTextBox();
        this.m_activationDataInfoLabel = new Label();
        this.m_activationDataTextBox = new TextBox();
        this.m_licenseButton = new Button();
        this.m_systemInfoTabPage = new TabPage();
        this.m_systemInfoTextBox = new TextBox();
        this.m_aboutTabPage = new TabPage();
        this.m_urlLinkLabel = new LinkLabel();
        this.m_aboutTextBox = new TextBox();
        this.m_okButton = new Button();
        this.m_okCancelApplyLayoutPanel = new FlowLayoutPanel();
        this.m_applyButton = new Button();
        this.m_cancelButton = new Button();
        this.m_documentGroupLabelFontDialog = new FontDialog();
        this.m_topMarginPanel = new Panel();
        this.m_leftMarginPanel = new Panel();
        this.m_rightMarginPanel = new Panel();
        this.m_documentBorderColorDialog = new ColorDialog();
        this.m_documentGroupBorderColorDialog = new ColorDialog();
        this.m_documentLabelFontDialog = new FontDialog();
        this.m_documentBackgroundColorDialog = new ColorDialog();
        this.m_documentGroupBackgroundColorDialog = new ColorDialog();
        this.m_documentLabelColorDialog = new ColorDialog();
        this.m_documentGroupLabelColorDialog = new ColorDialog();
        this.m_documentGroupPropertiesToolTip = new ToolTip(this.components);
        this.m_documentPropertiesToolTip = new ToolTip(this.components);
        this.m_buttonsToolTip = new ToolTip(this.components);
        this.m_groupingToolTip = new ToolTip(this.components);
        this.m_solidColorDialog = new ColorDialog();
        this.m_wallPaperOpenFileDialog = new OpenFileDialog();
        ((ISupportInitialize)(this.m_splitContainer)).BeginInit();
        this.m_splitContainer.Panel1.SuspendLayout();
        this.m_splitContainer.Panel2.SuspendLayout();
        this.m_splitContainer.SuspendLayout();
        this.m_rightHandSideTabControl.SuspendLayout();
        this.m_conditionsTabPage.SuspendLayout();
        this.panel3.SuspendLayout();
        ((ISupportInitialize)(this.m_styleRuleBindingSource)).BeginInit();
        ((ISupportInitialize)(this.m_conditionsBindingNavigator)).BeginInit();
        this.m_conditionsBindingNavigator.SuspendLayout();
        this.m_documentPropertiesTabPage.SuspendLayout();
        ((ISupportInitialize)(this.m_documentBorderWidthNumericUpDown)).BeginInit();
        ((ISupportInitialize)(this.m_propertiesBindingNavigator)).BeginInit();
        this.m_propertiesBindingNavigator.SuspendLayout();
        this.m_groupPropertiesTabPage.SuspendLayout();
        ((ISupportInitialize)(this.m_docGroupBorderWidthNumericUpDown)).BeginInit();
        ((ISupportInitialize)(this.m_maxDocGroupWidthNumericUpDown)).BeginInit();
        ((ISupportInitialize)(this.m_minDocGroupWidthNumericUpDown)).BeginInit();
        ((ISupportInitialize)(this.m_groupPropertiesBindingNavigator)).BeginInit();
        this.m_groupPropertiesBindingNavigator.SuspendLayout();
        this.m_wallPaperTabPage.SuspendLayout();
        this.m_groupingTabPage.SuspendLayout();
        this.panel5.SuspendLayout();
        this.panel4.SuspendLayout();
        this.m_orderTabPage.SuspendLayout();
        this.panel2.SuspendLayout();
        this.panel1.SuspendLayout();
        this.m_updatesTabPage.SuspendLayout();
        this.m_registrationTabPage.SuspendLayout();
        this.m_systemInfoTabPage.SuspendLayout();
        this.m_aboutTabPage.SuspendLayout();
        this.m_okCancelApplyLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        //
        // m_splitContainer
        //
        this.m_splitContainer.Dock = DockStyle.Top;
        this.m_splitContainer.FixedPanel = FixedPanel.Panel1;
        this.m_splitContainer.Location = new Point(10, 10);
        this.m_splitContainer.Name = "m_splitContainer";
        this.m_splitContainer.Panel1.Controls.Add(this.m_treeView);
        this.m_splitContainer.Panel1MinSize = 150;
        this.m_splitContainer.Panel2.Controls.Add(this.m_rightHandSideTabControl);
        this.m_splitContainer.Panel2.Padding = new Padding(4, 0, 0, 0);
        this.m_splitContainer.Panel2MinSize = 300;
        this.m_splitContainer.Size = new Size(501, 353);
        this.m_splitContainer.SplitterDistance = 150;
        this.m_splitContainer.TabIndex = 0;
        this.m_splitContainer.TabStop = false;
        //
        // m_treeView
        //
        this.m_treeView.BorderStyle = BorderStyle.FixedSingle;
        this.m_treeView.Dock = DockStyle.Fill;
        this.m_treeView.HideSelection = false;
        this.m_treeView.HotTracking = true;
        this.m_treeView.Indent = 19;
        this.m_treeView.Location = new Point(0, 0);
        this.m_treeView.Name = "m_treeView";
        conditionsTreeNode.Name = "Conditions";
        conditionsTreeNode.Text = "Conditions";
        documentPropertiesTreeNode.Name = "DocumentProperties";
        documentPropertiesTreeNode.Text = "Document Properties";
        tabPropertiesTreeNode.Name = "TabProperties";
        tabPropertiesTreeNode.Text = "Tab Properties";
        styleRulesTreeNode.Name = "Style Rules";
        styleRulesTreeNode.Text = "Style Rules";
        wallpaperTreeNode.Name = "Wallpaper";
        wallpaperTreeNode.Text = "Wallpaper";
        groupingTreeNode.Name = "Grouping";
        groupingTreeNode.Text = "Grouping";
        orderTreeNode.Name = "Order";
        orderTreeNode.Text = "Order";
        updatesTreeNode.Name = "Updates";
        updatesTreeNode.Text = "Updates";
        registrationTreeNode.Name = "Registration";
        registrationTreeNode.Text = "Registration";
        systemInfoTreeNode.Name = "SystemInfo";
        systemInfoTreeNode.Text = "System Info";
        aboutTreeNode.Name = "About";
        aboutTreeNode.Text = "About";
        this.m_treeView.Nodes.AddRange(new TreeNode[] {
            styleRulesTreeNode,
            wallpaperTreeNode,
            groupingTreeNode,
            orderTreeNode,
            updatesTreeNode,
            registrationTreeNode,
            systemInfoTreeNode,
            aboutTreeNode});
        this.m_treeView.Scrollable = false;
        this.m_treeView.ShowLines = false;
        this.m_treeView.Size = new Size(150, 353);
        this.m_treeView.TabIndex = 0;
        this.m_treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
        //
        // m_rightHandSideTabControl
        //
        this.m_rightHandSideTabControl.Controls.Add(this.m_conditionsTabPage);
        this.m_rightHandSideTabControl.Controls.Add(this.m_documentPropertiesTabPage);
        this.m_rightHandSideTabControl.Controls.Add(this.m_groupPropertiesTabPage);
        this.m_rightHandSideTabControl.Controls.Add(this.m_wallPaperTabPage);
        this.m_rightHandSideTabControl.Controls.Add(this.m_groupingTabPage);
        this.m_rightHandSideTabControl.Controls.Add(this.m_orderTabPage);
        this.m_rightHandSideTabControl.Controls.Add(this.m_updatesTabPage);
        this.m_rightHandSideTabControl.Controls.Add(this.m_registrationTabPage);
        this.m_rightHandSideTabControl.Controls.Add(this.m_systemInfoTabPage);
        this.m_rightHandSideTabControl.Controls.Add(this.m_aboutTabPage);
        this.m_rightHandSideTabControl.Dock = DockStyle.Fill;
        this.m_rightHandSideTabControl.ItemSize = new Size(30, 0);
        this.m_rightHandSideTabControl.Location = new Point(4, 0);
        this.m_rightHandSideTabControl.Name = "m_rightHandSideTabControl";
        this.m_rightHandSideTabControl.SelectedIndex = 0;
        this.m_rightHandSideTabControl.Size = new Size(343, 353);
        this.m_rightHandSideTabControl.SizeMode = TabSizeMode.Fixed;
        this.m_rightHandSideTabControl.TabIndex = 0;
        this.m_rightHandSideTabControl.TabStop = false;
        //
        // m_conditionsTabPage
        //
        this.m_conditionsTabPage.BackColor = SystemColors.Control;
        this.m_conditionsTabPage.Controls.Add(this.panel3);
        this.m_conditionsTabPage.Controls.Add(this.m_conditionLabel);
        this.m_conditionsTabPage.Controls.Add(this.m_editConditionButton);
        this.m_conditionsTabPage.Controls.Add(this.m_editDescriptionButton);
        this.m_conditionsTabPage.Controls.Add(this.m_descriptionTextBox);
        this.m_conditionsTabPage.Controls.Add(this.m_descriptionLabel);
        this.m_conditionsTabPage.Controls.Add(this.m_conditionsRulesListBox);
        this.m_conditionsTabPage.Controls.Add(this.m_conditionsBindingNavigator);
        this.m_conditionsTabPage.Location = new Point(4, 22);
        this.m_conditionsTabPage.Name = "m_conditionsTabPage";
        this.m_conditionsTabPage.Size = new Size(335, 327);
        this.m_conditionsTabPage.TabIndex = 5;
        this.m_conditionsTabPage.Text = "Conditions";
        //
        // panel3
        //
        this.panel3.BorderStyle = BorderStyle.FixedSingle;
        this.panel3.Controls.Add(this.m_conditionStringWebBrowser);
        this.panel3.ForeColor = SystemColors.ControlLight;
        this.panel3.Location = new Point(9, 237);
        this.panel3.Name = "panel3";
        this.panel3.Size = new Size(307, 35);
        this.panel3.TabIndex = 24;
        //
        // m_conditionStringWebBrowser
        //
        this.m_conditionStringWebBrowser.AllowNavigation = false;
        this.m_conditionStringWebBrowser.AllowWebBrowserDrop = false;
        this.m_conditionStringWebBrowser.Dock = DockStyle.Fill;
        this.m_conditionStringWebBrowser.IsWebBrowserContextMenuEnabled = false;
        this.m_conditionStringWebBrowser.Location = new Point(0, 0);
        this.m_conditionStringWebBrowser.MinimumSize = new Size(20, 20);
        this.m_conditionStringWebBrowser.Name = "m_conditionStringWebBrowser";
        this.m_conditionStringWebBrowser.ScriptErrorsSuppressed = true;
        this.m_conditionStringWebBrowser.ScrollBarsEnabled = false;
        this.m_conditionStringWebBrowser.Size = new Size(305, 33);
        this.m_conditionStringWebBrowser.TabIndex = 0;
        this.m_conditionStringWebBrowser.TabStop = false;
        this.m_conditionStringWebBrowser.WebBrowserShortcutsEnabled = false;
        //
        // m_conditionLabel
        //
        this.m_conditionLabel.AutoSize = true;
        this.m_conditionLabel.Location = new Point(6, 217);
        this.m_conditionLabel.MinimumSize = new Size(2, 20);
        this.m_conditionLabel.Name = "m_conditionLabel";
        this.m_conditionLabel.Padding = new Padding(2, 0, 0, 0);
        this.m_conditionLabel.Size = new Size(56, 20);
        this.m_conditionLabel.TabIndex = 8;
        this.m_conditionLabel.Text = "Condition:";
        this.m_conditionLabel.TextAlign = ContentAlignment.MiddleLeft;
        //
        // m_editConditionButton
        //
        this.m_editConditionButton.FlatAppearance.BorderSize = 0;
        this.m_editConditionButton.FlatStyle = FlatStyle.Flat;
        this.m_editConditionButton.ImageIndex = 1;
        this.m_editConditionButton.ImageList = this.m_imageList;
        this.m_editConditionButton.Location = new Point(320, 237);
        this.m_editConditionButton.MinimumSize = new Size(16, 16);
        this.m_editConditionButton.Name = "m_editConditionButton";
        this.m_editConditionButton.Size = new Size(23, 23);
        this.m_editConditionButton.TabIndex = 10;
        this.m_buttonsToolTip.SetToolTip(this.m_editConditionButton, "Edit Condition");
        this.m_editConditionButton.UseVisualStyleBackColor = true;
        this.m_editConditionButton.Click += new EventHandler(this.editConditionButton_Click);
        //
        // m_imageList
        //
        this.m_imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
        this.m_imageList.TransparentColor = Color.White;
        // The resources ship no image stream (its art is missing): blank placeholders stand in for
        // info.bmp and edit.bmp, as SetKeyName needs the two images.
        if (this.m_imageList.Images.Count == 0)
        {
            this.m_imageList.Images.Add(new Bitmap(16, 16));
            this.m_imageList.Images.Add(new Bitmap(16, 16));
        }
        this.m_imageList.Images.SetKeyName(0, "info.bmp");
        this.m_imageList.Images.SetKeyName(1, "edit.bmp");
        //
        // m_editDescriptionButton
        //
        this.m_editDescriptionButton.FlatAppearance.BorderSize = 0;
        this.m_editDescriptionButton.FlatStyle = FlatStyle.Flat;
        this.m_editDescriptionButton.ImageIndex = 1;
        this.m_editDescriptionButton.ImageList = this.m_imageList;
        this.m_editDescriptionButton.Location = new Point(320, 126);
        this.m_editDescriptionButton.MinimumSize = new Size(16, 16);
        this.m_editDescriptionButton.Name = "m_editDescriptionButton";
        this.m_editDescriptionButton.Size = new Size(23, 23);
        this.m_editDescriptionButton.TabIndex = 7;
        this.m_buttonsToolTip.SetToolTip(this.m_editDescriptionButton, "Edit Description");
        this.m_editDescriptionButton.UseVisualStyleBackColor = true;
        this.m_editDescriptionButton.Click += new EventHandler(this.editDescriptionButton_Click);
        //
        // m_descriptionTextBox
        //
        this.m_descriptionTextBox.AcceptsReturn = true;
        this.m_descriptionTextBox.BorderStyle = BorderStyle.FixedSingle;
        this.m_descriptionTextBox.DataBindings.Add(new Binding("Text", this.m_styleRuleBindingSource, "COMMENTS", true));
        this.m_descriptionTextBox.HideSelection = false;
        this.m_descriptionTextBox.Location = new Point(9, 126);
        this.m_descriptionTextBox.Multiline = true;
        this.m_descriptionTextBox.Name = "m_descriptionTextBox";
        this.m_descriptionTextBox.ReadOnly = true;
        this.m_descriptionTextBox.Size = new Size(307, 84);
        this.m_descriptionTextBox.TabIndex = 0;
        this.m_descriptionTextBox.TabStop = false;
        this.m_descriptionTextBox.Validating += new CancelEventHandler(this.descriptionTextBox_Validating);
        //
        // m_styleRuleBindingSource
        //
        this.m_styleRuleBindingSource.DataSource = typeof(VisualDocs.Configuration.StyleRule);
        this.m_styleRuleBindingSource.CurrentChanged += new EventHandler(this.styleRuleBindingSource_CurrentChanged);
        //
        // m_descriptionLabel
        //
        this.m_descriptionLabel.AutoSize = true;
        this.m_descriptionLabel.Location = new Point(6, 106);
        this.m_descriptionLabel.Name = "m_descriptionLabel";
        this.m_descriptionLabel.Size = new Size(63, 13);
        this.m_descriptionLabel.TabIndex = 5;
        this.m_descriptionLabel.Text = "Description:";
        //
        // m_conditionsRulesListBox
        //
        this.m_conditionsRulesListBox.DataSource = this.m_styleRuleBindingSource;
        this.m_conditionsRulesListBox.DisplayMember = "ID";
        this.m_conditionsRulesListBox.FormattingEnabled = true;
        this.m_conditionsRulesListBox.Location = new Point(6, 27);
        this.m_conditionsRulesListBox.Name = "m_conditionsRulesListBox";
        this.m_conditionsRulesListBox.Size = new Size(337, 69);
        this.m_conditionsRulesListBox.TabIndex = 0;
        this.m_conditionsRulesListBox.TabStop = false;
        this.m_conditionsRulesListBox.ValueMember = "ID";
        this.m_conditionsRulesListBox.KeyDown += new KeyEventHandler(this.conditionsRulesListBox_KeyDown);
        this.m_conditionsRulesListBox.MouseDoubleClick += new MouseEventHandler(this.conditionsRulesListBox_MouseDoubleClick);
        //
        // m_conditionsBindingNavigator
        //
        this.m_conditionsBindingNavigator.AddNewItem = null;
        this.m_conditionsBindingNavigator.BindingSource = this.m_styleRuleBindingSource;
        this.m_conditionsBindingNavigator.CountItem = null;
        this.m_conditionsBindingNavigator.DeleteItem = this.conditionsBindingNavigatorDeleteItem;
        this.m_conditionsBindingNavigator.Dock = DockStyle.None;
        this.m_conditionsBindingNavigator.GripStyle = ToolStripGripStyle.Hidden;
        this.m_conditionsBindingNavigator.Items.AddRange(new ToolStripItem[] {
            this.conditionsBindingNavigatorAddFromLibraryItem,
            this.conditionsBindingNavigatorAddNewItem,
            this.conditionsBindingNavigatorEditItem,
            this.conditionsBindingNavigatorDeleteItem,
            this.conditionsBindingNavigatorSeparator3,
            this.conditionsBindingNavigatorMoveUpItem,
            this.conditionsBindingNavigatorMoveDownItem,
            this.conditionsBindingNavigatorSeparator4,
            this.conditionsBindingNavigatorHelpItem});
        this.m_conditionsBindingNavigator.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
        this.m_conditionsBindingNavigator.Location = new Point(6, 2);
        this.m_conditionsBindingNavigator.MoveFirstItem = null;
        this.m_conditionsBindingNavigator.MoveLastItem = null;
        this.m_conditionsBindingNavigator.MoveNextItem = null;
        this.m_conditionsBindingNavigator.MovePreviousItem = null;
        this.m_conditionsBindingNavigator.Name = "m_conditionsBindingNavigator";
        this.m_conditionsBindingNavigator.PositionItem = null;
        this.m_conditionsBindingNavigator.Size = new Size(176, 25);
        this.m_conditionsBindingNavigator.TabIndex = 13;
        //
        // conditionsBindingNavigatorDeleteItem
        //
        this.conditionsBindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.conditionsBindingNavigatorDeleteItem.Image = Resources.delete;
        this.conditionsBindingNavigatorDeleteItem.ImageTransparentColor = Color.Transparent;
        this.conditionsBindingNavigatorDeleteItem.Name = "conditionsBindingNavigatorDeleteItem";
        this.conditionsBindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
        this.conditionsBindingNavigatorDeleteItem.Size = new Size(23, 22);
        this.conditionsBindingNavigatorDeleteItem.Text = "Remove Rule";
        //
        // conditionsBindingNavigatorAddFromLibraryItem
        //
        this.conditionsBindingNavigatorAddFromLibraryItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.conditionsBindingNavigatorAddFromLibraryItem.Image = Resources.add;
        this.conditionsBindingNavigatorAddFromLibraryItem.ImageTransparentColor = Color.Transparent;
        this.conditionsBindingNavigatorAddFromLibraryItem.Name = "conditionsBindingNavigatorAddFromLibraryItem";
        this.conditionsBindingNavigatorAddFromLibraryItem.Size = new Size(23, 22);
        this.conditionsBindingNavigatorAddFromLibraryItem.Text = "Add Rule from Library";
        this.conditionsBindingNavigatorAddFromLibraryItem.Click += new EventHandler(this.bindingNavigatorAddFromLibraryItem_Click);
        //
        // conditionsBindingNavigatorAddNewItem
        //
        this.conditionsBindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.conditionsBindingNavigatorAddNewItem.Image = Resources.addnew;
        this.conditionsBindingNavigatorAddNewItem.ImageTransparentColor = Color.Transparent;
        this.conditionsBindingNavigatorAddNewItem.Name = "conditionsBindingNavigatorAddNewItem";
        this.conditionsBindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
        this.conditionsBindingNavigatorAddNewItem.Size = new Size(23, 22);
        this.conditionsBindingNavigatorAddNewItem.Text = "New Rule";
        this.conditionsBindingNavigatorAddNewItem.Click += new EventHandler(this.conditionsBindingNavigatorAddNewItem_Click);
        //
        // conditionsBindingNavigatorEditItem
        //
        this.conditionsBindingNavigatorEditItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.conditionsBindingNavigatorEditItem.Image = Resources.edit;
        this.conditionsBindingNavigatorEditItem.ImageTransparentColor = Color.Transparent;
        this.conditionsBindingNavigatorEditItem.Name = "conditionsBindingNavigatorEditItem";
        this.conditionsBindingNavigatorEditItem.Size = new Size(23, 22);
        this.conditionsBindingNavigatorEditItem.Text = "Edit Rule Name";
        this.conditionsBindingNavigatorEditItem.Click += new EventHandler(this.conditionsBindingNavigatorEditItem_Click);
        //
        // conditionsBindingNavigatorSeparator3
        //
        this.conditionsBindingNavigatorSeparator3.Name = "conditionsBindingNavigatorSeparator3";
        this.conditionsBindingNavigatorSeparator3.Size = new Size(6, 25);
        //
        // conditionsBindingNavigatorMoveUpItem
        //
        this.conditionsBindingNavigatorMoveUpItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.conditionsBindingNavigatorMoveUpItem.Image = Resources.moveup;
        this.conditionsBindingNavigatorMoveUpItem.ImageTransparentColor = Color.Transparent;
        this.conditionsBindingNavigatorMoveUpItem.Name = "conditionsBindingNavigatorMoveUpItem";
        this.conditionsBindingNavigatorMoveUpItem.Size = new Size(23, 22);
        this.conditionsBindingNavigatorMoveUpItem.Text = "Increase Precedence";
        this.conditionsBindingNavigatorMoveUpItem.Click += new EventHandler(this.bindingNavigatorMoveUpItem_Click);
        //
        // conditionsBindingNavigatorMoveDownItem
        //
        this.conditionsBindingNavigatorMoveDownItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.conditionsBindingNavigatorMoveDownItem.Image = Resources.movedown;
        this.conditionsBindingNavigatorMoveDownItem.ImageTransparentColor = Color.Transparent;
        this.conditionsBindingNavigatorMoveDownItem.Name = "conditionsBindingNavigatorMoveDownItem";
        this.conditionsBindingNavigatorMoveDownItem.Size = new Size(23, 22);
        this.conditionsBindingNavigatorMoveDownItem.Text = "Decrease Precedence";
        this.conditionsBindingNavigatorMoveDownItem.Click += new EventHandler(this.bindingNavigatorMoveDownItem_Click);
        //
        // conditionsBindingNavigatorSeparator4
        //
        this.conditionsBindingNavigatorSeparator4.Name = "conditionsBindingNavigatorSeparator4";
        this.conditionsBindingNavigatorSeparator4.Size = new Size(6, 25);
        //
        // conditionsBindingNavigatorHelpItem
        //
        this.conditionsBindingNavigatorHelpItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.conditionsBindingNavigatorHelpItem.Image = Resources.help;
        this.conditionsBindingNavigatorHelpItem.ImageTransparentColor = Color.Transparent;
        this.conditionsBindingNavigatorHelpItem.Name = "conditionsBindingNavigatorHelpItem";
        this.conditionsBindingNavigatorHelpItem.Size = new Size(23, 22);
        this.conditionsBindingNavigatorHelpItem.Text = "He&lp";
        this.conditionsBindingNavigatorHelpItem.Click += new EventHandler(this.bindingNavigatorHelpItem_Click);
        //
        // m_documentPropertiesTabPage
        //
        this.m_documentPropertiesTabPage.BackColor = SystemColors.Control;
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentPropertiesInfoLabel);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBorderShapeComboBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBorderShapeCheckBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBorderStyleComboBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBorderWidthNumericUpDown);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentLabelColorButton);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBorderStyleCheckBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBorderWidthCheckBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentLabelColorCheckBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_propertiesBindingNavigator);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBackgroundColorCheckBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBorderColorCheckBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentLabelFontCheckBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_propertiesRulesListBox);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBackgroundColorButton);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentBorderColorButton);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_documentLabelFontButton);
        this.m_documentPropertiesTabPage.Controls.Add(this.m_propertiesLabel);
        this.m_documentPropertiesTabPage.Location = new Point(4, 22);
        this.m_documentPropertiesTabPage.Name = "m_documentPropertiesTabPage";
        this.m_documentPropertiesTabPage.Size = new Size(335, 327);
        this.m_documentPropertiesTabPage.TabIndex = 7;
        this.m_documentPropertiesTabPage.Text = "Properties";
        //
        // m_documentPropertiesInfoLabel
        //
        this.m_documentPropertiesInfoLabel.AutoSize = true;
        this.m_documentPropertiesInfoLabel.BackColor = SystemColors.ControlLight;
        this.m_documentPropertiesInfoLabel.ImageIndex = 0;
        this.m_documentPropertiesInfoLabel.ImageList = this.m_imageList;
        this.m_documentPropertiesInfoLabel.Location = new Point(322, 112);
        this.m_documentPropertiesInfoLabel.MinimumSize = new Size(16, 16);
        this.m_documentPropertiesInfoLabel.Name = "m_documentPropertiesInfoLabel";
        this.m_documentPropertiesInfoLabel.Size = new Size(16, 16);
        this.m_documentPropertiesInfoLabel.TabIndex = 27;
        this.m_documentPropertiesToolTip.SetToolTip(this.m_documentPropertiesInfoLabel, "Apply these properties to all documents meeting the defined rules' respective conditions.\r\nRules that are higher in list order take precedence over lower ones.");
        //
        // m_documentBorderShapeComboBox
        //
        this.m_documentBorderShapeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.m_documentBorderShapeComboBox.FormattingEnabled = true;
        this.m_documentBorderShapeComboBox.Items.AddRange(new object[] {
            "Straight rectangle",
            "Rounded rectangle"});
        this.m_documentBorderShapeComboBox.Location = new Point(173, 272);
        this.m_documentBorderShapeComboBox.Name = "m_documentBorderShapeComboBox";
        this.m_documentBorderShapeComboBox.Size = new Size(166, 21);
        this.m_documentBorderShapeComboBox.TabIndex = 19;
        //
        // m_documentBorderShapeCheckBox
        //
        this.m_documentBorderShapeCheckBox.AutoSize = true;
        this.m_documentBorderShapeCheckBox.Location = new Point(18, 272);
        this.m_documentBorderShapeCheckBox.Name = "m_documentBorderShapeCheckBox";
        this.m_documentBorderShapeCheckBox.Size = new Size(92, 17);
        this.m_documentBorderShapeCheckBox.TabIndex = 18;
        this.m_documentBorderShapeCheckBox.Text = "Border shape:";
        this.m_documentBorderShapeCheckBox.UseVisualStyleBackColor = true;
        //
        // m_documentBorderStyleComboBox
        //
        this.m_documentBorderStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.m_documentBorderStyleComboBox.FormattingEnabled = true;
        this.m_documentBorderStyleComboBox.Items.AddRange(new object[] {
            "Solid",
            "Dash",
            "Dot",
            "DashDot",
            "DashDotDot"});
        this.m_documentBorderStyleComboBox.Location = new Point(173, 250);
        this.m_documentBorderStyleComboBox.Name = "m_documentBorderStyleComboBox";
        this.m_documentBorderStyleComboBox.Size = new Size(166, 21);
        this.m_documentBorderStyleComboBox.TabIndex = 17;
        //
        // m_documentBorderWidthNumericUpDown
        //
        this.m_documentBorderWidthNumericUpDown.Location = new Point(173, 229);
        this.m_documentBorderWidthNumericUpDown.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
        this.m_documentBorderWidthNumericUpDown.Name = "m_documentBorderWidthNumericUpDown";
        this.m_documentBorderWidthNumericUpDown.Size = new Size(166, 20);
        this.m_documentBorderWidthNumericUpDown.TabIndex = 15;
        this.m_documentBorderWidthNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // m_documentLabelColorButton
        //
        this.m_documentLabelColorButton.Location = new Point(172, 162);
        this.m_documentLabelColorButton.Name = "m_documentLabelColorButton";
        this.m_documentLabelColorButton.Size = new Size(168, 22);
        this.m_documentLabelColorButton.TabIndex = 9;
        this.m_documentLabelColorButton.Click += new EventHandler(this.documentLabelColorButton_Click);
        //
        // m_documentBorderStyleCheckBox
        //
        this.m_documentBorderStyleCheckBox.AutoSize = true;
        this.m_documentBorderStyleCheckBox.Location = new Point(18, 250);
        this.m_documentBorderStyleCheckBox.Name = "m_documentBorderStyleCheckBox";
        this.m_documentBorderStyleCheckBox.Size = new Size(84, 17);
        this.m_documentBorderStyleCheckBox.TabIndex = 16;
        this.m_documentBorderStyleCheckBox.Text = "Border style:";
        this.m_documentBorderStyleCheckBox.UseVisualStyleBackColor = true;
        //
        // m_documentBorderWidthCheckBox
        //
        this.m_documentBorderWidthCheckBox.AutoSize = true;
        this.m_documentBorderWidthCheckBox.Location = new Point(18, 228);
        this.m_documentBorderWidthCheckBox.Name = "m_documentBorderWidthCheckBox";
        this.m_documentBorderWidthCheckBox.Size = new Size(88, 17);
        this.m_documentBorderWidthCheckBox.TabIndex = 14;
        this.m_documentBorderWidthCheckBox.Text = "Border width:";
        this.m_documentBorderWidthCheckBox.UseVisualStyleBackColor = true;
        //
        // m_documentLabelColorCheckBox
        //
        this.m_documentLabelColorCheckBox.AutoSize = true;
        this.m_documentLabelColorCheckBox.Location = new Point(18, 162);
        this.m_documentLabelColorCheckBox.Name = "m_documentLabelColorCheckBox";
        this.m_documentLabelColorCheckBox.Size = new Size(81, 17);
        this.m_documentLabelColorCheckBox.TabIndex = 8;
        this.m_documentLabelColorCheckBox.Text = "Label color:";
        this.m_documentLabelColorCheckBox.UseVisualStyleBackColor = true;
        //
        // m_propertiesBindingNavigator
        //
        this.m_propertiesBindingNavigator.AddNewItem = null;
        this.m_propertiesBindingNavigator.BindingSource = this.m_styleRuleBindingSource;
        this.m_propertiesBindingNavigator.CountItem = null;
        this.m_propertiesBindingNavigator.DeleteItem = this.propertiesBindingNavigatorDeleteItem;
        this.m_propertiesBindingNavigator.Dock = DockStyle.None;
        this.m_propertiesBindingNavigator.GripStyle = ToolStripGripStyle.Hidden;
        this.m_propertiesBindingNavigator.Items.AddRange(new ToolStripItem[] {
            this.propertiesBindingNavigatorAddFromLibraryItem,
            this.propertiesBindingNavigatorAddNewItem,
            this.propertiesBindingNavigatorEditItem,
            this.propertiesBindingNavigatorDeleteItem,
            this.propertiesBindingNavigatorSeparator3,
            this.propertiesBindingNavigatorMoveUpItem,
            this.propertiesBindingNavigatorMoveDownItem,
            this.propertiesBindingNavigatorSeparator4,
            this.propertiesBindingNavigatorHelpItem});
        this.m_propertiesBindingNavigator.Location = new Point(6, 2);
        this.m_propertiesBindingNavigator.MoveFirstItem = null;
        this.m_propertiesBindingNavigator.MoveLastItem = null;
        this.m_propertiesBindingNavigator.MoveNextItem = null;
        this.m_propertiesBindingNavigator.MovePreviousItem = null;
        this.m_propertiesBindingNavigator.Name = "m_propertiesBindingNavigator";
        this.m_propertiesBindingNavigator.PositionItem = null;
        this.m_propertiesBindingNavigator.Size = new Size(176, 25);
        this.m_propertiesBindingNavigator.TabIndex = 18;
        //
        // propertiesBindingNavigatorDeleteItem
        //
        this.propertiesBindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.propertiesBindingNavigatorDeleteItem.Image = Resources.delete;
        this.propertiesBindingNavigatorDeleteItem.ImageTransparentColor = Color.Transparent;
        this.propertiesBindingNavigatorDeleteItem.Name = "propertiesBindingNavigatorDeleteItem";
        this.propertiesBindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
        this.propertiesBindingNavigatorDeleteItem.Size = new Size(23, 22);
        this.propertiesBindingNavigatorDeleteItem.Text = "Remove Rule";
        //
        // propertiesBindingNavigatorAddFromLibraryItem
        //
        this.propertiesBindingNavigatorAddFromLibraryItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.propertiesBindingNavigatorAddFromLibraryItem.Image = Resources.add;
        this.propertiesBindingNavigatorAddFromLibraryItem.ImageTransparentColor = Color.Transparent;
        this.propertiesBindingNavigatorAddFromLibraryItem.Name = "propertiesBindingNavigatorAddFromLibraryItem";
        this.propertiesBindingNavigatorAddFromLibraryItem.Size = new Size(23, 22);
        this.propertiesBindingNavigatorAddFromLibraryItem.Text = "Add Rule from Library";
        this.propertiesBindingNavigatorAddFromLibraryItem.Click += new EventHandler(this.bindingNavigatorAddFromLibraryItem_Click);
        //
        // propertiesBindingNavigatorAddNewItem
        //
        this.propertiesBindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.propertiesBindingNavigatorAddNewItem.Image = Resources.addnew;
        this.propertiesBindingNavigatorAddNewItem.ImageTransparentColor = Color.Transparent;
        this.propertiesBindingNavigatorAddNewItem.Name = "propertiesBindingNavigatorAddNewItem";
        this.propertiesBindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
        this.propertiesBindingNavigatorAddNewItem.Size = new Size(23, 22);
        this.propertiesBindingNavigatorAddNewItem.Text = "New Rule";
        this.propertiesBindingNavigatorAddNewItem.Click += new EventHandler(this.propertiesBindingNavigatorAddNewItem_Click);
        //
        // propertiesBindingNavigatorEditItem
        //
        this.propertiesBindingNavigatorEditItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.propertiesBindingNavigatorEditItem.Image = Resources.edit;
        this.propertiesBindingNavigatorEditItem.ImageTransparentColor = Color.Transparent;
        this.propertiesBindingNavigatorEditItem.Name = "propertiesBindingNavigatorEditItem";
        this.propertiesBindingNavigatorEditItem.Size = new Size(23, 22);
        this.propertiesBindingNavigatorEditItem.Text = "Edit Rule Name";
        this.propertiesBindingNavigatorEditItem.Click += new EventHandler(this.propertiesBindingNavigatorEditItem_Click);
        //
        // propertiesBindingNavigatorSeparator3
        //
        this.propertiesBindingNavigatorSeparator3.Name = "propertiesBindingNavigatorSeparator3";
        this.propertiesBindingNavigatorSeparator3.Size = new Size(6, 25);
        //
        // propertiesBindingNavigatorMoveUpItem
        //
        this.propertiesBindingNavigatorMoveUpItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.propertiesBindingNavigatorMoveUpItem.Image = Resources.moveup;
        this.propertiesBindingNavigatorMoveUpItem.ImageTransparentColor = Color.Transparent;
        this.propertiesBindingNavigatorMoveUpItem.Name = "propertiesBindingNavigatorMoveUpItem";
        this.propertiesBindingNavigatorMoveUpItem.Size = new Size(23, 22);
        this.propertiesBindingNavigatorMoveUpItem.Text = "Increase Precedence";
        this.propertiesBindingNavigatorMoveUpItem.Click += new EventHandler(this.bindingNavigatorMoveUpItem_Click);
        //
        // propertiesBindingNavigatorMoveDownItem
        //
        this.propertiesBindingNavigatorMoveDownItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.propertiesBindingNavigatorMoveDownItem.Image = Resources.movedown;
        this.propertiesBindingNavigatorMoveDownItem.ImageTransparentColor = Color.Transparent;
        this.propertiesBindingNavigatorMoveDownItem.Name = "propertiesBindingNavigatorMoveDownItem";
        this.propertiesBindingNavigatorMoveDownItem.Size = new Size(23, 22);
        this.propertiesBindingNavigatorMoveDownItem.Text = "Decrease Precedence";
        this.propertiesBindingNavigatorMoveDownItem.Click += new EventHandler(this.bindingNavigatorMoveDownItem_Click);
        //
        // propertiesBindingNavigatorSeparator4
        //
        this.propertiesBindingNavigatorSeparator4.Name = "propertiesBindingNavigatorSeparator4";
        this.propertiesBindingNavigatorSeparator4.Size = new Size(6, 25);
        //
        // propertiesBindingNavigatorHelpItem
        //
        this.propertiesBindingNavigatorHelpItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.propertiesBindingNavigatorHelpItem.Image = Resources.help;
        this.propertiesBindingNavigatorHelpItem.ImageTransparentColor = Color.Transparent;
        this.propertiesBindingNavigatorHelpItem.Name = "propertiesBindingNavigatorHelpItem";
        this.propertiesBindingNavigatorHelpItem.Size = new Size(23, 22);
        this.propertiesBindingNavigatorHelpItem.Text = "He&lp";
        this.propertiesBindingNavigatorHelpItem.Click += new EventHandler(this.bindingNavigatorHelpItem_Click);
        //
        // m_documentBackgroundColorCheckBox
        //
        this.m_documentBackgroundColorCheckBox.AutoSize = true;
        this.m_documentBackgroundColorCheckBox.Location = new Point(18, 140);
        this.m_documentBackgroundColorCheckBox.Name = "m_documentBackgroundColorCheckBox";
        this.m_documentBackgroundColorCheckBox.Size = new Size(113, 17);
        this.m_documentBackgroundColorCheckBox.TabIndex = 6;
        this.m_documentBackgroundColorCheckBox.Text = "Background color:";
        this.m_documentBackgroundColorCheckBox.UseVisualStyleBackColor = true;
        //
        // m_documentBorderColorCheckBox
        //
        this.m_documentBorderColorCheckBox.AutoSize = true;
        this.m_documentBorderColorCheckBox.Location = new Point(18, 206);
        this.m_documentBorderColorCheckBox.Name = "m_documentBorderColorCheckBox";
        this.m_documentBorderColorCheckBox.Size = new Size(86, 17);
        this.m_documentBorderColorCheckBox.TabIndex = 12;
        this.m_documentBorderColorCheckBox.Text = "Border color:";
        this.m_documentBorderColorCheckBox.UseVisualStyleBackColor = true;
        //
        // m_documentLabelFontCheckBox
        //
        this.m_documentLabelFontCheckBox.AutoSize = true;
        this.m_documentLabelFontCheckBox.Location = new Point(18, 184);
        this.m_documentLabelFontCheckBox.Name = "m_documentLabelFontCheckBox";
        this.m_documentLabelFontCheckBox.Size = new Size(76, 17);
        this.m_documentLabelFontCheckBox.TabIndex = 10;
        this.m_documentLabelFontCheckBox.Text = "Label font:";
        this.m_documentLabelFontCheckBox.UseVisualStyleBackColor = true;
        //
        // m_propertiesRulesListBox
        //
        this.m_propertiesRulesListBox.DataSource = this.m_styleRuleBindingSource;
        this.m_propertiesRulesListBox.DisplayMember = "ID";
        this.m_propertiesRulesListBox.FormattingEnabled = true;
        this.m_propertiesRulesListBox.Location = new Point(6, 27);
        this.m_propertiesRulesListBox.Name = "m_propertiesRulesListBox";
        this.m_propertiesRulesListBox.Size = new Size(337, 69);
        this.m_propertiesRulesListBox.TabIndex = 0;
        this.m_propertiesRulesListBox.TabStop = false;
        this.m_propertiesRulesListBox.ValueMember = "ID";
        this.m_propertiesRulesListBox.KeyDown += new KeyEventHandler(this.propertiesRulesListBox_KeyDown);
        this.m_propertiesRulesListBox.MouseDoubleClick += new MouseEventHandler(this.propertiesRulesListBox_MouseDoubleClick);
        //
        // m_documentBackgroundColorButton
        //
        this.m_documentBackgroundColorButton.Location = new Point(172, 140);
        this.m_documentBackgroundColorButton.Name = "m_documentBackgroundColorButton";
        this.m_documentBackgroundColorButton.Size = new Size(168, 22);
        this.m_documentBackgroundColorButton.TabIndex = 7;
        this.m_documentBackgroundColorButton.Click += new EventHandler(this.documentBackgroundColorButton_Click);
        //
        // m_documentBorderColorButton
        //
        this.m_documentBorderColorButton.Location = new Point(172, 206);
        this.m_documentBorderColorButton.Name = "m_documentBorderColorButton";
        this.m_documentBorderColorButton.Size = new Size(168, 22);
        this.m_documentBorderColorButton.TabIndex = 13;
        this.m_documentBorderColorButton.Click += new EventHandler(this.documentBorderColorButton_Click);
        //
        // m_documentLabelFontButton
        //
        this.m_documentLabelFontButton.Location = new Point(172, 184);
        this.m_documentLabelFontButton.Name = "m_documentLabelFontButton";
        this.m_documentLabelFontButton.Size = new Size(168, 22);
        this.m_documentLabelFontButton.TabIndex = 11;
        this.m_documentLabelFontButton.Click += new EventHandler(this.documentLabelFontButton_Click);
        //
        // m_propertiesLabel
        //
        this.m_propertiesLabel.AutoSize = true;
        this.m_propertiesLabel.BackColor = SystemColors.ControlLight;
        this.m_propertiesLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.m_propertiesLabel.Location = new Point(6, 110);
        this.m_propertiesLabel.MinimumSize = new Size(334, 20);
        this.m_propertiesLabel.Name = "m_propertiesLabel";
        this.m_propertiesLabel.Padding = new Padding(2, 0, 0, 0);
        this.m_propertiesLabel.Size = new Size(334, 20);
        this.m_propertiesLabel.TabIndex = 5;
        this.m_propertiesLabel.Text = "Document properties";
        this.m_propertiesLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.m_documentPropertiesToolTip.SetToolTip(this.m_propertiesLabel, "Apply these properties to all documents meeting the defined rules' respective conditions.\r\nRules that are higher in list order take precedence over lower ones.");
        //
        // m_groupPropertiesTabPage
        //
        this.m_groupPropertiesTabPage.BackColor = SystemColors.Control;
        this.m_groupPropertiesTabPage.Controls.Add(this.m_documentGroupPropertiesInfoLabel);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBorderShapeComboBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBorderShapeCheckBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBorderStyleComboBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBorderWidthCheckBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBorderStyleCheckBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBorderWidthNumericUpDown);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupLabelColorCheckBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupLabelColorButton);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBackgroundColorButton);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBackgroundColorCheckBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_maxDocGroupWidthCheckBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_maxDocGroupWidthNumericUpDown);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_minDocGroupWidthCheckBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_minDocGroupWidthNumericUpDown);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBorderColorButton);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupBorderColorCheckBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupLabelFontButton);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_docGroupLabelFontCheckBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_groupPropertiesLabel);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_groupPropertiesRulesListBox);
        this.m_groupPropertiesTabPage.Controls.Add(this.m_groupPropertiesBindingNavigator);
        this.m_groupPropertiesTabPage.Location = new Point(4, 22);
        this.m_groupPropertiesTabPage.Name = "m_groupPropertiesTabPage";
        this.m_groupPropertiesTabPage.Size = new Size(335, 327);
        this.m_groupPropertiesTabPage.TabIndex = 8;
        this.m_groupPropertiesTabPage.Text = "Tab properties";
        //
        // m_documentGroupPropertiesInfoLabel
        //
        this.m_documentGroupPropertiesInfoLabel.AutoSize = true;
        this.m_documentGroupPropertiesInfoLabel.BackColor = SystemColors.ControlLight;
        this.m_documentGroupPropertiesInfoLabel.ImageIndex = 0;
        this.m_documentGroupPropertiesInfoLabel.ImageList = this.m_imageList;
        this.m_documentGroupPropertiesInfoLabel.Location = new Point(322, 112);
        this.m_documentGroupPropertiesInfoLabel.MinimumSize = new Size(16, 16);
        this.m_documentGroupPropertiesInfoLabel.Name = "m_documentGroupPropertiesInfoLabel";
        this.m_documentGroupPropertiesInfoLabel.Size = new Size(16, 16);
        this.m_documentGroupPropertiesInfoLabel.TabIndex = 28;
        this.m_documentGroupPropertiesToolTip.SetToolTip(this.m_documentGroupPropertiesInfoLabel, "Apply these properties to all tabs at least one of whose documents meets the defined rules' respective conditions.\r\nRules that are higher in list order take precedence over lower ones.");
        //
        // m_docGroupBorderShapeComboBox
        //
        this.m_docGroupBorderShapeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.m_docGroupBorderShapeComboBox.FormattingEnabled = true;
        this.m_docGroupBorderShapeComboBox.Items.AddRange(new object[] {
            "Straight rectangle",
            "Rounded rectangle",
            "Tab"});
        this.m_docGroupBorderShapeComboBox.Location = new Point(173, 316);
        this.m_docGroupBorderShapeComboBox.Name = "m_docGroupBorderShapeComboBox";
        this.m_docGroupBorderShapeComboBox.Size = new Size(166, 21);
        this.m_docGroupBorderShapeComboBox.TabIndex = 23;
        //
        // m_docGroupBorderShapeCheckBox
        //
        this.m_docGroupBorderShapeCheckBox.AutoSize = true;
        this.m_docGroupBorderShapeCheckBox.Location = new Point(18, 316);
        this.m_docGroupBorderShapeCheckBox.Name = "m_docGroupBorderShapeCheckBox";
        this.m_docGroupBorderShapeCheckBox.Size = new Size(92, 17);
        this.m_docGroupBorderShapeCheckBox.TabIndex = 22;
        this.m_docGroupBorderShapeCheckBox.Text = "Border shape:";
        this.m_docGroupBorderShapeCheckBox.UseVisualStyleBackColor = true;
        //
        // m_docGroupBorderStyleComboBox
        //
        this.m_docGroupBorderStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.m_docGroupBorderStyleComboBox.FormattingEnabled = true;
        this.m_docGroupBorderStyleComboBox.Items.AddRange(new object[] {
            "Solid",
            "Dash",
            "Dot",
            "DashDot",
            "DashDotDot"});
        this.m_docGroupBorderStyleComboBox.Location = new Point(173, 294);
        this.m_docGroupBorderStyleComboBox.Name = "m_docGroupBorderStyleComboBox";
        this.m_docGroupBorderStyleComboBox.Size = new Size(166, 21);
        this.m_docGroupBorderStyleComboBox.TabIndex = 21;
        //
        // m_docGroupBorderWidthCheckBox
        //
        this.m_docGroupBorderWidthCheckBox.AutoSize = true;
        this.m_docGroupBorderWidthCheckBox.Location = new Point(18, 272);
        this.m_docGroupBorderWidthCheckBox.Name = "m_docGroupBorderWidthCheckBox";
        this.m_docGroupBorderWidthCheckBox.Size = new Size(88, 17);
        this.m_docGroupBorderWidthCheckBox.TabIndex = 18;
        this.m_docGroupBorderWidthCheckBox.Text = "Border width:";
        this.m_docGroupBorderWidthCheckBox.UseVisualStyleBackColor = true;
        //
        // m_docGroupBorderStyleCheckBox
        //
        this.m_docGroupBorderStyleCheckBox.AutoSize = true;
        this.m_docGroupBorderStyleCheckBox.Location = new Point(18, 294);
        this.m_docGroupBorderStyleCheckBox.Name = "m_docGroupBorderStyleCheckBox";
        this.m_docGroupBorderStyleCheckBox.Size = new Size(84, 17);
        this.m_docGroupBorderStyleCheckBox.TabIndex = 20;
        this.m_docGroupBorderStyleCheckBox.Text = "Border style:";
        this.m_docGroupBorderStyleCheckBox.UseVisualStyleBackColor = true;
        //
        // m_docGroupBorderWidthNumericUpDown
        //
        this.m_docGroupBorderWidthNumericUpDown.Location = new Point(173, 273);
        this.m_docGroupBorderWidthNumericUpDown.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
        this.m_docGroupBorderWidthNumericUpDown.Name = "m_docGroupBorderWidthNumericUpDown";
        this.m_docGroupBorderWidthNumericUpDown.Size = new Size(166, 20);
        this.m_docGroupBorderWidthNumericUpDown.TabIndex = 19;
        this.m_docGroupBorderWidthNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // m_docGroupLabelColorCheckBox
        //
        this.m_docGroupLabelColorCheckBox.AutoSize = true;
        this.m_docGroupLabelColorCheckBox.Location = new Point(18, 206);
        this.m_docGroupLabelColorCheckBox.Name = "m_docGroupLabelColorCheckBox";
        this.m_docGroupLabelColorCheckBox.Size = new Size(81, 17);
        this.m_docGroupLabelColorCheckBox.TabIndex = 12;
        this.m_docGroupLabelColorCheckBox.Text = "Label color:";
        this.m_docGroupLabelColorCheckBox.UseVisualStyleBackColor = true;
        //
        // m_docGroupLabelColorButton
        //
        this.m_docGroupLabelColorButton.Location = new Point(172, 206);
        this.m_docGroupLabelColorButton.Name = "m_docGroupLabelColorButton";
        this.m_docGroupLabelColorButton.Size = new Size(168, 22);
        this.m_docGroupLabelColorButton.TabIndex = 13;
        this.m_docGroupLabelColorButton.UseVisualStyleBackColor = false;
        this.m_docGroupLabelColorButton.Click += new EventHandler(this.documentGroupLabelColorButton_Click);
        //
        // m_docGroupBackgroundColorButton
        //
        this.m_docGroupBackgroundColorButton.Location = new Point(172, 184);
        this.m_docGroupBackgroundColorButton.Name = "m_docGroupBackgroundColorButton";
        this.m_docGroupBackgroundColorButton.Size = new Size(168, 22);
        this.m_docGroupBackgroundColorButton.TabIndex = 11;
        this.m_docGroupBackgroundColorButton.UseVisualStyleBackColor = false;
        this.m_docGroupBackgroundColorButton.Click += new EventHandler(this.documentGroupBackgroundColorButton_Click);
        //
        // m_docGroupBackgroundColorCheckBox
        //
        this.m_docGroupBackgroundColorCheckBox.AutoSize = true;
        this.m_docGroupBackgroundColorCheckBox.Location = new Point(18, 184);
        this.m_docGroupBackgroundColorCheckBox.Name = "m_docGroupBackgroundColorCheckBox";
        this.m_docGroupBackgroundColorCheckBox.Size = new Size(113, 17);
        this.m_docGroupBackgroundColorCheckBox.TabIndex = 10;
        this.m_docGroupBackgroundColorCheckBox.Text = "Background color:";
        this.m_docGroupBackgroundColorCheckBox.UseVisualStyleBackColor = true;
        //
        // m_maxDocGroupWidthCheckBox
        //
        this.m_maxDocGroupWidthCheckBox.AutoSize = true;
        this.m_maxDocGroupWidthCheckBox.Location = new Point(18, 162);
        this.m_maxDocGroupWidthCheckBox.Name = "m_maxDocGroupWidthCheckBox";
        this.m_maxDocGroupWidthCheckBox.Size = new Size(101, 17);
        this.m_maxDocGroupWidthCheckBox.TabIndex = 8;
        this.m_maxDocGroupWidthCheckBox.Text = "Maximum width:";
        this.m_maxDocGroupWidthCheckBox.UseVisualStyleBackColor = true;
        //
        // m_maxDocGroupWidthNumericUpDown
        //
        this.m_maxDocGroupWidthNumericUpDown.Location = new Point(173, 163);
        this.m_maxDocGroupWidthNumericUpDown.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
        this.m_maxDocGroupWidthNumericUpDown.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
        this.m_maxDocGroupWidthNumericUpDown.Name = "m_maxDocGroupWidthNumericUpDown";
        this.m_maxDocGroupWidthNumericUpDown.Size = new Size(166, 20);
        this.m_maxDocGroupWidthNumericUpDown.TabIndex = 9;
        this.m_maxDocGroupWidthNumericUpDown.Value = new decimal(new int[] { 50, 0, 0, 0 });
        //
        // m_minDocGroupWidthCheckBox
        //
        this.m_minDocGroupWidthCheckBox.AutoSize = true;
        this.m_minDocGroupWidthCheckBox.Location = new Point(18, 140);
        this.m_minDocGroupWidthCheckBox.Name = "m_minDocGroupWidthCheckBox";
        this.m_minDocGroupWidthCheckBox.Size = new Size(98, 17);
        this.m_minDocGroupWidthCheckBox.TabIndex = 6;
        this.m_minDocGroupWidthCheckBox.Text = "Minimum width:";
        this.m_minDocGroupWidthCheckBox.UseVisualStyleBackColor = true;
        //
        // m_minDocGroupWidthNumericUpDown
        //
        this.m_minDocGroupWidthNumericUpDown.Location = new Point(173, 141);
        this.m_minDocGroupWidthNumericUpDown.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
        this.m_minDocGroupWidthNumericUpDown.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
        this.m_minDocGroupWidthNumericUpDown.Name = "m_minDocGroupWidthNumericUpDown";
        this.m_minDocGroupWidthNumericUpDown.Size = new Size(166, 20);
        this.m_minDocGroupWidthNumericUpDown.TabIndex = 7;
        this.m_minDocGroupWidthNumericUpDown.Value = new decimal(new int[] { 50, 0, 0, 0 });
        //
        // m_docGroupBorderColorButton
        //
        this.m_docGroupBorderColorButton.Location = new Point(172, 250);
        this.m_docGroupBorderColorButton.Name = "m_docGroupBorderColorButton";
        this.m_docGroupBorderColorButton.Size = new Size(168, 22);
        this.m_docGroupBorderColorButton.TabIndex = 17;
        this.m_docGroupBorderColorButton.Click += new EventHandler(this.documentGroupBorderColorButton_Click);
        //
        // m_docGroupBorderColorCheckBox
        //
        this.m_docGroupBorderColorCheckBox.AutoSize = true;
        this.m_docGroupBorderColorCheckBox.Location = new Point(18, 250);
        this.m_docGroupBorderColorCheckBox.Name = "m_docGroupBorderColorCheckBox";
        this.m_docGroupBorderColorCheckBox.Size = new Size(86, 17);
        this.m_docGroupBorderColorCheckBox.TabIndex = 16;
        this.m_docGroupBorderColorCheckBox.Text = "Border color:";
        this.m_docGroupBorderColorCheckBox.UseVisualStyleBackColor = true;
        //
        // m_docGroupLabelFontButton
        //
        this.m_docGroupLabelFontButton.Location = new Point(172, 228);
        this.m_docGroupLabelFontButton.Name = "m_docGroupLabelFontButton";
        this.m_docGroupLabelFontButton.Size = new Size(168, 22);
        this.m_docGroupLabelFontButton.TabIndex = 15;
        this.m_docGroupLabelFontButton.UseVisualStyleBackColor = true;
        this.m_docGroupLabelFontButton.Click += new EventHandler(this.documentGroupLabelFontButton_Click);
        //
        // m_docGroupLabelFontCheckBox
        //
        this.m_docGroupLabelFontCheckBox.AutoSize = true;
        this.m_docGroupLabelFontCheckBox.Location = new Point(18, 228);
        this.m_docGroupLabelFontCheckBox.Name = "m_docGroupLabelFontCheckBox";
        this.m_docGroupLabelFontCheckBox.Size = new Size(76, 17);
        this.m_docGroupLabelFontCheckBox.TabIndex = 14;
        this.m_docGroupLabelFontCheckBox.Text = "Label font:";
        this.m_docGroupLabelFontCheckBox.UseVisualStyleBackColor = true;
        //
        // m_groupPropertiesLabel
        //
        this.m_groupPropertiesLabel.AutoSize = true;
        this.m_groupPropertiesLabel.BackColor = SystemColors.ControlLight;
        this.m_groupPropertiesLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.m_groupPropertiesLabel.ImageAlign = ContentAlignment.MiddleRight;
        this.m_groupPropertiesLabel.ImageIndex = 0;
        this.m_groupPropertiesLabel.Location = new Point(6, 110);
        this.m_groupPropertiesLabel.MinimumSize = new Size(334, 20);
        this.m_groupPropertiesLabel.Name = "m_groupPropertiesLabel";
        this.m_groupPropertiesLabel.Padding = new Padding(2, 0, 0, 0);
        this.m_groupPropertiesLabel.Size = new Size(334, 20);
        this.m_groupPropertiesLabel.TabIndex = 5;
        this.m_groupPropertiesLabel.Text = "Tab properties";
        this.m_groupPropertiesLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.m_documentGroupPropertiesToolTip.SetToolTip(this.m_groupPropertiesLabel, "Apply these properties to all tabs at least one of whose documents meets the defined rules' respective conditions.\r\nRules that are higher in list order take precedence over lower ones.");
        //
        // m_groupPropertiesRulesListBox
        //
        this.m_groupPropertiesRulesListBox.DataSource = this.m_styleRuleBindingSource;
        this.m_groupPropertiesRulesListBox.DisplayMember = "ID";
        this.m_groupPropertiesRulesListBox.FormattingEnabled = true;
        this.m_groupPropertiesRulesListBox.Location = new Point(6, 27);
        this.m_groupPropertiesRulesListBox.Name = "m_groupPropertiesRulesListBox";
        this.m_groupPropertiesRulesListBox.Size = new Size(337, 69);
        this.m_groupPropertiesRulesListBox.TabIndex = 0;
        this.m_groupPropertiesRulesListBox.TabStop = false;
        this.m_groupPropertiesRulesListBox.ValueMember = "ID";
        this.m_groupPropertiesRulesListBox.KeyDown += new KeyEventHandler(this.groupPropertiesRulesListBox_KeyDown);
        this.m_groupPropertiesRulesListBox.MouseDoubleClick += new MouseEventHandler(this.groupPropertiesRulesListBox_MouseDoubleClick);
        //
        // m_groupPropertiesBindingNavigator
        //
        this.m_groupPropertiesBindingNavigator.AddNewItem = null;
        this.m_groupPropertiesBindingNavigator.BindingSource = this.m_styleRuleBindingSource;
        this.m_groupPropertiesBindingNavigator.CountItem = null;
        this.m_groupPropertiesBindingNavigator.DeleteItem = this.groupPropertiesBindingNavigatorDeleteItem;
        this.m_groupPropertiesBindingNavigator.Dock = DockStyle.None;
        this.m_groupPropertiesBindingNavigator.GripStyle = ToolStripGripStyle.Hidden;
        this.m_groupPropertiesBindingNavigator.Items.AddRange(new ToolStripItem[] {
            this.groupPropertiesBindingNavigatorAddFromLibraryItem,
            this.groupPropertiesBindingNavigatorAddNewItem,
            this.groupPropertiesBindingNavigatorEditItem,
            this.groupPropertiesBindingNavigatorDeleteItem,
            this.groupPropertiesBindingNavigatorSeparator3,
            this.groupPropertiesBindingNavigatorMoveUpItem,
            this.groupPropertiesBindingNavigatorMoveDownItem,
            this.groupPropertiesBindingNavigatorSeparator4,
            this.groupPropertiesBindingNavigatorHelpItem});
        this.m_groupPropertiesBindingNavigator.Location = new Point(6, 2);
        this.m_groupPropertiesBindingNavigator.MoveFirstItem = null;
        this.m_groupPropertiesBindingNavigator.MoveLastItem = null;
        this.m_groupPropertiesBindingNavigator.MoveNextItem = null;
        this.m_groupPropertiesBindingNavigator.MovePreviousItem = null;
        this.m_groupPropertiesBindingNavigator.Name = "m_groupPropertiesBindingNavigator";
        this.m_groupPropertiesBindingNavigator.PositionItem = null;
        this.m_groupPropertiesBindingNavigator.Size = new Size(176, 25);
        this.m_groupPropertiesBindingNavigator.TabIndex = 0;
        //
        // groupPropertiesBindingNavigatorDeleteItem
        //
        this.groupPropertiesBindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.groupPropertiesBindingNavigatorDeleteItem.Image = Resources.delete;
        this.groupPropertiesBindingNavigatorDeleteItem.ImageTransparentColor = Color.Transparent;
        this.groupPropertiesBindingNavigatorDeleteItem.Name = "groupPropertiesBindingNavigatorDeleteItem";
        this.groupPropertiesBindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
        this.groupPropertiesBindingNavigatorDeleteItem.Size = new Size(23, 22);
        this.groupPropertiesBindingNavigatorDeleteItem.Text = "Remove Rule";
        //
        // groupPropertiesBindingNavigatorAddFromLibraryItem
        //
        this.groupPropertiesBindingNavigatorAddFromLibraryItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.groupPropertiesBindingNavigatorAddFromLibraryItem.Image = Resources.add;
        this.groupPropertiesBindingNavigatorAddFromLibraryItem.ImageTransparentColor = Color.Transparent;
        this.groupPropertiesBindingNavigatorAddFromLibraryItem.Name = "groupPropertiesBindingNavigatorAddFromLibraryItem";
        this.groupPropertiesBindingNavigatorAddFromLibraryItem.Size = new Size(23, 22);
        this.groupPropertiesBindingNavigatorAddFromLibraryItem.Text = "Add Rule from Library";
        this.groupPropertiesBindingNavigatorAddFromLibraryItem.Click += new EventHandler(this.bindingNavigatorAddFromLibraryItem_Click);
        //
        // groupPropertiesBindingNavigatorAddNewItem
        //
        this.groupPropertiesBindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.groupPropertiesBindingNavigatorAddNewItem.Image = Resources.addnew;
        this.groupPropertiesBindingNavigatorAddNewItem.ImageTransparentColor = Color.Transparent;
        this.groupPropertiesBindingNavigatorAddNewItem.Name = "groupPropertiesBindingNavigatorAddNewItem";
        this.groupPropertiesBindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
        this.groupPropertiesBindingNavigatorAddNewItem.Size = new Size(23, 22);
        this.groupPropertiesBindingNavigatorAddNewItem.Text = "New Rule";
        this.groupPropertiesBindingNavigatorAddNewItem.Click += new EventHandler(this.groupPropertiesBindingNavigatorAddNewItem_Click);
        //
        // groupPropertiesBindingNavigatorEditItem
        //
        this.groupPropertiesBindingNavigatorEditItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.groupPropertiesBindingNavigatorEditItem.Image = Resources.edit;
        this.groupPropertiesBindingNavigatorEditItem.ImageTransparentColor = Color.Transparent;
        this.groupPropertiesBindingNavigatorEditItem.Name = "groupPropertiesBindingNavigatorEditItem";
        this.groupPropertiesBindingNavigatorEditItem.Size = new Size(23, 22);
        this.groupPropertiesBindingNavigatorEditItem.Text = "Edit Rule Name";
        this.groupPropertiesBindingNavigatorEditItem.Click += new EventHandler(this.groupPropertiesBindingNavigatorEditItem_Click);
        //
        // groupPropertiesBindingNavigatorSeparator3
        //
        this.groupPropertiesBindingNavigatorSeparator3.Name = "groupPropertiesBindingNavigatorSeparator3";
        this.groupPropertiesBindingNavigatorSeparator3.Size = new Size(6, 25);
        //
        // groupPropertiesBindingNavigatorMoveUpItem
        //
        this.groupPropertiesBindingNavigatorMoveUpItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.groupPropertiesBindingNavigatorMoveUpItem.Image = Resources.moveup;
        this.groupPropertiesBindingNavigatorMoveUpItem.ImageTransparentColor = Color.Transparent;
        this.groupPropertiesBindingNavigatorMoveUpItem.Name = "groupPropertiesBindingNavigatorMoveUpItem";
        this.groupPropertiesBindingNavigatorMoveUpItem.Size = new Size(23, 22);
        this.groupPropertiesBindingNavigatorMoveUpItem.Text = "Increase Precedence";
        this.groupPropertiesBindingNavigatorMoveUpItem.Click += new EventHandler(this.bindingNavigatorMoveUpItem_Click);
        //
        // groupPropertiesBindingNavigatorMoveDownItem
        //
        this.groupPropertiesBindingNavigatorMoveDownItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.groupPropertiesBindingNavigatorMoveDownItem.Image = Resources.movedown;
        this.groupPropertiesBindingNavigatorMoveDownItem.ImageTransparentColor = Color.Transparent;
        this.groupPropertiesBindingNavigatorMoveDownItem.Name = "groupPropertiesBindingNavigatorMoveDownItem";
        this.groupPropertiesBindingNavigatorMoveDownItem.Size = new Size(23, 22);
        this.groupPropertiesBindingNavigatorMoveDownItem.Text = "Decrease Precedence";
        this.groupPropertiesBindingNavigatorMoveDownItem.Click += new EventHandler(this.bindingNavigatorMoveDownItem_Click);
        //
        // groupPropertiesBindingNavigatorSeparator4
        //
        this.groupPropertiesBindingNavigatorSeparator4.Name = "groupPropertiesBindingNavigatorSeparator4";
        this.groupPropertiesBindingNavigatorSeparator4.Size = new Size(6, 25);
        //
        // groupPropertiesBindingNavigatorHelpItem
        //
        this.groupPropertiesBindingNavigatorHelpItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.groupPropertiesBindingNavigatorHelpItem.Image = Resources.help;
        this.groupPropertiesBindingNavigatorHelpItem.ImageTransparentColor = Color.Transparent;
        this.groupPropertiesBindingNavigatorHelpItem.Name = "groupPropertiesBindingNavigatorHelpItem";
        this.groupPropertiesBindingNavigatorHelpItem.Size = new Size(23, 22);
        this.groupPropertiesBindingNavigatorHelpItem.Text = "He&lp";
        this.groupPropertiesBindingNavigatorHelpItem.Click += new EventHandler(this.bindingNavigatorHelpItem_Click);
        //
        // m_wallPaperTabPage
        //
        this.m_wallPaperTabPage.BackColor = SystemColors.Control;
        this.m_wallPaperTabPage.Controls.Add(this.m_wallPaperToolStrip);
        this.m_wallPaperTabPage.Controls.Add(this.m_browseButton);
        this.m_wallPaperTabPage.Controls.Add(this.m_fitLabel);
        this.m_wallPaperTabPage.Controls.Add(this.m_fitComboBox);
        this.m_wallPaperTabPage.Controls.Add(this.m_solidColorButton);
        this.m_wallPaperTabPage.Controls.Add(this.m_pictureRadioButton);
        this.m_wallPaperTabPage.Controls.Add(this.m_solidColorRadioButton);
        this.m_wallPaperTabPage.Location = new Point(4, 22);
        this.m_wallPaperTabPage.Name = "m_wallPaperTabPage";
        this.m_wallPaperTabPage.Size = new Size(335, 327);
        this.m_wallPaperTabPage.TabIndex = 9;
        this.m_wallPaperTabPage.Text = "Wallpaper";
        //
        // m_wallPaperToolStrip
        //
        this.m_wallPaperToolStrip.AutoSize = false;
        this.m_wallPaperToolStrip.BackColor = SystemColors.Control;
        this.m_wallPaperToolStrip.Dock = DockStyle.None;
        this.m_wallPaperToolStrip.GripMargin = new Padding(0);
        this.m_wallPaperToolStrip.GripStyle = ToolStripGripStyle.Hidden;
        this.m_wallPaperToolStrip.ImageScalingSize = new Size(192, 32);
        this.m_wallPaperToolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
        this.m_wallPaperToolStrip.Location = new Point(126, 107);
        this.m_wallPaperToolStrip.Name = "m_wallPaperToolStrip";
        this.m_wallPaperToolStrip.Padding = new Padding(0);
        this.m_wallPaperToolStrip.Size = new Size(199, 246);
        this.m_wallPaperToolStrip.TabIndex = 7;
        this.m_wallPaperToolStrip.Text = "Wallpapers";
        //
        // m_browseButton
        //
        this.m_browseButton.Location = new Point(31, 110);
        this.m_browseButton.Name = "m_browseButton";
        this.m_browseButton.Size = new Size(87, 23);
        this.m_browseButton.TabIndex = 5;
        this.m_browseButton.Text = "Browse";
        this.m_browseButton.UseVisualStyleBackColor = true;
        this.m_browseButton.Click += new EventHandler(this.browseButton_Click);
        //
        // m_fitLabel
        //
        this.m_fitLabel.AutoSize = true;
        this.m_fitLabel.Location = new Point(28, 79);
        this.m_fitLabel.Name = "m_fitLabel";
        this.m_fitLabel.Size = new Size(21, 13);
        this.m_fitLabel.TabIndex = 4;
        this.m_fitLabel.Text = "Fit:";
        //
        // m_fitComboBox
        //
        this.m_fitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.m_fitComboBox.FormattingEnabled = true;
        this.m_fitComboBox.Items.AddRange(new object[] {
            "Fill",
            "Fit",
            "Stretch",
            "Tile",
            "Center"});
        this.m_fitComboBox.Location = new Point(129, 78);
        this.m_fitComboBox.Name = "m_fitComboBox";
        this.m_fitComboBox.Size = new Size(192, 21);
        this.m_fitComboBox.TabIndex = 3;
        //
        // m_solidColorButton
        //
        this.m_solidColorButton.Location = new Point(128, 18);
        this.m_solidColorButton.Name = "m_solidColorButton";
        this.m_solidColorButton.Size = new Size(194, 33);
        this.m_solidColorButton.TabIndex = 2;
        this.m_solidColorButton.UseVisualStyleBackColor = false;
        this.m_solidColorButton.Click += new EventHandler(this.solidColorButton_Click);
        //
        // m_pictureRadioButton
        //
        this.m_pictureRadioButton.AutoSize = true;
        this.m_pictureRadioButton.Location = new Point(12, 55);
        this.m_pictureRadioButton.Name = "m_pictureRadioButton";
        this.m_pictureRadioButton.Size = new Size(58, 17);
        this.m_pictureRadioButton.TabIndex = 1;
        this.m_pictureRadioButton.TabStop = true;
        this.m_pictureRadioButton.Text = "Picture";
        this.m_pictureRadioButton.UseVisualStyleBackColor = true;
        //
        // m_solidColorRadioButton
        //
        this.m_solidColorRadioButton.AutoSize = true;
        this.m_solidColorRadioButton.Location = new Point(12, 21);
        this.m_solidColorRadioButton.Name = "m_solidColorRadioButton";
        this.m_solidColorRadioButton.Size = new Size(75, 17);
        this.m_solidColorRadioButton.TabIndex = 0;
        this.m_solidColorRadioButton.TabStop = true;
        this.m_solidColorRadioButton.Text = "Solid Color";
        this.m_solidColorRadioButton.UseVisualStyleBackColor = true;
        //
        // m_groupingTabPage
        //
        this.m_groupingTabPage.BackColor = SystemColors.Control;
        this.m_groupingTabPage.Controls.Add(this.panel5);
        this.m_groupingTabPage.Controls.Add(this.m_showGroupedDocumentsLabel);
        this.m_groupingTabPage.Controls.Add(this.m_matchCaseCheckBox);
        this.m_groupingTabPage.Controls.Add(this.m_extensionsInfoLabel);
        this.m_groupingTabPage.Controls.Add(this.m_suffixesInfoLabel);
        this.m_groupingTabPage.Controls.Add(this.m_substringsInfoLabel);
        this.m_groupingTabPage.Controls.Add(this.m_prefixesInfoLabel);
        this.m_groupingTabPage.Controls.Add(this.m_allExtensionsCheckBox);
        this.m_groupingTabPage.Controls.Add(this.m_refreshGroupingButton);
        this.m_groupingTabPage.Controls.Add(this.m_extensionsTextBox);
        this.m_groupingTabPage.Controls.Add(this.m_suffixesTextBox);
        this.m_groupingTabPage.Controls.Add(this.m_substringsTextBox);
        this.m_groupingTabPage.Controls.Add(this.m_prefixesTextBox);
        this.m_groupingTabPage.Controls.Add(this.label5);
        this.m_groupingTabPage.Controls.Add(this.label4);
        this.m_groupingTabPage.Controls.Add(this.label3);
        this.m_groupingTabPage.Controls.Add(this.panel4);
        this.m_groupingTabPage.Controls.Add(this.label1);
        this.m_groupingTabPage.Location = new Point(4, 22);
        this.m_groupingTabPage.Name = "m_groupingTabPage";
        this.m_groupingTabPage.Size = new Size(335, 327);
        this.m_groupingTabPage.TabIndex = 6;
        this.m_groupingTabPage.Text = "Grouping";
        //
        // panel5
        //
        this.panel5.Controls.Add(this.m_belowTabLabelRadioButton);
        this.panel5.Controls.Add(this.m_nextToTabLabelRadioButton);
        this.panel5.Location = new Point(17, 237);
        this.panel5.Name = "panel5";
        this.panel5.Size = new Size(328, 45);
        this.panel5.TabIndex = 14;
        //
        // m_belowTabLabelRadioButton
        //
        this.m_belowTabLabelRadioButton.AutoSize = true;
        this.m_belowTabLabelRadioButton.Location = new Point(3, 3);
        this.m_belowTabLabelRadioButton.Name = "m_belowTabLabelRadioButton";
        this.m_belowTabLabelRadioButton.Size = new Size(115, 17);
        this.m_belowTabLabelRadioButton.TabIndex = 12;
        this.m_belowTabLabelRadioButton.TabStop = true;
        this.m_belowTabLabelRadioButton.Text = "Below the tab label";
        this.m_belowTabLabelRadioButton.UseVisualStyleBackColor = true;
        //
        // m_nextToTabLabelRadioButton
        //
        this.m_nextToTabLabelRadioButton.AutoSize = true;
        this.m_nextToTabLabelRadioButton.Location = new Point(3, 25);
        this.m_nextToTabLabelRadioButton.Name = "m_nextToTabLabelRadioButton";
        this.m_nextToTabLabelRadioButton.Size = new Size(120, 17);
        this.m_nextToTabLabelRadioButton.TabIndex = 13;
        this.m_nextToTabLabelRadioButton.TabStop = true;
        this.m_nextToTabLabelRadioButton.Text = "Next to the tab label";
        this.m_nextToTabLabelRadioButton.UseVisualStyleBackColor = true;
        //
        // m_showGroupedDocumentsLabel
        //
        this.m_showGroupedDocumentsLabel.AutoSize = true;
        this.m_showGroupedDocumentsLabel.Location = new Point(9, 221);
        this.m_showGroupedDocumentsLabel.Name = "m_showGroupedDocumentsLabel";
        this.m_showGroupedDocumentsLabel.Size = new Size(152, 13);
        this.m_showGroupedDocumentsLabel.TabIndex = 11;
        this.m_showGroupedDocumentsLabel.Text = "Show the grouped documents:";
        //
        // m_matchCaseCheckBox
        //
        this.m_matchCaseCheckBox.AutoSize = true;
        this.m_matchCaseCheckBox.Location = new Point(12, 194);
        this.m_matchCaseCheckBox.Name = "m_matchCaseCheckBox";
        this.m_matchCaseCheckBox.Size = new Size(82, 17);
        this.m_matchCaseCheckBox.TabIndex = 9;
        this.m_matchCaseCheckBox.Text = "Match case";
        this.m_matchCaseCheckBox.UseVisualStyleBackColor = true;
        //
        // m_extensionsInfoLabel
        //
        this.m_extensionsInfoLabel.AutoSize = true;
        this.m_extensionsInfoLabel.ImageIndex = 0;
        this.m_extensionsInfoLabel.ImageList = this.m_imageList;
        this.m_extensionsInfoLabel.Location = new Point(321, 168);
        this.m_extensionsInfoLabel.MinimumSize = new Size(16, 16);
        this.m_extensionsInfoLabel.Name = "m_extensionsInfoLabel";
        this.m_extensionsInfoLabel.Size = new Size(16, 16);
        this.m_extensionsInfoLabel.TabIndex = 0;
        this.m_groupingToolTip.SetToolTip(this.m_extensionsInfoLabel, resources.GetString("m_extensionsInfoLabel.ToolTip"));
        //
        // m_suffixesInfoLabel
        //
        this.m_suffixesInfoLabel.AutoSize = true;
        this.m_suffixesInfoLabel.ImageIndex = 0;
        this.m_suffixesInfoLabel.ImageList = this.m_imageList;
        this.m_suffixesInfoLabel.Location = new Point(321, 146);
        this.m_suffixesInfoLabel.MinimumSize = new Size(16, 16);
        this.m_suffixesInfoLabel.Name = "m_suffixesInfoLabel";
        this.m_suffixesInfoLabel.Size = new Size(16, 16);
        this.m_suffixesInfoLabel.TabIndex = 0;
        this.m_groupingToolTip.SetToolTip(this.m_suffixesInfoLabel, resources.GetString("m_suffixesInfoLabel.ToolTip"));
        //
        // m_substringsInfoLabel
        //
        this.m_substringsInfoLabel.AutoSize = true;
        this.m_substringsInfoLabel.ImageIndex = 0;
        this.m_substringsInfoLabel.ImageList = this.m_imageList;
        this.m_substringsInfoLabel.Location = new Point(321, 124);
        this.m_substringsInfoLabel.MinimumSize = new Size(16, 16);
        this.m_substringsInfoLabel.Name = "m_substringsInfoLabel";
        this.m_substringsInfoLabel.Size = new Size(16, 16);
        this.m_substringsInfoLabel.TabIndex = 0;
        this.m_groupingToolTip.SetToolTip(this.m_substringsInfoLabel, resources.GetString("m_substringsInfoLabel.ToolTip"));
        //
        // m_prefixesInfoLabel
        //
        this.m_prefixesInfoLabel.AutoSize = true;
        this.m_prefixesInfoLabel.ImageIndex = 0;
        this.m_prefixesInfoLabel.ImageList = this.m_imageList;
        this.m_prefixesInfoLabel.Location = new Point(321, 102);
        this.m_prefixesInfoLabel.MinimumSize = new Size(16, 16);
        this.m_prefixesInfoLabel.Name = "m_prefixesInfoLabel";
        this.m_prefixesInfoLabel.Size = new Size(16, 16);
        this.m_prefixesInfoLabel.TabIndex = 0;
        this.m_groupingToolTip.SetToolTip(this.m_prefixesInfoLabel, resources.GetString("m_prefixesInfoLabel.ToolTip"));
        //
        // m_allExtensionsCheckBox
        //
        this.m_allExtensionsCheckBox.AutoSize = true;
        this.m_allExtensionsCheckBox.Location = new Point(280, 168);
        this.m_allExtensionsCheckBox.Name = "m_allExtensionsCheckBox";
        this.m_allExtensionsCheckBox.Size = new Size(37, 17);
        this.m_allExtensionsCheckBox.TabIndex = 8;
        this.m_allExtensionsCheckBox.Text = "All";
        this.m_allExtensionsCheckBox.UseVisualStyleBackColor = true;
        this.m_allExtensionsCheckBox.CheckedChanged += new EventHandler(this.allExtensionsCheckBox_CheckedChanged);
        //
        // m_refreshGroupingButton
        //
        this.m_refreshGroupingButton.Location = new Point(12, 298);
        this.m_refreshGroupingButton.Name = "m_refreshGroupingButton";
        this.m_refreshGroupingButton.Size = new Size(143, 23);
        this.m_refreshGroupingButton.TabIndex = 10;
        this.m_refreshGroupingButton.Text = "Refresh Grouping";
        this.m_refreshGroupingButton.UseVisualStyleBackColor = true;
        this.m_refreshGroupingButton.Click += new EventHandler(this.refreshGroupingButton_Click);
        //
        // m_extensionsTextBox
        //
        this.m_extensionsTextBox.Location = new Point(72, 168);
        this.m_extensionsTextBox.Name = "m_extensionsTextBox";
        this.m_extensionsTextBox.Size = new Size(202, 20);
        this.m_extensionsTextBox.TabIndex = 7;
        //
        // m_suffixesTextBox
        //
        this.m_suffixesTextBox.Location = new Point(72, 146);
        this.m_suffixesTextBox.Name = "m_suffixesTextBox";
        this.m_suffixesTextBox.Size = new Size(245, 20);
        this.m_suffixesTextBox.TabIndex = 6;
        //
        // m_substringsTextBox
        //
        this.m_substringsTextBox.Location = new Point(72, 124);
        this.m_substringsTextBox.Name = "m_substringsTextBox";
        this.m_substringsTextBox.Size = new Size(245, 20);
        this.m_substringsTextBox.TabIndex = 5;
        //
        // m_prefixesTextBox
        //
        this.m_prefixesTextBox.Location = new Point(72, 102);
        this.m_prefixesTextBox.Name = "m_prefixesTextBox";
        this.m_prefixesTextBox.Size = new Size(245, 20);
        this.m_prefixesTextBox.TabIndex = 4;
        //
        // label5
        //
        this.label5.AutoSize = true;
        this.label5.Location = new Point(9, 168);
        this.label5.Name = "label5";
        this.label5.Size = new Size(61, 13);
        this.label5.TabIndex = 0;
        this.label5.Text = "Extensions:";
        //
        // label4
        //
        this.label4.AutoSize = true;
        this.label4.Location = new Point(9, 146);
        this.label4.Name = "label4";
        this.label4.Size = new Size(47, 13);
        this.label4.TabIndex = 0;
        this.label4.Text = "Suffixes:";
        //
        // label3
        //
        this.label3.AutoSize = true;
        this.label3.Location = new Point(9, 124);
        this.label3.Name = "label3";
        this.label3.Size = new Size(59, 13);
        this.label3.TabIndex = 0;
        this.label3.Text = "Substrings:";
        //
        // panel4
        //
        this.panel4.BackColor = SystemColors.ControlLight;
        this.panel4.Controls.Add(this.m_groupingRichTextBox);
        this.panel4.Controls.Add(this.label2);
        this.panel4.Location = new Point(12, 12);
        this.panel4.Name = "panel4";
        this.panel4.Padding = new Padding(22, 4, 4, 4);
        this.panel4.Size = new Size(325, 77);
        this.panel4.TabIndex = 0;
        //
        // m_groupingRichTextBox
        //
        this.m_groupingRichTextBox.BackColor = SystemColors.ControlLight;
        this.m_groupingRichTextBox.BorderStyle = BorderStyle.None;
        this.m_groupingRichTextBox.Dock = DockStyle.Fill;
        this.m_groupingRichTextBox.Location = new Point(22, 4);
        this.m_groupingRichTextBox.Name = "m_groupingRichTextBox";
        this.m_groupingRichTextBox.ReadOnly = true;
        this.m_groupingRichTextBox.Size = new Size(299, 69);
        this.m_groupingRichTextBox.TabIndex = 1;
        this.m_groupingRichTextBox.Text = resources.GetString("m_groupingRichTextBox.Text");
        this.m_groupingRichTextBox.LinkClicked += new LinkClickedEventHandler(this.groupingRichTextBox_LinkClicked);
        //
        // label2
        //
        this.label2.AutoSize = true;
        this.label2.BackColor = SystemColors.ControlLight;
        this.label2.ImageIndex = 0;
        this.label2.ImageList = this.m_imageList;
        this.label2.Location = new Point(4, 4);
        this.label2.Margin = new Padding(0);
        this.label2.MinimumSize = new Size(16, 16);
        this.label2.Name = "label2";
        this.label2.Size = new Size(16, 16);
        this.label2.TabIndex = 2;
        //
        // label1
        //
        this.label1.AutoSize = true;
        this.label1.Location = new Point(9, 102);
        this.label1.Name = "label1";
        this.label1.Size = new Size(47, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Prefixes:";
        //
        // m_orderTabPage
        //
        this.m_orderTabPage.BackColor = SystemColors.Control;
        this.m_orderTabPage.Controls.Add(this.panel2);
        this.m_orderTabPage.Controls.Add(this.panel1);
        this.m_orderTabPage.Controls.Add(this.m_activatingDocumentLabel);
        this.m_orderTabPage.Controls.Add(this.m_openingDocumentLabel);
        this.m_orderTabPage.Location = new Point(4, 22);
        this.m_orderTabPage.Name = "m_orderTabPage";
        this.m_orderTabPage.Size = new Size(335, 327);
        this.m_orderTabPage.TabIndex = 3;
        this.m_orderTabPage.Text = "Order";
        //
        // panel2
        //
        this.panel2.Controls.Add(this.m_moveItRadioButton);
        this.panel2.Controls.Add(this.m_scrollToItRadioButton);
        this.panel2.Location = new Point(17, 110);
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(328, 47);
        this.panel2.TabIndex = 7;
        //
        // m_moveItRadioButton
        //
        this.m_moveItRadioButton.AutoSize = true;
        this.m_moveItRadioButton.Location = new Point(3, 3);
        this.m_moveItRadioButton.Name = "m_moveItRadioButton";
        this.m_moveItRadioButton.Size = new Size(105, 17);
        this.m_moveItRadioButton.TabIndex = 6;
        this.m_moveItRadioButton.Text = "Move it into view";
        this.m_moveItRadioButton.UseVisualStyleBackColor = true;
        //
        // m_scrollToItRadioButton
        //
        this.m_scrollToItRadioButton.AutoSize = true;
        this.m_scrollToItRadioButton.Location = new Point(3, 25);
        this.m_scrollToItRadioButton.Name = "m_scrollToItRadioButton";
        this.m_scrollToItRadioButton.Size = new Size(71, 17);
        this.m_scrollToItRadioButton.TabIndex = 7;
        this.m_scrollToItRadioButton.Text = "Scroll to it";
        this.m_scrollToItRadioButton.UseVisualStyleBackColor = true;
        //
        // panel1
        //
        this.panel1.Controls.Add(this.m_insertRightRadioButton);
        this.panel1.Controls.Add(this.m_insertLeftRadioButton);
        this.panel1.Location = new Point(17, 35);
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(328, 45);
        this.panel1.TabIndex = 6;
        //
        // m_insertRightRadioButton
        //
        this.m_insertRightRadioButton.AutoSize = true;
        this.m_insertRightRadioButton.Checked = true;
        this.m_insertRightRadioButton.Location = new Point(3, 3);
        this.m_insertRightRadioButton.Name = "m_insertRightRadioButton";
        this.m_insertRightRadioButton.Size = new Size(185, 17);
        this.m_insertRightRadioButton.TabIndex = 4;
        this.m_insertRightRadioButton.TabStop = true;
        this.m_insertRightRadioButton.Text = "Insert it to the right of existing tabs";
        this.m_insertRightRadioButton.UseVisualStyleBackColor = true;
        //
        // m_insertLeftRadioButton
        //
        this.m_insertLeftRadioButton.AutoSize = true;
        this.m_insertLeftRadioButton.Location = new Point(3, 25);
        this.m_insertLeftRadioButton.Name = "m_insertLeftRadioButton";
        this.m_insertLeftRadioButton.Size = new Size(179, 17);
        this.m_insertLeftRadioButton.TabIndex = 5;
        this.m_insertLeftRadioButton.Text = "Insert it to the left of existing tabs";
        this.m_insertLeftRadioButton.UseVisualStyleBackColor = true;
        //
        // m_activatingDocumentLabel
        //
        this.m_activatingDocumentLabel.AutoSize = true;
        this.m_activatingDocumentLabel.Location = new Point(12, 94);
        this.m_activatingDocumentLabel.Name = "m_activatingDocumentLabel";
        this.m_activatingDocumentLabel.Size = new Size(201, 13);
        this.m_activatingDocumentLabel.TabIndex = 3;
        this.m_activatingDocumentLabel.Text = "When activating a tab that is out of sight:";
        //
        // m_openingDocumentLabel
        //
        this.m_openingDocumentLabel.AutoSize = true;
        this.m_openingDocumentLabel.Location = new Point(12, 19);
        this.m_openingDocumentLabel.Name = "m_openingDocumentLabel";
        this.m_openingDocumentLabel.Size = new Size(107, 13);
        this.m_openingDocumentLabel.TabIndex = 0;
        this.m_openingDocumentLabel.Text = "When opening a tab:";
        //
        // m_updatesTabPage
        //
        this.m_updatesTabPage.BackColor = SystemColors.Control;
        this.m_updatesTabPage.Controls.Add(this.m_checkNowButton);
        this.m_updatesTabPage.Controls.Add(this.m_checkForUpgradesCheckbox);
        this.m_updatesTabPage.Location = new Point(4, 22);
        this.m_updatesTabPage.Name = "m_updatesTabPage";
        this.m_updatesTabPage.Padding = new Padding(3);
        this.m_updatesTabPage.Size = new Size(335, 327);
        this.m_updatesTabPage.TabIndex = 0;
        this.m_updatesTabPage.Text = "Updates";
        //
        // m_checkNowButton
        //
        this.m_checkNowButton.Location = new Point(12, 43);
        this.m_checkNowButton.Name = "m_checkNowButton";
        this.m_checkNowButton.Size = new Size(201, 23);
        this.m_checkNowButton.TabIndex = 5;
        this.m_checkNowButton.Text = "Check for Updates Now";
        this.m_checkNowButton.UseVisualStyleBackColor = true;
        this.m_checkNowButton.Click += new EventHandler(this.checkNowButton_Click);
        //
        // m_checkForUpgradesCheckbox
        //
        this.m_checkForUpgradesCheckbox.AutoSize = true;
        this.m_checkForUpgradesCheckbox.Location = new Point(12, 19);
        this.m_checkForUpgradesCheckbox.Name = "m_checkForUpgradesCheckbox";
        this.m_checkForUpgradesCheckbox.Size = new Size(201, 17);
        this.m_checkForUpgradesCheckbox.TabIndex = 4;
        this.m_checkForUpgradesCheckbox.Text = "Automatically check for new versions";
        this.m_checkForUpgradesCheckbox.UseVisualStyleBackColor = true;
        //
        // m_registrationTabPage
        //
        this.m_registrationTabPage.BackColor = SystemColors.Control;
        this.m_registrationTabPage.Controls.Add(this.m_activationDataRichTextBox);
        this.m_registrationTabPage.Controls.Add(this.m_activationDataInfoLabel);
        this.m_registrationTabPage.Controls.Add(this.m_activationDataTextBox);
        this.m_registrationTabPage.Controls.Add(this.m_licenseButton);
        this.m_registrationTabPage.Location = new Point(4, 22);
        this.m_registrationTabPage.Name = "m_registrationTabPage";
        this.m_registrationTabPage.Padding = new Padding(12);
        this.m_registrationTabPage.Size = new Size(335, 327);
        this.m_registrationTabPage.TabIndex = 4;
        this.m_registrationTabPage.Text = "Registration";
        //
        // m_activationDataRichTextBox
        //
        this.m_activationDataRichTextBox.BackColor = SystemColors.ControlLight;
        this.m_activationDataRichTextBox.BorderStyle = BorderStyle.None;
        this.m_activationDataRichTextBox.Location = new Point(45, 66);
        this.m_activationDataRichTextBox.Name = "m_activationDataRichTextBox";
        this.m_activationDataRichTextBox.ReadOnly = true;
        this.m_activationDataRichTextBox.Size = new Size(277, 61);
        this.m_activationDataRichTextBox.TabIndex = 8;
        this.m_activationDataRichTextBox.TabStop = false;
        this.m_activationDataRichTextBox.Text = "";
        this.m_activationDataRichTextBox.LinkClicked += new LinkClickedEventHandler(this.activationDataRichTextBox_LinkClicked);
        //
        // m_activationDataInfoLabel
        //
        this.m_activationDataInfoLabel.AutoSize = true;
        this.m_activationDataInfoLabel.BackColor = SystemColors.ControlLight;
        this.m_activationDataInfoLabel.ImageIndex = 0;
        this.m_activationDataInfoLabel.ImageList = this.m_imageList;
        this.m_activationDataInfoLabel.Location = new Point(23, 66);
        this.m_activationDataInfoLabel.MinimumSize = new Size(16, 16);
        this.m_activationDataInfoLabel.Name = "m_activationDataInfoLabel";
        this.m_activationDataInfoLabel.Size = new Size(16, 16);
        this.m_activationDataInfoLabel.TabIndex = 7;
        //
        // m_activationDataTextBox
        //
        this.m_activationDataTextBox.BackColor = SystemColors.ControlLight;
        this.m_activationDataTextBox.BorderStyle = BorderStyle.None;
        this.m_activationDataTextBox.Location = new Point(12, 12);
        this.m_activationDataTextBox.Multiline = true;
        this.m_activationDataTextBox.Name = "m_activationDataTextBox";
        this.m_activationDataTextBox.ReadOnly = true;
        this.m_activationDataTextBox.Size = new Size(325, 115);
        this.m_activationDataTextBox.TabIndex = 4;
        this.m_activationDataTextBox.TabStop = false;
        //
        // m_licenseButton
        //
        this.m_licenseButton.Location = new Point(12, 137);
        this.m_licenseButton.Name = "m_licenseButton";
        this.m_licenseButton.Size = new Size(211, 23);
        this.m_licenseButton.TabIndex = 5;
        this.m_licenseButton.Text = "Enter License Key...";
        this.m_licenseButton.UseVisualStyleBackColor = true;
        this.m_licenseButton.Click += new EventHandler(this.licenseButton_Click);
        //
        // m_systemInfoTabPage
        //
        this.m_systemInfoTabPage.BackColor = SystemColors.Control;
        this.m_systemInfoTabPage.Controls.Add(this.m_systemInfoTextBox);
        this.m_systemInfoTabPage.Location = new Point(4, 22);
        this.m_systemInfoTabPage.Name = "m_systemInfoTabPage";
        this.m_systemInfoTabPage.Padding = new Padding(12);
        this.m_systemInfoTabPage.Size = new Size(335, 327);
        this.m_systemInfoTabPage.TabIndex = 1;
        this.m_systemInfoTabPage.Text = "System Info";
        //
        // m_systemInfoTextBox
        //
        this.m_systemInfoTextBox.BackColor = SystemColors.ControlLight;
        this.m_systemInfoTextBox.BorderStyle = BorderStyle.None;
        this.m_systemInfoTextBox.Location = new Point(12, 12);
        this.m_systemInfoTextBox.Multiline = true;
        this.m_systemInfoTextBox.Name = "m_systemInfoTextBox";
        this.m_systemInfoTextBox.ReadOnly = true;
        this.m_systemInfoTextBox.Size = new Size(325, 106);
        this.m_systemInfoTextBox.TabIndex = 4;
        //
        // m_aboutTabPage
        //
        this.m_aboutTabPage.BackColor = SystemColors.Control;
        this.m_aboutTabPage.Controls.Add(this.m_urlLinkLabel);
        this.m_aboutTabPage.Controls.Add(this.m_aboutTextBox);
        this.m_aboutTabPage.Location = new Point(4, 22);
        this.m_aboutTabPage.Name = "m_aboutTabPage";
        this.m_aboutTabPage.Padding = new Padding(12);
        this.m_aboutTabPage.Size = new Size(335, 327);
        this.m_aboutTabPage.TabIndex = 2;
        this.m_aboutTabPage.Text = "About";
        //
        // m_urlLinkLabel
        //
        this.m_urlLinkLabel.AutoSize = true;
        this.m_urlLinkLabel.Location = new Point(12, 107);
        this.m_urlLinkLabel.Name = "m_urlLinkLabel";
        this.m_urlLinkLabel.Size = new Size(102, 13);
        this.m_urlLinkLabel.TabIndex = 5;
        this.m_urlLinkLabel.TabStop = true;
        this.m_urlLinkLabel.Text = "www.addin.example";
        this.m_urlLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.urlLinkLabel_LinkClicked);
        //
        // m_aboutTextBox
        //
        this.m_aboutTextBox.BackColor = SystemColors.ControlLight;
        this.m_aboutTextBox.BorderStyle = BorderStyle.None;
        this.m_aboutTextBox.Location = new Point(12, 12);
        this.m_aboutTextBox.Multiline = true;
        this.m_aboutTextBox.Name = "m_aboutTextBox";
        this.m_aboutTextBox.ReadOnly = true;
        this.m_aboutTextBox.Size = new Size(325, 80);
        this.m_aboutTextBox.TabIndex = 4;
        //
        // m_okButton
        //
        this.m_okButton.Location = new Point(264, 12);
        this.m_okButton.Margin = new Padding(0, 0, 6, 0);
        this.m_okButton.Name = "m_okButton";
        this.m_okButton.Size = new Size(75, 23);
        this.m_okButton.TabIndex = 1;
        this.m_okButton.Text = "OK";
        this.m_okButton.UseVisualStyleBackColor = true;
        this.m_okButton.Click += new EventHandler(this.okButton_Click);
        //
        // m_okCancelApplyLayoutPanel
        //
        this.m_okCancelApplyLayoutPanel.Controls.Add(this.m_applyButton);
        this.m_okCancelApplyLayoutPanel.Controls.Add(this.m_cancelButton);
        this.m_okCancelApplyLayoutPanel.Controls.Add(this.m_okButton);
        this.m_okCancelApplyLayoutPanel.Dock = DockStyle.Bottom;
        this.m_okCancelApplyLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
        this.m_okCancelApplyLayoutPanel.Location = new Point(10, 363);
        this.m_okCancelApplyLayoutPanel.Name = "m_okCancelApplyLayoutPanel";
        this.m_okCancelApplyLayoutPanel.Padding = new Padding(0, 12, 0, 0);
        this.m_okCancelApplyLayoutPanel.Size = new Size(501, 47);
        this.m_okCancelApplyLayoutPanel.TabIndex = 0;
        //
        // m_applyButton
        //
        this.m_applyButton.Location = new Point(426, 12);
        this.m_applyButton.Margin = new Padding(0);
        this.m_applyButton.Name = "m_applyButton";
        this.m_applyButton.Size = new Size(75, 23);
        this.m_applyButton.TabIndex = 3;
        this.m_applyButton.Text = "Apply";
        this.m_applyButton.UseVisualStyleBackColor = true;
        this.m_applyButton.Click += new EventHandler(this.applyButton_Click);
        //
        // m_cancelButton
        //
        this.m_cancelButton.DialogResult = DialogResult.Cancel;
        this.m_cancelButton.Location = new Point(345, 12);
        this.m_cancelButton.Margin = new Padding(0, 0, 6, 0);
        this.m_cancelButton.Name = "m_cancelButton";
        this.m_cancelButton.Size = new Size(75, 23);
        this.m_cancelButton.TabIndex = 2;
        this.m_cancelButton.Text = "Cancel";
        this.m_cancelButton.UseVisualStyleBackColor = true;
        //
        // m_documentGroupLabelFontDialog
        //
        this.m_documentGroupLabelFontDialog.AllowVerticalFonts = false;
        this.m_documentGroupLabelFontDialog.FontMustExist = true;
        this.m_documentGroupLabelFontDialog.ScriptsOnly = true;
        this.m_documentGroupLabelFontDialog.ShowHelp = true;
        //
        // m_topMarginPanel
        //
        this.m_topMarginPanel.Dock = DockStyle.Top;
        this.m_topMarginPanel.Location = new Point(10, 0);
        this.m_topMarginPanel.Name = "m_topMarginPanel";
        this.m_topMarginPanel.Size = new Size(501, 10);
        this.m_topMarginPanel.TabIndex = 0;
        //
        // m_leftMarginPanel
        //
        this.m_leftMarginPanel.Dock = DockStyle.Left;
        this.m_leftMarginPanel.Location = new Point(0, 0);
        this.m_leftMarginPanel.Name = "m_leftMarginPanel";
        this.m_leftMarginPanel.Size = new Size(10, 410);
        this.m_leftMarginPanel.TabIndex = 0;
        //
        // m_rightMarginPanel
        //
        this.m_rightMarginPanel.Dock = DockStyle.Right;
        this.m_rightMarginPanel.Location = new Point(511, 0);
        this.m_rightMarginPanel.Name = "m_rightMarginPanel";
        this.m_rightMarginPanel.Size = new Size(10, 410);
        this.m_rightMarginPanel.TabIndex = 0;
        //
        // m_documentLabelFontDialog
        //
        this.m_documentLabelFontDialog.AllowVerticalFonts = false;
        this.m_documentLabelFontDialog.FontMustExist = true;
        this.m_documentLabelFontDialog.ScriptsOnly = true;
        this.m_documentLabelFontDialog.ShowHelp = true;
        //
        // m_documentGroupPropertiesToolTip
        //
        this.m_documentGroupPropertiesToolTip.AutoPopDelay = 15000;
        this.m_documentGroupPropertiesToolTip.InitialDelay = 100;
        this.m_documentGroupPropertiesToolTip.IsBalloon = true;
        this.m_documentGroupPropertiesToolTip.ReshowDelay = 100;
        this.m_documentGroupPropertiesToolTip.ToolTipTitle = "Tab properties";
        //
        // m_documentPropertiesToolTip
        //
        this.m_documentPropertiesToolTip.AutoPopDelay = 15000;
        this.m_documentPropertiesToolTip.InitialDelay = 100;
        this.m_documentPropertiesToolTip.IsBalloon = true;
        this.m_documentPropertiesToolTip.ReshowDelay = 100;
        this.m_documentPropertiesToolTip.ToolTipTitle = "Document properties";
        //
        // m_groupingToolTip
        //
        this.m_groupingToolTip.AutomaticDelay = 100;
        this.m_groupingToolTip.AutoPopDelay = 30000;
        this.m_groupingToolTip.InitialDelay = 100;
        this.m_groupingToolTip.ReshowDelay = 20;
        this.m_groupingToolTip.ToolTipIcon = ToolTipIcon.Info;
        //
        // ConfigurationDialog
        //
        this.AcceptButton = this.m_okButton;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Control;
        this.CancelButton = this.m_cancelButton;
        this.ClientSize = new Size(521, 410);
        this.Controls.Add(this.m_okCancelApplyLayoutPanel);
        this.Controls.Add(this.m_splitContainer);
        this.Controls.Add(this.m_topMarginPanel);
        this.Controls.Add(this.m_leftMarginPanel);
        this.Controls.Add(this.m_rightMarginPanel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(500, 419);
        this.Name = "ConfigurationDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Visual Docs";
        this.m_splitContainer.Panel1.ResumeLayout(false);
        this.m_splitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)(this.m_splitContainer)).EndInit();
        this.m_splitContainer.ResumeLayout(false);
        this.m_rightHandSideTabControl.ResumeLayout(false);
        this.m_conditionsTabPage.ResumeLayout(false);
        this.m_conditionsTabPage.PerformLayout();
        this.panel3.ResumeLayout(false);
        ((ISupportInitialize)(this.m_styleRuleBindingSource)).EndInit();
        ((ISupportInitialize)(this.m_conditionsBindingNavigator)).EndInit();
        this.m_conditionsBindingNavigator.ResumeLayout(false);
        this.m_conditionsBindingNavigator.PerformLayout();
        this.m_documentPropertiesTabPage.ResumeLayout(false);
        this.m_documentPropertiesTabPage.PerformLayout();
        ((ISupportInitialize)(this.m_documentBorderWidthNumericUpDown)).EndInit();
        ((ISupportInitialize)(this.m_propertiesBindingNavigator)).EndInit();
        this.m_propertiesBindingNavigator.ResumeLayout(false);
        this.m_propertiesBindingNavigator.PerformLayout();
        this.m_groupPropertiesTabPage.ResumeLayout(false);
        this.m_groupPropertiesTabPage.PerformLayout();
        ((ISupportInitialize)(this.m_docGroupBorderWidthNumericUpDown)).EndInit();
        ((ISupportInitialize)(this.m_maxDocGroupWidthNumericUpDown)).EndInit();
        ((ISupportInitialize)(this.m_minDocGroupWidthNumericUpDown)).EndInit();
        ((ISupportInitialize)(this.m_groupPropertiesBindingNavigator)).EndInit();
        this.m_groupPropertiesBindingNavigator.ResumeLayout(false);
        this.m_groupPropertiesBindingNavigator.PerformLayout();
        this.m_wallPaperTabPage.ResumeLayout(false);
        this.m_wallPaperTabPage.PerformLayout();
        this.m_groupingTabPage.ResumeLayout(false);
        this.m_groupingTabPage.PerformLayout();
        this.panel5.ResumeLayout(false);
        this.panel5.PerformLayout();
        this.panel4.ResumeLayout(false);
        this.panel4.PerformLayout();
        this.m_orderTabPage.ResumeLayout(false);
        this.m_orderTabPage.PerformLayout();
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.m_updatesTabPage.ResumeLayout(false);
        this.m_updatesTabPage.PerformLayout();
        this.m_registrationTabPage.ResumeLayout(false);
        this.m_registrationTabPage.PerformLayout();
        this.m_systemInfoTabPage.ResumeLayout(false);
        this.m_systemInfoTabPage.PerformLayout();
        this.m_aboutTabPage.ResumeLayout(false);
        this.m_aboutTabPage.PerformLayout();
        this.m_okCancelApplyLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    } // InitializeComponent()

} // end class ConfigurationDialog

} // end namespace VisualDocs.Configuration_UI
