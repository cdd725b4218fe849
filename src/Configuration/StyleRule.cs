/*
 * Pairs a RuleCondition with a RulePropertySet and applies the set to a document or document-group
 * visualization whenever the condition holds. Both process methods only write into the
 * visualization passed in, so several rules can be run against the same object one after another.
 * ID, COMMENTS and CATEGORY are stored with the rule in XML.
 */
using System;
using System.Xml.Serialization;
using VisualDocs.Solution;

namespace VisualDocs.Configuration
{
    #region StyleRuleClass

    /// <summary>
    /// A style rule for coloring documents in editors and documents group in Solution Explorer
    /// </summary>
    public class StyleRule : ICloneable
    {
        /// <summary>
        /// These defaults keep every reference field non-null, which Clone depends on.
        /// </summary>
        public StyleRule()
        {
            ID = "new rule";
            m_condition = new RuleCondition();
            m_rulePropertySet = new RulePropertySet();
            COMMENTS = "";
            CATEGORY = "";
        }

        /// <summary>
        /// Deep-copies the condition and the property set so that edits to the clone do not reach
        /// the original, though Font objects inside the property set stay shared. Throws if
        /// m_condition, m_rulePropertySet, COMMENTS or CATEGORY is null.
        /// </summary>
        public object Clone()
        {
            StyleRule clone = (StyleRule)this.MemberwiseClone();
            clone.m_condition = (RuleCondition)m_condition.Clone();
            clone.m_rulePropertySet = (RulePropertySet)m_rulePropertySet.Clone();
            clone.COMMENTS = (string)COMMENTS.Clone();
            clone.CATEGORY = (string)CATEGORY.Clone();
            return clone;
        }
        
        //--------------------------------------------------
        // Main methods
        //--------------------------------------------------

        public void processRuleForDocument(OpenDocument openDoc, DocumentVisualizationPropertySet visualization)
        {
            // When the condition fails, the visualization is left exactly as it came in.
            if (this.m_condition.meetCondition(openDoc))
            {
                m_rulePropertySet.applyToDocumentVisualization(visualization);
            }
        }

        /// <summary>
        /// Applies the group properties once if at least one document in the group meets the
        /// condition, stopping at the first match; an empty group leaves the visualization
        /// unchanged. For example, with documents A, B and C where only B matches, A is tested, B
        /// applies the properties, and C is never tested.
        /// </summary>
        public void processRuleForDocumentGroup(DocumentGroup docGroup, DocumentGroupVisualizationPropertySet visualization)
        {
            foreach (OpenDocument doc in docGroup.getDocumentList())
            {
                if (this.m_condition.meetCondition(doc))
                {
                    m_rulePropertySet.applyToDocumentGroupVisualization(visualization);
                    return;
                }
            }
        }

        //--------------------------------------------------
        // Main members
        //--------------------------------------------------
        [System.Xml.Serialization.XmlElement("Condition")]
        public RuleCondition m_condition;

        [System.Xml.Serialization.XmlElement("PropertySet")]
        public RulePropertySet m_rulePropertySet;

        //--------------------------------------------------
        // For XML Serialization
        //--------------------------------------------------
        [System.Xml.Serialization.XmlElement("Id")]
        public string ID { get; set; }

        [System.Xml.Serialization.XmlElement("Comments")]
        public string COMMENTS { get; set; }

        [System.Xml.Serialization.XmlElement("Category")]
        public string CATEGORY { get; set; }
    }

    #endregion //StyleRuleClass
}
