/*
 * Holds one rule's visual overrides for a document tab and for a document group, each stored as a
 * value paired with a *Used flag. The two apply methods copy only the flagged values into a target
 * visualization object and leave its other fields as they were. When several sets are applied to
 * the same target in turn, a property used by more than one of them ends with the last one's
 * value. Colors and fonts are held as Color and Font, but they reach XML through string properties
 * xml1 to xml8, which convert with ColorTranslator and the Font TypeConverter. Flags, widths, dash
 * styles and shape enums are serialized directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace VisualDocs.Configuration
{
    #region RulePropertySetClass

    /// <summary>
    /// A set of visualization properties applying on document in editor and document group in Solution Explorer
    /// </summary>
    public class RulePropertySet : ICloneable
    {
        /// <summary>
        /// Every flag starts false, so a freshly built set changes nothing when applied; the values
        /// here only matter once their flag is turned on. XmlSerializer runs this constructor
        /// before reading elements, so any element missing from the file keeps the value assigned
        /// here.
        /// </summary>
        public RulePropertySet()
        {
            m_documentBackgroundColorUsed = false;
            // Fully opaque ARGB color. It is written to XML as #RRGGBB, which has no alpha, so it
            // also loads back opaque.
            m_documentBackgroundColor = Color.FromArgb(255, 188, 203, 255);

            m_documentLabelFontUsed = false;
            // Each set gets its own Font instance here; Clone later shares these instances rather
            // than duplicating them.
            m_documentLabelFont = new Font("Segoe UI", 8.0f);

            m_documentLabelColorUsed = false;
            m_documentLabelColor = Color.Black;

            m_documentBorderColorUsed = false;
            m_documentBorderColor = Color.FromArgb(255, 188, 203, 255);

            m_documentBorderWidthUsed = false;
            m_documentBorderWidth = 1;

            m_documentBorderStyleUsed = false;
            m_documentBorderStyle = DashStyle.Solid;

            m_documentBorderShapeUsed = false;
            m_documentBorderShape = DocumentVisualizationPropertySet.BorderShape.STRAIGHTRECTANGLE;

            m_minDocGroupWidthUsed = false;
            // Group width bounds default to 100 and 300. Each is copied only when its own flag is
            // on, independently of the other.
            m_minDocGroupWidth = 100;

            m_maxDocGroupWidthUsed = false;
            m_maxDocGroupWidth = 300;

            m_documentGroupBackgroundColorUsed = false;
            m_documentGroupBackgroundColor = Color.FromArgb(255, 188, 203, 255);

            m_documentGroupLabelFontUsed = false;
            m_documentGroupLabelFont = new Font("Segoe UI", 8.0f);

            m_documentGroupLabelColorUsed = false;
            m_documentGroupLabelColor = Color.DarkBlue;

            m_documentGroupBorderColorUsed = false;
            m_documentGroupBorderColor = Color.RoyalBlue;

            m_documentGroupBorderWidthUsed = false;
            m_documentGroupBorderWidth = 1;

            m_documentGroupBorderStyleUsed = false;
            m_documentGroupBorderStyle = DashStyle.Solid;

            m_documentGroupBorderShapeUsed = false;
            m_documentGroupBorderShape = DocumentGroupVisualizationPropertySet.GroupBorderShape.STRAIGHTRECTANGLE;
        }

        /// <summary>
        /// Shallow copy. Bools, ints, enums and Color structs are copied by value, while the two
        /// Font fields point to the same Font objects in both sets. Assigning a new Font to one
        /// set's field leaves the other set untouched.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Overwrites a document visualization in place, writing each field only if its flag is on;
        /// otherwise the value already there stays. For example, rule A uses background and border
        /// color and rule B only background: applying A then B leaves B's background and A's border
        /// color. A null visualization throws only if at least one flag is on, because it is
        /// dereferenced only inside the checks.
        /// </summary>
        public void applyToDocumentVisualization(DocumentVisualizationPropertySet visualization)
        {
            if (m_documentBackgroundColorUsed)
            {
                visualization.m_backgroundColor = m_documentBackgroundColor;
            }
            if (m_documentLabelFontUsed)
            {
                // Assigns the Font reference, so the visualization uses the very Font object held
                // by this set.
                visualization.m_labelFont = m_documentLabelFont;
            }
            if (m_documentLabelColorUsed)
            {
                visualization.m_labelColor = m_documentLabelColor;
            }
            if (m_documentBorderColorUsed)
            {
                visualization.m_borderColor = m_documentBorderColor;
            }
            if (m_documentBorderWidthUsed)
            {
                visualization.m_borderWidth = m_documentBorderWidth;
            }
            if (m_documentBorderStyleUsed)
            {
                visualization.m_borderStyle = m_documentBorderStyle;
            }
            if (m_documentBorderShapeUsed)
            {
                visualization.m_borderShape = m_documentBorderShape;
            }
        }

        /// <summary>
        /// Group counterpart of applyToDocumentVisualization, with the same flag-gated in-place
        /// overwrite. It also carries the minimum and maximum group widths, which have no document
        /// counterpart.
        /// </summary>
        public void applyToDocumentGroupVisualization(DocumentGroupVisualizationPropertySet visualization)
        {
            if (m_minDocGroupWidthUsed)
            {
                visualization.m_minWidth = m_minDocGroupWidth;
            }
            if (m_maxDocGroupWidthUsed)
            {
                visualization.m_maxWidth = m_maxDocGroupWidth;
            }
            if (m_documentGroupBackgroundColorUsed)
            {
                visualization.m_backgroundColor = m_documentGroupBackgroundColor;
            }
            if (m_documentGroupLabelFontUsed)
            {
                visualization.m_labelFont = m_documentGroupLabelFont;
            }
            if (m_documentGroupLabelColorUsed)
            {
                visualization.m_labelColor = m_documentGroupLabelColor;
            }
            if (m_documentGroupBorderColorUsed)
            {
                visualization.m_borderColor = m_documentGroupBorderColor;
            }
            if (m_documentGroupBorderWidthUsed)
            {
                visualization.m_borderWidth = m_documentGroupBorderWidth;
            }
            if (m_documentGroupBorderStyleUsed)
            {
                visualization.m_borderStyle = m_documentGroupBorderStyle;
            }
            if (m_documentGroupBorderShapeUsed)
            {
                visualization.m_borderShape = m_documentGroupBorderShape;
            }
        }

        //--------------------------------------------------
        // For XML Serialization
        //--------------------------------------------------
        [System.Xml.Serialization.XmlElement("DocumentBackgroundColorUsed")]
        public bool m_documentBackgroundColorUsed;
        /// <summary>
        /// The Color value itself is excluded from XML; it is written and read through the string
        /// property below under the DocumentBackgroundColor element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Color m_documentBackgroundColor;
        [System.Xml.Serialization.XmlElement("DocumentBackgroundColor")]
        public string xml1 //actual default value defined in the constructor
        {
            // Named colors are written by name, for example Color.Black as "Black", and others as
            // #RRGGBB; FromHtml parses both forms back. Alpha is not written, so a translucent
            // color returns fully opaque after a round trip.
            get { return ColorTranslator.ToHtml(m_documentBackgroundColor); }
            set { m_documentBackgroundColor = ColorTranslator.FromHtml(value); }
        }

        [System.Xml.Serialization.XmlElement("DocumentLabelFontUsed")]
        public bool m_documentLabelFontUsed;
        [System.Xml.Serialization.XmlIgnore]
        public Font m_documentLabelFont;
        [System.Xml.Serialization.XmlElement("DocumentLabelFont")]
        public string xml2 //actual default value defined in the constructor
        {
            // Uses the Font TypeConverter in both directions, so the text written by the getter is
            // the form the setter parses. Each load creates a new Font in place of the one the
            // constructor made.
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(m_documentLabelFont); }
            set { m_documentLabelFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(value); }
        }

        [System.Xml.Serialization.XmlElement("DocumentLabelColorUsed")]
        public bool m_documentLabelColorUsed;
        [System.Xml.Serialization.XmlIgnore]
        public Color m_documentLabelColor;
        [System.Xml.Serialization.XmlElement("DocumentLabelColor")]
        public string xml3 //actual default value defined in the constructor
        {
            get { return ColorTranslator.ToHtml(m_documentLabelColor); }
            set { m_documentLabelColor = ColorTranslator.FromHtml(value); }
        }

        [System.Xml.Serialization.XmlElement("DocumentBorderColorUsed")]
        public bool m_documentBorderColorUsed;
        [System.Xml.Serialization.XmlIgnore]
        public Color m_documentBorderColor;
        [System.Xml.Serialization.XmlElement("DocumentBorderColor")]
        public string xml4 //actual default value defined in the constructor
        {
            get { return ColorTranslator.ToHtml(m_documentBorderColor); }
            set { m_documentBorderColor = ColorTranslator.FromHtml(value); }
        }

        [System.Xml.Serialization.XmlElement("DocumentBorderWidthUsed")]
        public bool m_documentBorderWidthUsed;
        /// <summary>
        /// Plain int serialized as is. Nothing here limits its range, so zero or negative values
        /// reach the visualization whenever the flag is on.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DocumentBorderWidth")]
        public int m_documentBorderWidth;

        [System.Xml.Serialization.XmlElement("DocumentBorderStyleUsed")]
        public bool m_documentBorderStyleUsed;
        /// <summary>
        /// XmlSerializer writes enums such as DashStyle by member name, for example Solid, and
        /// reads them back the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DocumentBorderStyle")]
        public DashStyle m_documentBorderStyle;

        [System.Xml.Serialization.XmlElement("DocumentBorderShapeUsed")]
        public bool m_documentBorderShapeUsed;
        /// <summary>
        /// The shape is typed with the enum nested in DocumentVisualizationPropertySet, matching
        /// the m_borderShape field it is copied into.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DocumentBorderShape")]
        public DocumentVisualizationPropertySet.BorderShape m_documentBorderShape;

        [System.Xml.Serialization.XmlElement("MinDocumentGroupWidthUsed")]
        public bool m_minDocGroupWidthUsed;
        /// <summary>
        /// Copied to the visualization's m_minWidth, with m_maxDocGroupWidth copied to m_maxWidth.
        /// Each bound has its own flag, so one can be overridden without the other.
        /// </summary>
        [System.Xml.Serialization.XmlElement("MinDocumentGroupWidth")]
        public int m_minDocGroupWidth;

        [System.Xml.Serialization.XmlElement("MaxDocumentGroupWidthUsed")]
        public bool m_maxDocGroupWidthUsed;
        [System.Xml.Serialization.XmlElement("MaxDocumentGroupWidth")]
        public int m_maxDocGroupWidth;

        [System.Xml.Serialization.XmlElement("DocumentGroupBackgroundColorUsed")]
        public bool m_documentGroupBackgroundColorUsed;
        /// <summary>
        /// Group colors follow the document pattern: the Color field is ignored by XML and paired
        /// with a converting string property.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Color m_documentGroupBackgroundColor;
        [System.Xml.Serialization.XmlElement("DocumentGroupBackgroundColor")]
        public string xml5 //actual default value defined in the constructor
        {
            get { return ColorTranslator.ToHtml(m_documentGroupBackgroundColor); }
            set { m_documentGroupBackgroundColor = ColorTranslator.FromHtml(value); }
        }

        [System.Xml.Serialization.XmlElement("DocumentGroupLabelFontUsed")]
        public bool m_documentGroupLabelFontUsed;
        /// <summary>
        /// Group label font, serialized through the Font TypeConverter exactly like the document
        /// label font.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Font m_documentGroupLabelFont;
        [System.Xml.Serialization.XmlElement("DocumentGroupLabelFont")]
        public string xml6 //actual default value defined in the constructor
        {
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(m_documentGroupLabelFont); }
            set { m_documentGroupLabelFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(value); }
        }

        [System.Xml.Serialization.XmlElement("DocumentGroupLabelColorUsed")]
        public bool m_documentGroupLabelColorUsed;
        [System.Xml.Serialization.XmlIgnore]
        public Color m_documentGroupLabelColor;
        [System.Xml.Serialization.XmlElement("DocumentGroupLabelColor")]
        public string xml7 //actual default value defined in the constructor
        {
            get { return ColorTranslator.ToHtml(m_documentGroupLabelColor); }
            set { m_documentGroupLabelColor = ColorTranslator.FromHtml(value); }
        }

        [System.Xml.Serialization.XmlElement("DocumentGroupBorderColorUsed")]
        public bool m_documentGroupBorderColorUsed;
        [System.Xml.Serialization.XmlIgnore]
        public Color m_documentGroupBorderColor;
        [System.Xml.Serialization.XmlElement("DocumentGroupBorderColor")]
        public string xml8 //actual default value defined in the constructor
        {
            get { return ColorTranslator.ToHtml(m_documentGroupBorderColor); }
            set { m_documentGroupBorderColor = ColorTranslator.FromHtml(value); }
        }

        [System.Xml.Serialization.XmlElement("DocumentGroupBorderWidthUsed")]
        public bool m_documentGroupBorderWidthUsed;
        [System.Xml.Serialization.XmlElement("DocumentGroupBorderWidth")]
        public int m_documentGroupBorderWidth;

        [System.Xml.Serialization.XmlElement("DocumentGroupBorderStyleUsed")]
        public bool m_documentGroupBorderStyleUsed;
        [System.Xml.Serialization.XmlElement("DocumentGroupBorderStyle")]
        public DashStyle m_documentGroupBorderStyle;

        [System.Xml.Serialization.XmlElement("DocumentGroupBorderShapeUsed")]
        public bool m_documentGroupBorderShapeUsed;
        /// <summary>
        /// Typed with the group's own GroupBorderShape enum, which is separate from the document
        /// BorderShape type.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DocumentGroupBorderShape")]
        public DocumentGroupVisualizationPropertySet.GroupBorderShape m_documentGroupBorderShape;
    }

    #endregion //RulePropertySetClass
}
