/*
 * Defines one test within a style rule: a subject, an operator and several operand fields, of
 * which the subject's category decides which one counts. meetCondition evaluates the test against
 * an open document. It reads editor state, name strings, history positions through the
 * Configuration, or file size and dates from disk. toHtmlString renders the same test as a short
 * HTML sentence. Clone gives the copy its own subject and operator objects.
 */
using System;

using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;

using VisualDocs.Solution;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml.Serialization;

namespace VisualDocs.Configuration
{
    /// <summary>
    /// All operand fields are serialized whatever the subject, so switching the subject keeps the
    /// other operands' values.
    /// </summary>
    public class RuleCondition : ICloneable
    {
        [XmlElement("Subject")]
        public RuleConditionSubject m_subject;
        [XmlElement("Operator")]
        public RuleConditionOperator m_operator;
        /// <summary>
        /// For the last-activated and last-edited tests this is a count of history entries; for
        /// xth-last-activated it is a 1-based position.
        /// </summary>
        [XmlElement("OperandHistorySize")]
        public int m_operandHistorySize;
        /// <summary>
        /// Used by every String subject. Depending on the operator it is literal text, a wildcard
        /// pattern with * and ?, or a regular expression.
        /// </summary>
        [XmlElement("OperandString")]
        public String m_operandString;
        /// <summary>
        /// Only its date part takes part in comparisons.
        /// </summary>
        [XmlElement("OperandDate")]
        public DateTime m_operandDate;
        /// <summary>
        /// Compared with FileInfo.Length, so it is a byte count.
        /// </summary>
        [XmlElement("OperandFileSize")]
        public long m_operandFileSize;

        /// <summary>
        /// The defaults describe a test that every document passes: the document-state subject with
        /// the any-document operator.
        /// </summary>
        public RuleCondition()
        {
            m_subject = RuleConditionSubject.s_STATE_DOCUMENTSTATE;
            m_operator = RuleConditionOperator.s_STATE_ANYDOCUMENT;
            m_operandHistorySize = 5;
            m_operandString = "";
            m_operandDate = DateTime.Today;
            m_operandFileSize = 1024;
        }

        /// <summary>
        /// MemberwiseClone already copies the value-type and string fields. Subject and operator
        /// are replaced by their own clones rather than shared with the original.
        /// </summary>
        public Object Clone()
        {
            RuleCondition rc = (RuleCondition)this.MemberwiseClone();
            rc.m_subject = (RuleConditionSubject)m_subject.Clone();
            rc.m_operator = (RuleConditionOperator)m_operator.Clone();
            return rc;
        }

        /// <summary>
        /// Builds the subject label, an operator phrase, the operand in bold blue and a closing
        /// phrase for history tests. With a State subject, the last-activated operator and size 3,
        /// the text reads "&lt;subject&gt; is one of the 3 last activated". xth-last-activated with
        /// 2 gives "&lt;subject&gt; is the 2nd last activated".
        /// </summary>
        public string toHtmlString()
        {
            string result = "<html style=\"border:0px\"><body style=\"margin: 0px; padding:4px; background-color:rgb(246, 246, 246);\">";
            result += "<div style=\"font-family:Microsoft Sans Serif;font-size:8pt\">" + m_subject.Label + " ";

            // These history operators replace the operator label with fixed wording, so the
            // operand reads as part of the sentence.
            if ((m_subject.Category == "State")
                && ((m_operator == RuleConditionOperator.s_STATE_LASTACTIVATED)
                    || (m_operator == RuleConditionOperator.s_STATE_LASTEDITED)))
            {
                result += "is one of the ";
            }
            else if ((m_subject.Category == "State")
                && (m_operator == RuleConditionOperator.s_STATE_XTHLASTACTIVATED))
            {
                result += "is the ";
            }
            else
            {
                result += m_operator.Label;
            }
            result += "<span style=\"color:blue;font-weight:bold\">";
            if ((m_subject.Category == "State")
                && ((m_operator == RuleConditionOperator.s_STATE_LASTACTIVATED)
                    || (m_operator == RuleConditionOperator.s_STATE_LASTEDITED)))
            {
                result += m_operandHistorySize.ToString();
            }
            else if ((m_subject.Category == "State")
                && (m_operator == RuleConditionOperator.s_STATE_XTHLASTACTIVATED))
            {
                result += m_operandHistorySize.ToString();
                // Only 1, 2 and 3 take st, nd and rd; every other value takes th.
                if (m_operandHistorySize == 1)
                {
                    result += "st";
                }
                else if (m_operandHistorySize == 2)
                {
                    result += "nd";
                }
                else if (m_operandHistorySize == 3)
                {
                    result += "rd";
                }
                else
                {
                    result += "th";
                }
            }
            else if (m_subject.Category == "String")
            {
                // String, Date and Size operands get a leading space because the operator label is
                // appended with none after it. The other State operators show no operand.
                result += " " + m_operandString;
            }
            else if (m_subject.Category == "Date")
            {
                result += " " + m_operandDate.ToShortDateString();
            }
            else if (m_subject.Category == "Size")
            {
                result += " " + m_operandFileSize.ToString();
            }
            result += "</span>";
            if ((m_subject.Category == "State")
                && ((m_operator == RuleConditionOperator.s_STATE_LASTACTIVATED)
                    || (m_operator == RuleConditionOperator.s_STATE_XTHLASTACTIVATED)))
            {
                result += " last activated";
            }
            else if ((m_subject.Category == "State")
                && (m_operator == RuleConditionOperator.s_STATE_LASTEDITED))
            {
                result += " last edited";
            }
            result += "</div></body></html>";
            return result;
        }
        /// <summary>
        /// Returns true at the first test that holds and false otherwise, including for a subject
        /// and operator pairing not handled here. Subjects and operators are compared with Equals
        /// against the static instances.
        /// </summary>
        public Boolean meetCondition(OpenDocument openDoc)
        {
            // The configuration is needed only for the history tests.
            Configuration config = openDoc.getDocumentsSolution().getConfiguration();
            Document document = openDoc.getDocument();

            // Step 1 - Test the 'state' subject
            if (m_subject.Equals(RuleConditionSubject.s_STATE_DOCUMENTSTATE))
            {
                if (m_operator.Equals(RuleConditionOperator.s_STATE_ANYDOCUMENT))
                {
                    return true;
                }
                // Active means the same object as DTE.ActiveDocument, compared by reference.
                if ((m_operator.Equals(RuleConditionOperator.s_STATE_ACTIVE))
                    && (object.ReferenceEquals(document, document.DTE.ActiveDocument)))
                {
                    return true;
                }
                // The within-group test is delegated to the open document.
                if ((m_operator.Equals(RuleConditionOperator.s_STATE_ACTIVEWITHINGROUP))
                    && (openDoc.isLastActivatedOrFirstWithinGroup()))
                {
                    return true;
                }
                // Modified means the document has unsaved changes.
                if ((m_operator.Equals(RuleConditionOperator.s_STATE_MODIFIED))
                    && (!document.Saved))
                {
                    return true;
                }
                if ((m_operator.Equals(RuleConditionOperator.s_STATE_READONLY))
                    && (document.ReadOnly == true))
                {
                    return true;
                }
                // The history index is 0-based and the operand is 1-based, so operand 2 matches
                // index 1. A negative index means the document is not in the history.
                if (m_operator.Equals(RuleConditionOperator.s_STATE_XTHLASTACTIVATED))
                {
                    int historyIndex = config.getActivationHistoryIndex(document.Name);
                    if ((historyIndex >= 0) && (historyIndex == m_operandHistorySize - 1))
                    {
                        return true;
                    }
                }
                // Matches any of the first m_operandHistorySize entries; size 5 accepts indices 0
                // to 4.
                if (m_operator.Equals(RuleConditionOperator.s_STATE_LASTACTIVATED))
                {
                    int historyIndex = config.getActivationHistoryIndex(document.Name);
                    if ((historyIndex >= 0) && (historyIndex < m_operandHistorySize))
                    {
                        return true;
                    }
                }
                // Same window test as above, applied to the edit history.
                if (m_operator.Equals(RuleConditionOperator.s_STATE_LASTEDITED))
                {
                    int historyIndex = config.getEditHistoryIndex(document.Name);
                    if ((historyIndex >= 0) && (historyIndex < m_operandHistorySize))
                    {
                        return true;
                    }
                }                
            }
            // Step 2 - Test the 'string' subjects
            else if (m_subject.Equals(RuleConditionSubject.s_STRING_FILENAME)
                || m_subject.Equals(RuleConditionSubject.s_STRING_EXTENSION)
                || m_subject.Equals(RuleConditionSubject.s_STRING_FILENAMEANDEXTENSION)
                || m_subject.Equals(RuleConditionSubject.s_STRING_PATH)
                || m_subject.Equals(RuleConditionSubject.s_STRING_PROJECT)
                || m_subject.Equals(RuleConditionSubject.s_STRING_SOLUTION)
                || m_subject.Equals(RuleConditionSubject.s_STRING_LANGUAGE)
                || m_subject.Equals(RuleConditionSubject.s_STRING_DOCUMENTLABEL)
                || m_subject.Equals(RuleConditionSubject.s_STRING_DOCUMENTGROUPLABEL))
            {
                // Step 2.1 - Extracting the right (sub)string in function of the subject
                String actualString = "";
                // Name parts are split at the first dot. For "Form1.Designer.cs" the file name is
                // "Form1" and the extension is "Designer.cs".
                if (m_subject.Equals(RuleConditionSubject.s_STRING_FILENAME))
                {
                    if (document.Name.Contains("."))
                    {
                        actualString = document.Name.Substring(0, document.Name.IndexOf('.'));
                    }
                    else
                    {
                        actualString = document.Name;
                    }
                }
                else if (m_subject.Equals(RuleConditionSubject.s_STRING_EXTENSION))
                {
                    // No dot, or a dot as the last character, gives an empty extension.
                    if (document.Name.Contains(".")
                        && (document.Name.Length > document.Name.IndexOf('.') + 1))
                    {
                        actualString = document.Name.Substring(document.Name.IndexOf('.') + 1);
                    }
                    else
                    {
                        actualString = "";
                    }
                }
                else if (m_subject.Equals(RuleConditionSubject.s_STRING_FILENAMEANDEXTENSION))
                {
                    actualString = document.Name;
                }
                else if (m_subject.Equals(RuleConditionSubject.s_STRING_PATH))
                {
                    actualString = document.FullName;
                }
                else if (m_subject.Equals(RuleConditionSubject.s_STRING_PROJECT))
                {
                    // A document that does not belong to a project item yields an empty string.
                    actualString = document.ProjectItem == null ? "" : document.ProjectItem.ContainingProject.Name;
                }
                else if (m_subject.Equals(RuleConditionSubject.s_STRING_SOLUTION))
                {
                    // The solution's full path, or empty when the DTE reports no solution.
                    actualString = document.DTE.Solution == null ? "" : document.DTE.Solution.FullName;
                }
                else if (m_subject.Equals(RuleConditionSubject.s_STRING_LANGUAGE))
                {
                    actualString = document.Language;
                }
                else if (m_subject.Equals(RuleConditionSubject.s_STRING_DOCUMENTLABEL))
                {
                    // Labels are taken from the open document and its group rather than recomputed
                    // here.
                    actualString = openDoc.getLabel();
                }
                else if (m_subject.Equals(RuleConditionSubject.s_STRING_DOCUMENTGROUPLABEL))
                {
                    actualString = openDoc.getDocumentGroup().getLabel();
                }

                // Step 2.2 - Applying the operator to test against expected string
                if (m_operator.Equals(RuleConditionOperator.s_STRING_LITERALMATCH))
                {
                    // Exact, case-sensitive comparison; string == compares ordinally.
                    if (actualString == m_operandString)
                    {
                        return true;
                    }
                }
                else if (m_operator.Equals(RuleConditionOperator.s_STRING_MATCHESWILDCARD))
                {
                    String regEx = m_operandString;
                    // Regex metacharacters are escaped first, so that only the wildcards act. For
                    // example, "*.cs" becomes "^.*\.cs$" and is matched ignoring case.
                    regEx = Regex.Escape(regEx);
                    regEx = regEx.Replace("\\*", ".*");
                    regEx = regEx.Replace("\\?", ".");
                    // Anchoring forces the whole string to match, so "*.cs" accepts "a.cs" but not
                    // "a.csx".
                    regEx = regEx.Insert(0, "^");
                    regEx = regEx.Insert(regEx.Length, "$");
                    if (Regex.IsMatch(actualString, regEx, RegexOptions.IgnoreCase))
                    {
                        return true;
                    }
                }
                else if (m_operator.Equals(RuleConditionOperator.s_STRING_MATCHESREGEX))
                {

                    // The operand is used as written, unanchored and ignoring case, so a match
                    // anywhere in the string counts. An invalid pattern throws ArgumentException,
                    // which is not caught in this method.
                    if (Regex.IsMatch(actualString, m_operandString, RegexOptions.IgnoreCase))
                    {
                        return true;
                    }
                }
                else if (m_operator.Equals(RuleConditionOperator.s_STRING_STARTSWITH))
                {
                    // Unlike the wildcard and regex operators, these three are case-sensitive. An
                    // empty operand matches every string.
                    if (actualString.StartsWith(m_operandString))
                    {
                        return true;
                    }
                }
                else if (m_operator.Equals(RuleConditionOperator.s_STRING_ENDSWITH))
                {
                    if (actualString.EndsWith(m_operandString))
                    {
                        return true;
                    }
                }
                else if (m_operator.Equals(RuleConditionOperator.s_STRING_CONTAINSSUBSTRING))
                {
                    if (actualString.Contains(m_operandString))
                    {
                        return true;
                    }
                }
            }
            // Step 3 - Test the 'size' subjects
            else if (m_subject.Equals(RuleConditionSubject.s_SIZE_FILESIZE))
            {
                try
                {
                    // FileInfo.Length throws when no file exists at FullName, and the catch below
                    // then leaves the method to return false.
                    FileInfo fileInfo = new FileInfo(document.FullName);
                    long actualFileSize = fileInfo.Length;
                    
                    // With the default operand of 1024, a 1024-byte file satisfies equals but
                    // neither smaller-than nor larger-than.
                    if (m_operator.Equals(RuleConditionOperator.s_SIZE_EQUALS))
                    {
                        if (actualFileSize == m_operandFileSize)
                        {
                            return true;
                        }
                    }
                    else if (m_operator.Equals(RuleConditionOperator.s_SIZE_SMALLERTHAN))
                    {
                        if (actualFileSize < m_operandFileSize)
                        {
                            return true;
                        }
                    }
                    else if (m_operator.Equals(RuleConditionOperator.s_SIZE_LARGERTHAN))
                    {
                        if (actualFileSize > m_operandFileSize)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Step 4 - Test the 'date' subjects
            else if (m_subject.Equals(RuleConditionSubject.s_DATE_CREATED)
               || m_subject.Equals(RuleConditionSubject.s_DATE_LASTMODIFIED))
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(document.FullName);
                    // This value is always replaced, since only the two subjects tested below
                    // enter this branch.
                    DateTime actualDate = DateTime.Today;

                    if (m_subject.Equals(RuleConditionSubject.s_DATE_CREATED))
                    {
                        actualDate = fileInfo.CreationTime;
                    }
                    else if (m_subject.Equals(RuleConditionSubject.s_DATE_LASTMODIFIED))
                    {
                        actualDate = fileInfo.LastWriteTime;
                    }

                    // Only the date parts are compared, so time of day is ignored: a file written
                    // at any hour of the operand's day satisfies equals.
                    if (m_operator.Equals(RuleConditionOperator.s_DATE_EQUALS))
                    {
                        if (actualDate.Date == m_operandDate.Date)
                        {
                            return true;
                        }
                    }
                    else if (m_operator.Equals(RuleConditionOperator.s_DATE_EARLIERTHAN))
                    {
                        if (actualDate.Date < m_operandDate.Date)
                        {
                            return true;
                        }
                    }
                    else if (m_operator.Equals(RuleConditionOperator.s_DATE_LATERTHAN))
                    {
                        if (actualDate.Date > m_operandDate.Date)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Reached when no test held, including for an unknown subject or an operator that does
            // not belong to the subject.
            return false;
        }
    }
}
