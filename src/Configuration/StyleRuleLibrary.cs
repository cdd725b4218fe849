/*
 * Builds the built-in catalogue of ready-made style rules. The constructor creates a fresh list
 * and appends 25 StyleRule objects in a fixed order, grouped by CATEGORY: Navigation, Themes,
 * History and changes, Warnings, Generic, then Language specific. Each rule gets an ID, a COMMENTS
 * text, a CATEGORY, some visual property values and one condition. Each condition pairs a
 * RuleConditionSubject with a RuleConditionOperator and, where the operator needs one, an operand
 * (history size, date, file size or string). Five of the rules are also published through static
 * fields, which every construction reassigns. The only outside input is the current time, read for
 * the two date rules.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VisualDocs.Configuration
{
    /// <summary>
    /// Holds the default rule set as one public list; no other instance state exists, and the whole
    /// set is produced by the constructor alone.
    /// </summary>
    public class StyleRuleLibrary
    {
        /// <summary>
        /// The four navigation rules are exposed as static handles so other code can reach them
        /// without searching the list by ID. They are assigned only inside the constructor, so they
        /// hold no rule built by this code until a StyleRuleLibrary has been constructed, and each
        /// later construction overwrites them with that instance's rules.
        /// </summary>
        public static StyleRule s_highlightActiveDocument;
        public static StyleRule s_highlightPreviousActivatedDocument;
        public static StyleRule s_highlight3rdLastActivatedDocument;
        public static StyleRule s_markLastActivatedDocumentWithinGroup;

        /// <summary>
        /// Of the four theme rules only this one gets a static handle; the Classic, Dark and Sunny
        /// themes are reachable only through m_styleRules.
        /// </summary>
        public static StyleRule s_2014Theme;

        /// <summary>
        /// Configures each rule by the same steps: new StyleRule, set ID, COMMENTS and CATEGORY,
        /// set each wanted property together with its matching ...Used flag, set the condition
        /// subject, operator and any operand, then Add. Any property a rule does not touch keeps
        /// whatever a fresh StyleRule holds by default. ruleTemp is reused as the working variable,
        /// so each rule must be fully configured before the next new StyleRule replaces it.
        /// </summary>
        public StyleRuleLibrary()
        {
            // A new list per instance: two StyleRuleLibrary objects never share one list, although
            // the static handles point at rules from the most recent one.
            m_styleRules = new List<StyleRule>();

            // The first rule added sits at index 0 of m_styleRules; the order of the Add calls
            // below is the order of the list.
            StyleRule ruleTemp = new StyleRule();
            ruleTemp.ID = "Highlight active document";
            // COMMENTS texts follow one layout across all rules: lines that start with " • " and a
            // label (Description, Use, Precedence), separated by "\r\n". A new rule should keep
            // that layout so it reads like its neighbours.
            ruleTemp.COMMENTS = " • Description: Highlight the active document.\r\n" +
                     " • Use: The document you are currently working in should be an eye-catcher.\r\n" +
                     " • Precedence: Typically this rule should be put at (or near) the top of the rule list, in order to take precedence over any (or most) other style rules.";
            ruleTemp.CATEGORY = "Navigation";
            // Sets the document background, border colour, label font, border width and border
            // style, and also a full set of group (tab) properties. This makes it the only
            // navigation rule that styles the surrounding group as well as the document.
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.White;
            ruleTemp.m_rulePropertySet.m_documentBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderColor = Color.Orange;
            ruleTemp.m_rulePropertySet.m_documentLabelFontUsed = true;
            // Each construction creates new Font objects; the fonts are not shared between rules
            // or between library instances.
            ruleTemp.m_rulePropertySet.m_documentLabelFont = new Font("Segoe UI", 8.0f, FontStyle.Bold);
            ruleTemp.m_rulePropertySet.m_documentBorderWidthUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderWidth = 2;
            ruleTemp.m_rulePropertySet.m_documentBorderStyleUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderStyle = DashStyle.Solid;
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColor = Color.White;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelColor = Color.DarkBlue;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColorUsed = true;
            // FromArgb with three arguments is red, green and blue with full opacity, here 255,
            // 128 and 0.
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColor = Color.FromArgb(255, 128, 0);
            ruleTemp.m_rulePropertySet.m_documentGroupBorderWidthUsed = true;
            // The group border is set one pixel wider than the document border above (3 against
            // 2).
            ruleTemp.m_rulePropertySet.m_documentGroupBorderWidth = 3;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderStyleUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderStyle = DashStyle.Solid;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelFontUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelFont = new Font("Segoe UI", 9.0f, FontStyle.Bold);
            // The condition subject is the document state and the operator picks the active state.
            // Solid is the border style that sets this rule apart from the two "previous" rules
            // below.
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_ACTIVE;
            m_styleRules.Add(ruleTemp);
            // The static handle is assigned right after Add, so it refers to the rule just
            // configured.
            s_highlightActiveDocument = ruleTemp;

            // This rule and the next one share the white background, Orange border and width 2 of
            // the active-document rule. Only the border style tells them apart: Solid, Dash and
            // Dot in turn.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Highlight previous activated document";
            ruleTemp.COMMENTS = " • Description: Highlight the previous document to have been activated.\r\n" +
                     " • Use: Developers often find themselves navigating back and forth between two documents. This rule provides a clear visual indication of where the other document is located, for easy back navigation.";
            ruleTemp.CATEGORY = "Navigation";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.White;
            ruleTemp.m_rulePropertySet.m_documentBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderColor = Color.Orange;
            ruleTemp.m_rulePropertySet.m_documentBorderWidthUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderWidth = 2;
            ruleTemp.m_rulePropertySet.m_documentBorderStyleUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderStyle = DashStyle.Dash;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            // The same XTHLASTACTIVATED operator serves both "previous" rules; the history size
            // operand (2 here, 3 in the next rule) is the only thing that sets their conditions
            // apart.
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_XTHLASTACTIVATED;
            ruleTemp.m_condition.m_operandHistorySize = 2;
            m_styleRules.Add(ruleTemp);
            s_highlightPreviousActivatedDocument = ruleTemp;

            ruleTemp = new StyleRule();
            ruleTemp.ID = "Highlight 3rd last activated document";
            ruleTemp.COMMENTS = " • Description: Highlight the third last document to have been activated.\r\n" +
                     " • Use: Developers often find themselves navigating back and forth between just a few documents. This rule is used in addition to \"Highlight previous activated document\". Both rules provide a clear visual indication of where the other documents are located, for easy back navigation.";
            ruleTemp.CATEGORY = "Navigation";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.White;
            ruleTemp.m_rulePropertySet.m_documentBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderColor = Color.Orange;
            ruleTemp.m_rulePropertySet.m_documentBorderWidthUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderWidth = 2;
            ruleTemp.m_rulePropertySet.m_documentBorderStyleUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderStyle = DashStyle.Dot;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_XTHLASTACTIVATED;
            // Compared with the rule above, only the operand and the dash style change: history
            // size 3 instead of 2, Dot instead of Dash.
            ruleTemp.m_condition.m_operandHistorySize = 3;
            m_styleRules.Add(ruleTemp);
            s_highlight3rdLastActivatedDocument = ruleTemp;

            // The ID speaks of a tab while the static field and the operator speak of a group. The
            // code links the three only through this one rule object.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark the last activated document within the tab";
            ruleTemp.COMMENTS = " • Description: Highlight the most recent document to have been activated within each tab.\r\n" +
                     " • Use: When clicking a tab rather than explicitly clicking one of its documents, the most recently activated document within the tab becomes active again. This rule provides a visual indication of that document.";
            ruleTemp.CATEGORY = "Navigation";
            ruleTemp.m_rulePropertySet.m_documentLabelColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentLabelColor = Color.Black;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            // FromArgb with four arguments takes alpha first, so this colour is fully opaque with
            // red 217, green 217 and blue 255. The border colour below follows the same scheme.
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.FromArgb(255, 217, 217, 255);
            ruleTemp.m_rulePropertySet.m_documentBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderColor = Color.FromArgb(255, 191, 204, 255);
            ruleTemp.m_rulePropertySet.m_documentBorderWidthUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderWidth = 1;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            // The condition subject is again the document state; only the operator differs from
            // the active-document rule.
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_ACTIVEWITHINGROUP;
            m_styleRules.Add(ruleTemp);
            s_markLastActivatedDocumentWithinGroup = ruleTemp;

            // The four theme rules all use the ANYDOCUMENT operator with no operand. They differ
            // only in which properties they set and with what values.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "2014 theme";
            ruleTemp.COMMENTS = " • Description: Impose a contemporary looking default style to all documents.\r\n" +
                                " • Precedence: A theme is typically positioned at the bottom of the rule list, as any other rule should take precedence over it.";
            ruleTemp.CATEGORY = "Themes";
            // The 2014 theme sets the label font and colour, the document background and border
            // width, and the group background, border colour, width and label font.
            ruleTemp.m_rulePropertySet.m_documentLabelFontUsed = true;
            ruleTemp.m_rulePropertySet.m_documentLabelFont = new Font("Segoe UI", 8.0f);
            ruleTemp.m_rulePropertySet.m_documentLabelColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentLabelColor = Color.FromArgb(155, 155, 155);
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.FromArgb(255, 236, 236, 255);
            ruleTemp.m_rulePropertySet.m_documentBorderWidthUsed = true;
            // A document border width of 0 is set explicitly and marked as used, instead of being
            // left unset. That choice matters if the rule is combined with others that set a
            // width.
            ruleTemp.m_rulePropertySet.m_documentBorderWidth = 0;
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColor = Color.White;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColor = Color.FromArgb(215, 215, 255);
            ruleTemp.m_rulePropertySet.m_documentGroupBorderWidthUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderWidth = 2;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelFontUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelFont = new Font("Segoe UI", 9.0f);
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            // No operand is set because the operator applies the rule to any document.
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_ANYDOCUMENT;
            m_styleRules.Add(ruleTemp);
            // The static handle points at the 2014 theme; the other themes get none.
            s_2014Theme = ruleTemp;

            // The Classic theme sets no document background and no document border width. It keeps
            // the same gray label colour and Segoe UI fonts as the 2014 theme.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Classic theme";
            ruleTemp.COMMENTS = " • Description: Impose a classic default style to all documents.\r\n" +
                                " • Precedence: A theme is typically positioned at the bottom of the rule list, as any other rule should take precedence over it.";
            ruleTemp.CATEGORY = "Themes";
            ruleTemp.m_rulePropertySet.m_documentLabelFontUsed = true;
            ruleTemp.m_rulePropertySet.m_documentLabelFont = new Font("Segoe UI", 8.0f);
            ruleTemp.m_rulePropertySet.m_documentLabelColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentLabelColor = Color.FromArgb(155, 155, 155);
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColor = Color.White;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColor = Color.FromArgb(215, 215, 255);
            ruleTemp.m_rulePropertySet.m_documentGroupBorderWidthUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderWidth = 1;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderShapeUsed = true;
            // The Classic theme is the only rule in this library that sets a group border shape.
            // It uses a nested enum from DocumentGroupVisualizationPropertySet.
            ruleTemp.m_rulePropertySet.m_documentGroupBorderShape = DocumentGroupVisualizationPropertySet.GroupBorderShape.ROUNDEDRECTANGLE;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelFontUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelFont = new Font("Segoe UI", 9.0f);
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_ANYDOCUMENT;
            m_styleRules.Add(ruleTemp);

            // The Dark theme uses one colour, red 0, green 0, blue 127, for both document and
            // group backgrounds. It pairs that with a gray document label (155, 155, 155) and a
            // white group label.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Dark theme";
            ruleTemp.COMMENTS = " • Description: Impose a style with light labels on dark backgrounds to all documents. \r\n" +
                                " • Precedence: A theme is typically positioned at the bottom of the rule list, as any other rule should take precedence over it.";
            ruleTemp.CATEGORY = "Themes";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.FromArgb(0, 0, 127);
            ruleTemp.m_rulePropertySet.m_documentLabelFontUsed = true;
            ruleTemp.m_rulePropertySet.m_documentLabelFont = new Font("Segoe UI", 8.0f);
            ruleTemp.m_rulePropertySet.m_documentLabelColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentLabelColor = Color.FromArgb(155, 155, 155);
            ruleTemp.m_rulePropertySet.m_documentBorderWidthUsed = true;
            // As in the 2014 theme, the document border width is explicitly 0 and marked used.
            ruleTemp.m_rulePropertySet.m_documentBorderWidth = 0;
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColor = Color.FromArgb(0, 0, 127);
            ruleTemp.m_rulePropertySet.m_documentGroupLabelColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelColor = Color.White;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColor = Color.Black;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderWidthUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderWidth = 1;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelFontUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupLabelFont = new Font("Segoe UI", 9.0f);
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_ANYDOCUMENT;
            m_styleRules.Add(ruleTemp);

            // The Sunny theme sets only colours: group background and border, document border and
            // background. It sets no fonts, widths or label colours.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Sunny theme";
            ruleTemp.COMMENTS = " • Description: Impose a style with sunny colors to all documents.\r\n" +
                                " • Precedence: A theme is typically positioned at the bottom of the rule list, as any other rule should take precedence over it.";
            ruleTemp.CATEGORY = "Themes";
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBackgroundColor = Color.Orange;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentGroupBorderColor = Color.Red;
            ruleTemp.m_rulePropertySet.m_documentBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderColor = Color.OrangeRed;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.Yellow;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_ANYDOCUMENT;
            m_styleRules.Add(ruleTemp);

            // The five history rules below each set a single property: background colour for the
            // first three, border colour for the two date rules.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark modified documents";
            ruleTemp.COMMENTS = " • Description: Mark all documents that are in a modified state, i.e., documents that have been edited but not yet saved.\r\n" +
                     " • Precedence: Since this rule sets the document background color, it is recommended to position it above any other rules that set this property.";
            ruleTemp.CATEGORY = "History and changes";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.Yellow;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            // No operand is set: the operator alone selects the modified state.
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_MODIFIED;
            m_styleRules.Add(ruleTemp);
            // This rule and the next use the same operator and the same YellowGreen background;
            // only the history size differs.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark most recently edited documents";
            ruleTemp.COMMENTS = " • Description: Mark the 5 most recently edited documents, whether they have already been saved or not.\r\n" +
                     " • Precedence: Since this rule sets the document background color, it is recommended to position it above any other rules that set this property, except for \"Mark modified documents\" if the latter is used.";
            ruleTemp.CATEGORY = "History and changes";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.YellowGreen;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_LASTEDITED;
            // The operand 5 matches the count named in the description; changing one without the
            // other makes the COMMENTS text wrong.
            ruleTemp.m_condition.m_operandHistorySize = 5;
            m_styleRules.Add(ruleTemp);
            // "During this session" is expressed with the same LASTEDITED operator as the rule
            // above, not with a separate session-wide operator. How far back it reaches is set
            // only by the operand below.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all documents edited during this session";
            ruleTemp.COMMENTS = " • Description: Mark all documents that have been edited during this Visual Studio session, whether they have already been saved or not.\r\n" +
                     " • Precedence: Since this rule sets the document background color, it is recommended to position it above any other rules that set this property, except for \"Mark modified documents\" if the latter is used.";
            ruleTemp.CATEGORY = "History and changes";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.YellowGreen;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_LASTEDITED;
            // A history size of 100 is what separates this rule from the previous one. With both
            // rules present and the same colour, the two cannot be told apart on screen.
            ruleTemp.m_condition.m_operandHistorySize = 100;
            m_styleRules.Add(ruleTemp);

            // Both date rules set only the document border colour, Indigo, and differ only in
            // subject: creation date here, last-modified date in the next rule.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all recently created files";
            ruleTemp.COMMENTS = " • Description: Mark all files that have been created recently, after the given date.\r\n" +
                                " • Use: It is recommended to change the date to the start date of your ongoing development. In many projects, any files created after that date are part of that ongoing development.";
            ruleTemp.CATEGORY = "History and changes";
            ruleTemp.m_rulePropertySet.m_documentBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderColor = Color.Indigo;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_DATE_CREATED;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_DATE_LATERTHAN;
            // The threshold is fixed when the library is constructed, not when a rule is checked.
            // A library built at 09:30 gets a threshold of 09:30 on the day before, and that value
            // stays until the user edits it or a new library is built.
            ruleTemp.m_condition.m_operandDate = DateTime.Now.AddDays(-1.0);
            m_styleRules.Add(ruleTemp);

            // Same operator, colour and one-day threshold as the rule above; the subject changes
            // from creation date to last-modified date.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all recently changed files";
            ruleTemp.COMMENTS = " • Description: Mark all files that have been changed recently, after the given date.\r\n" +
                        " • Use: It is recommended to change the date to the start date of your ongoing development, for a visual indication of the documents affected by that ongoing development.";
            ruleTemp.CATEGORY = "History and changes";
            ruleTemp.m_rulePropertySet.m_documentBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderColor = Color.Indigo;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_DATE_LASTMODIFIED;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_DATE_LATERTHAN;
            // Like the creation rule, this threshold is read from DateTime.Now at construction
            // time, so the two rules get values a few moments apart, not one shared value.
            ruleTemp.m_condition.m_operandDate = DateTime.Now.AddDays(-1.0);
            m_styleRules.Add(ruleTemp);

            // The two warning rules use different properties (border colour here, background
            // colour in the next rule), so both can show on the same document.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Warning for files larger than 1 GB";
            ruleTemp.COMMENTS = " • Description: Mark all files larger than 1 GB with a red border.\r\n" +
                     " • Use: When working with data files, one might want to see a warning for files that exceed 1 GB.";
            ruleTemp.CATEGORY = "Warnings";
            ruleTemp.m_rulePropertySet.m_documentBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderColor = Color.Red;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_SIZE_FILESIZE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_SIZE_LARGERTHAN;
            // The operand is a byte count: 1073741824 is 1024 × 1024 × 1024. It is a long literal
            // (L suffix), which matches the file-size operand type.
            ruleTemp.m_condition.m_operandFileSize = 1073741824L;
            m_styleRules.Add(ruleTemp);
            // No operand is set: the operator alone selects read-only documents.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark read-only documents";
            ruleTemp.COMMENTS = " • Description: Mark all read-only documents.";
            ruleTemp.CATEGORY = "Warnings";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.OrangeRed;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_READONLY;
            m_styleRules.Add(ruleTemp);

            // Unlike every other rule, this one sets no colours or fonts, only the minimum and
            // maximum group widths.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Equal width";
            ruleTemp.COMMENTS = " • Description: Make sure that all tabs have the same width.\r\n" +
                     " • Use: This rule is recommended for usage with a sidebar (i.e., a vertically docked document bar). It is recommended to change the minimum and maximum width properties to fit your project's largest document names.";
            ruleTemp.CATEGORY = "Generic";
            ruleTemp.m_rulePropertySet.m_minDocGroupWidthUsed = true;
            // Minimum and maximum are both 200, which leaves a range of exactly one value. That is
            // how one rule gives every tab the same width; the description says to change both
            // numbers together to fit longer names.
            ruleTemp.m_rulePropertySet.m_minDocGroupWidth = 200;
            ruleTemp.m_rulePropertySet.m_maxDocGroupWidthUsed = true;
            ruleTemp.m_rulePropertySet.m_maxDocGroupWidth = 200;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STATE_ANYDOCUMENT;
            m_styleRules.Add(ruleTemp);

            // This is the only rule whose subject is the file name; its operand is the lowercase
            // string "test".
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark testing related documents";
            ruleTemp.COMMENTS = " • Description: Give all testing related documents a brown border.";
            ruleTemp.CATEGORY = "Generic";
            ruleTemp.m_rulePropertySet.m_documentBorderColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBorderColor = Color.Brown;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STRING_FILENAME;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STRING_CONTAINSSUBSTRING;
            // The operand is a fixed string literal; any match rules beyond what the operator name
            // says belong to the condition code, not to this library.
            ruleTemp.m_condition.m_operandString = "test";
            m_styleRules.Add(ruleTemp);

            // The eight language rules share one layout and the same LightBlue background. As
            // shipped they cannot be told apart from each other, only from files with no such
            // rule.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all C# files";
            ruleTemp.COMMENTS = " • Description: Marks all C# files in a dedicated color.";
            ruleTemp.CATEGORY = "Language specific";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.LightBlue;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STRING_LANGUAGE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STRING_LITERALMATCH;
            // The operand is a fixed language identifier, not the display name in the ID: "CSharp"
            // here, "Basic" for Visual Basic .NET and "C/C++" for C and C++.
            ruleTemp.m_condition.m_operandString = "CSharp";
            m_styleRules.Add(ruleTemp);
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all C/C++ files";
            ruleTemp.COMMENTS = " • Description: Marks all C and C++ files in a dedicated color.";
            ruleTemp.CATEGORY = "Language specific";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.LightBlue;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STRING_LANGUAGE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STRING_LITERALMATCH;
            // The slash is part of the identifier; this rule covers C and C++ with one operand
            // rather than two rules.
            ruleTemp.m_condition.m_operandString = "C/C++";
            m_styleRules.Add(ruleTemp);
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all Visual Basic .NET files";
            ruleTemp.COMMENTS = " • Description: Marks all Visual Basic .NET files in a dedicated color.";
            ruleTemp.CATEGORY = "Language specific";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.LightBlue;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STRING_LANGUAGE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STRING_LITERALMATCH;
            // "Basic" is the whole operand for Visual Basic .NET files.
            ruleTemp.m_condition.m_operandString = "Basic";
            m_styleRules.Add(ruleTemp);
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all HTML files";
            ruleTemp.COMMENTS = " • Description: Marks all HTML files in a dedicated color.";
            ruleTemp.CATEGORY = "Language specific";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.LightBlue;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STRING_LANGUAGE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STRING_LITERALMATCH;
            ruleTemp.m_condition.m_operandString = "HTML";
            m_styleRules.Add(ruleTemp);
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all XML files";
            ruleTemp.COMMENTS = " • Description: Marks all XML files in a dedicated color.";
            ruleTemp.CATEGORY = "Language specific";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.LightBlue;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STRING_LANGUAGE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STRING_LITERALMATCH;
            ruleTemp.m_condition.m_operandString = "XML";
            m_styleRules.Add(ruleTemp);
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all CSS files";
            ruleTemp.COMMENTS = " • Description: Marks all CSS files in a dedicated color.";
            ruleTemp.CATEGORY = "Language specific";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.LightBlue;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STRING_LANGUAGE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STRING_LITERALMATCH;
            ruleTemp.m_condition.m_operandString = "CSS";
            m_styleRules.Add(ruleTemp);
            // JScript is named by its own identifier; this library has no separate rule for any
            // other script language.
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all JScript files";
            ruleTemp.COMMENTS = " • Description: Marks all JScript files in a dedicated color.";
            ruleTemp.CATEGORY = "Language specific";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.LightBlue;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STRING_LANGUAGE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STRING_LITERALMATCH;
            ruleTemp.m_condition.m_operandString = "JScript";
            m_styleRules.Add(ruleTemp);
            ruleTemp = new StyleRule();
            ruleTemp.ID = "Mark all XAML files";
            ruleTemp.COMMENTS = " • Description: Marks all XAML files in a dedicated color.";
            ruleTemp.CATEGORY = "Language specific";
            ruleTemp.m_rulePropertySet.m_documentBackgroundColorUsed = true;
            ruleTemp.m_rulePropertySet.m_documentBackgroundColor = Color.LightBlue;
            ruleTemp.m_condition.m_subject = RuleConditionSubject.s_STRING_LANGUAGE;
            ruleTemp.m_condition.m_operator = RuleConditionOperator.s_STRING_LITERALMATCH;
            ruleTemp.m_condition.m_operandString = "XAML";
            // The XAML rule is the last one added, so it sits at the end of m_styleRules, index 24
            // of 25.
            m_styleRules.Add(ruleTemp);
        }

        /// <summary>
        /// Public and assigned only in the constructor. It holds the 25 rules in the order they
        /// were added, and callers may reorder, replace or reassign it, since nothing here guards
        /// it.
        /// </summary>
        public List<StyleRule> m_styleRules;
    }
}
