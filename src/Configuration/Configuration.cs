/*
 * Holds the extension's user settings (style rules, wallpaper, layout options and a grouping
 * engine), saves them as XML under the local application data folder and reads them back, and
 * turns the style rules into drawing properties for documents and document groups. A Configuration
 * starts from built-in defaults, and loadFromFile then deserializes a second instance and copies
 * its fields over selectively. Calls that go through the observer need setConfigurationObserver
 * first. GroupingEngine splits a document name into a group label and a document label by wrapping
 * recognised parts of the name in angle brackets and rewriting the marked name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;

using System.Drawing;
using System.Drawing.Drawing2D;

using EnvDTE80;
using VisualDocs.Solution;

namespace VisualDocs.Configuration
{
    /// <summary>
    /// Configuration forwards change notifications and history queries to this observer.
    /// RuleCondition treats a negative history index as a document missing from the history, and
    /// treats index 0 as the entry matched by the 1st-last-activated test.
    /// </summary>
    public interface IConfigurationObserver
    {
        void onConfigurationChanged();
        void onGroupingChanged();

        int getActivationHistoryIndex(String documentName);
        int getEditHistoryIndex(String documentName);
    }

    public class Configuration
    {
        /// <summary>
        /// Not persisted and set only by the public constructor, so the instance built by
        /// deserialization leaves it null.
        /// </summary>
        [XmlIgnore]
        private EnvDTE80.DTE2 m_applicationObject;

        // The configuration will notify this observer whenever some settings of
        // this configuration changes, examples: change of document look & feel
        // when condition has been met, activation/edit history change, change of
        // grouping, etc.
        [XmlIgnore]
        private IConfigurationObserver m_configurationObserver;

        /// <summary>
        /// Order matters because both getVisualization methods run the list from its last entry to
        /// its first. The list is serialized as repeated StyleRules elements with no wrapper
        /// element.
        /// </summary>
        [XmlElement("StyleRules")]
        public List<StyleRule> m_styleRules = null;

        [XmlElement("WallPaper")]
        public WallPaper m_wallPaper;

        public enum DocumentsPosition
        {
            DOCUMENTSATRIGHT,
            DOCUMENTSATBOTTOM
        };
        [XmlElement("DocumentsPosition")]
        public DocumentsPosition m_documentsPosition;

        public enum WhenOpening
        {
            INSERTATRIGHT,
            INSERTATLEFT,
        };
        [XmlElement("WhenOpening")]
        public WhenOpening m_whenOpening;

        public enum WhenActivating
        {
            MOVEITINTOVIEW,
            SCROLLTOIT
        };
        [XmlElement("WhenActivating")]
        public WhenActivating m_whenActivating;

        [XmlElement("CollapseCaptionBar")]
        public bool m_isCaptionBarCollapsed;

        [XmlElement("AutoCheckForUpdates")]
        public bool m_isCheckForUpdatesAtStartup;

        /// <summary>
        /// Replaced on load only when the saved engine has at least one non-empty string list;
        /// otherwise the current engine, flags included, stays.
        /// </summary>
        [XmlElement("Grouping")]
        public GroupingEngine m_groupingEngine;

        /// <summary>
        /// Not persisted and created only by the public constructor, so the deserialized copy in
        /// loadFromFile never gets one.
        /// </summary>
        [XmlIgnore]
        public StyleRuleLibrary m_library;

        /// <summary>
        /// Builds the full default state: library, default grouping lists, the five default style
        /// rules and the scalar options. loadFromFile can then replace parts of it with saved
        /// values.
        /// </summary>
        public Configuration(EnvDTE80.DTE2 applicationObject)
        {
            m_applicationObject = applicationObject;
            m_library = new StyleRuleLibrary();
            m_groupingEngine = new GroupingEngine();
            m_groupingEngine.loadDefaults();
            loadDefaultStyleRules();
            loadOtherDefaults();
        }
		
		/// <summary>
		/// This is the only parameterless constructor, and XmlSerializer uses it to build the copy
		/// read in loadFromFile. Scalar options and an empty grouping engine are set here, so XML
		/// that omits an element keeps these values.
		/// </summary>
		private Configuration()
		{
            loadOtherDefaults();
            m_groupingEngine = new GroupingEngine();
		}
        /// <summary>
        /// Library rules are cloned and added in this order. Because evaluation walks the list
        /// backwards, s_2014Theme acts first and s_highlightActiveDocument acts last.
        /// </summary>
        private void loadDefaultStyleRules()
        {
            m_styleRules = new List<StyleRule>();

            m_styleRules.Add((StyleRule) StyleRuleLibrary.s_highlightActiveDocument.Clone());
            m_styleRules.Add((StyleRule) StyleRuleLibrary.s_highlightPreviousActivatedDocument.Clone());
            m_styleRules.Add((StyleRule) StyleRuleLibrary.s_highlight3rdLastActivatedDocument.Clone());
            m_styleRules.Add((StyleRule) StyleRuleLibrary.s_markLastActivatedDocumentWithinGroup.Clone());
            m_styleRules.Add((StyleRule) StyleRuleLibrary.s_2014Theme.Clone());
        }

        private void loadOtherDefaults()
        {
            m_wallPaper = new WallPaper();
            m_whenOpening = WhenOpening.INSERTATRIGHT;
            m_whenActivating = WhenActivating.SCROLLTOIT ;
            m_documentsPosition = DocumentsPosition.DOCUMENTSATBOTTOM;
            m_isCaptionBarCollapsed = false;
            m_isCheckForUpdatesAtStartup = true;
        }

        /// <summary>
        /// Reads LocalApplicationData\VisualDocs\configuration.xml into a separate instance and
        /// copies its settings onto this one. Every exception is swallowed, not just the two
        /// listed, so a missing folder, a missing file or malformed XML leaves the current values
        /// as they were.
        /// </summary>
        public void loadFromFile()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
                Configuration config;
                using (StreamReader reader = new StreamReader(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\VisualDocs"+"\\configuration.xml"))
                {
                    config = (Configuration) serializer.Deserialize(reader);
                }

                // An empty saved rule list keeps the current rules instead of clearing them. Both
                // fixups below edit the loaded rules before they are adopted.
                if (config.m_styleRules.Count > 0)
                {
                    // \n was automatically transformed into \r in windows forms
                    // kind of patch until I find a way to keep \r\n together in serialization...
                    foreach (StyleRule sr in config.m_styleRules)
                    {
                        sr.COMMENTS = sr.COMMENTS.Replace("\n", "\r\n");

                        // transform "is active within its group" into "is active within its tab"
                        // kind of patch until I find a way to manage group-based rules in a
                        // nicer managed way
                        if (sr.m_condition.m_operator.Label == "is active within its group")
                        {
                            sr.m_condition.m_operator.Label = "is active within its tab";
                        }
                    }
                    m_styleRules = config.m_styleRules;
                }
                m_wallPaper = config.m_wallPaper;
                m_whenOpening = config.m_whenOpening;
                m_whenActivating = config.m_whenActivating;
                m_documentsPosition = config.m_documentsPosition;
                m_isCaptionBarCollapsed = config.m_isCaptionBarCollapsed;
                m_isCheckForUpdatesAtStartup = config.m_isCheckForUpdatesAtStartup;

                if (!config.m_groupingEngine.areAllStringListsEmpty())
                {
                    m_groupingEngine = config.m_groupingEngine;
                }
            }
            catch (FileNotFoundException)
            {
            }
            catch (DirectoryNotFoundException)
            {
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// Writes every public field not marked XmlIgnore to the same path that loadFromFile reads,
        /// overwriting any existing file. CreateDirectory does nothing when the folder exists. Any
        /// exception is swallowed, so a failed save is silent.
        /// </summary>
        public void saveToFile()
        {
            try
            {
                string directory = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\VisualDocs";

                Directory.CreateDirectory(directory);
                XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
                TextWriter writer = new StreamWriter(directory + "\\configuration.xml");
                serializer.Serialize(writer, this);
                writer.Close();
            }
            catch (Exception)
            {
            }            
        }

        /// <summary>
        /// Must be called before either notify method or either history query. All four dereference
        /// the observer directly and would throw a NullReferenceException without it.
        /// </summary>
        public void setConfigurationObserver(IConfigurationObserver observer)
        {
            m_configurationObserver = observer;
        }
        public void notifyConfigurationChanged()
        {
            m_configurationObserver.onConfigurationChanged();
        }
        public void notifyGroupingChanged()
        {
            m_configurationObserver.onGroupingChanged();
        }
        public int getActivationHistoryIndex(String documentName)
        {
            return m_configurationObserver.getActivationHistoryIndex(documentName);
        }
        public int getEditHistoryIndex(String documentName)
        {
            return m_configurationObserver.getEditHistoryIndex(documentName);
        }

        /// <summary>
        /// Starts from a default DocumentVisualizationPropertySet and lets each rule update it,
        /// from the last rule to the first, so the first rule in the list acts last. A new set,
        /// with a new Font, is built on every call.
        /// </summary>
        public DocumentVisualizationPropertySet getVisualizationForDocument(OpenDocument openDoc)
        {
            DocumentVisualizationPropertySet propSet = new DocumentVisualizationPropertySet();

            for (int i = m_styleRules.Count - 1; i >= 0; i--)
            {
                m_styleRules[i].processRuleForDocument(openDoc, propSet);
            }

            return propSet;
        }
        public DocumentGroupVisualizationPropertySet getVisualizationForDocumentGroup(DocumentGroup docGroup)
        {
            DocumentGroupVisualizationPropertySet propSet = new DocumentGroupVisualizationPropertySet();

            for (int i = m_styleRules.Count - 1; i >= 0; i--)
            {
                m_styleRules[i].processRuleForDocumentGroup(docGroup, propSet);
            }

            return propSet;
        }
        public void getDocLabelAndDocGroupLabel(String docName,
                                                out String docGroupLabel,
                                                out String docLabel)
        {
            m_groupingEngine.getDocLabelAndDocGroupLabel(docName,
                                                         out docGroupLabel,
                                                         out docLabel);
        }
    }

    public class DocumentGroupVisualizationPropertySet
    {
        public enum GroupBorderShape
        {
            STRAIGHTRECTANGLE,
            ROUNDEDRECTANGLE,
            TAB
        };

        public int m_minWidth;
        public int m_maxWidth;
        public Color m_backgroundColor;
        public Color m_labelColor;
        public Font m_labelFont;

        public Color m_borderColor;
        public int m_borderWidth;
        public DashStyle m_borderStyle;
        public GroupBorderShape m_borderShape;

        public DocumentGroupVisualizationPropertySet()
        {
            m_minWidth = 100;
            m_maxWidth = 300;

            m_backgroundColor = Color.FromArgb(255, 188, 203, 255);
            m_labelColor = Color.DarkBlue;
            m_labelFont = new Font("Segoe UI", 8);

            m_borderColor = Color.RoyalBlue;
            m_borderWidth = 1;
            m_borderStyle = DashStyle.Solid;
            m_borderShape = GroupBorderShape.STRAIGHTRECTANGLE;
        }
    }
    public class DocumentVisualizationPropertySet
    {
        public enum BorderShape
        {
            STRAIGHTRECTANGLE,
            ROUNDEDRECTANGLE
        };

        public Color m_backgroundColor;
        public Color m_labelColor;
        public Font m_labelFont;

        public Color m_borderColor;
        public int m_borderWidth;
        public DashStyle m_borderStyle;
        public BorderShape m_borderShape;

        /// <summary>
        /// The default border has the same colour as the background, so a document shows no
        /// distinct border until a rule changes one of them.
        /// </summary>
        public DocumentVisualizationPropertySet()
        {
            m_backgroundColor = Color.FromArgb(255, 188, 203, 255);
            m_labelColor = Color.Black;
            m_labelFont = new Font("Segoe UI", 8);

            m_borderColor = Color.FromArgb(255, 188, 203, 255);
            m_borderWidth = 1;
            m_borderStyle = DashStyle.Solid;
            m_borderShape = BorderShape.STRAIGHTRECTANGLE;
        }
    }
    public class GroupingEngine
    {
        [XmlElement("Prefixes")]
        public List<String> m_prefixes;

        [XmlElement("Substrings")]
        public List<String> m_substrings;

        [XmlElement("Suffixes")]
        public List<String> m_suffixes;

        [XmlElement("Extensions")]
        public List<String> m_extensions;

        /// <summary>
        /// When true, every non-empty extension is marked and m_extensions is not consulted.
        /// </summary>
        [XmlElement("AllExtensions")]
        public bool m_allExtensions;

        [XmlElement("CaseSensitive")]
        public bool m_caseSensitive;

        public GroupingEngine()
        {
            m_prefixes = new List<String>();
            m_substrings = new List<String>();
            m_suffixes = new List<String>();
            m_extensions = new List<String>();
            m_allExtensions = true;
            m_caseSensitive = true;
        }

        public void loadDefaults()
        {
            m_prefixes = new List<String>(new String [] {"abstract"});
            m_substrings = new List<String>();
            m_suffixes = new List<String>(new String[] { "test", "observer", "impl", "ext", "fwd" });
            // Entries such as "designer.cs" are listed because the extension is everything after
            // the first dot of the name.
            m_extensions = new List<String>(new String[] { "h", "hpp", "c", "cpp", "cs", "designer.cs", "vb", "designer.vb", "xaml", "xaml.cs", "xaml.vb", "htm", "html", "css", "js" });
            m_allExtensions = true;
            m_caseSensitive = true;
        }
        /// <summary>
        /// Lets loadFromFile tell apart a saved engine with no grouping data; the two flags are not
        /// considered.
        /// </summary>
        public bool areAllStringListsEmpty()
        {
            return (m_prefixes.Count == 0)
                && (m_substrings.Count == 0)
                && (m_suffixes.Count == 0)
                && (m_extensions.Count == 0);
        }
        /// <summary>
        /// Splits the name at its first dot and wraps each recognised part of the stem in angle
        /// brackets. It then appends the extension, bracketed if recognised. The group label comes
        /// from the unmarked text and the document label from the marked text. With the defaults,
        /// "abstractshape.h" gives group "shape" and document "abstract h", and "footest.cpp" gives
        /// group "foo" and document "test.cpp".
        /// </summary>
        public void getDocLabelAndDocGroupLabel(String docName, out String docGroupLabel, out String docLabel)
        {
            try
            {
                String mainpart = docName;
                String extension = "";
                if (docName.Contains("."))
                {
                    mainpart = docName.Substring(0, docName.IndexOf('.'));
                    if (docName.Length > docName.IndexOf('.') + 1)
                    {
                        extension = docName.Substring(docName.IndexOf('.') + 1);
                    }
                }
                String markedName = mainpart;

                // Prefixes
                foreach (String p in m_prefixes)
                {
                    // A null culture means the current culture. The replacement below wraps only
                    // the anchored occurrence at the start of the name.
                    if (markedName.StartsWith(p, !m_caseSensitive, null))
                    {
                        markedName = System.Text.RegularExpressions.Regex.Replace(markedName,
                                  "^" + System.Text.RegularExpressions.Regex.Escape(p),
                                  delegate(System.Text.RegularExpressions.Match m)
                                  {
                                      return "<" + m.Value + ">";
                                  },
                                  System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                }

                // Substrings
                foreach (String s in m_substrings)
                {
                    // Substrings are used as raw regular expressions, unlike prefixes and
                    // suffixes, which are escaped. Every match is wrapped, and an invalid pattern
                    // throws, which sends the method to its fallback.
                    if (System.Text.RegularExpressions.Regex.IsMatch(markedName,
                                                  s,
                                                  m_caseSensitive ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    {
                        markedName = System.Text.RegularExpressions.Regex.Replace(markedName,
                                  s,
                                  delegate(System.Text.RegularExpressions.Match m)
                                  {
                                      return "<" + m.Value + ">";
                                  },
                                  m_caseSensitive ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                }

                // Suffixes
                foreach (String s in m_suffixes)
                {
                    // Anchored with $, so only the final occurrence is wrapped; "footest" becomes
                    // "foo<test>".
                    if (markedName.EndsWith(s, !m_caseSensitive, null))
                    {
                        markedName = System.Text.RegularExpressions.Regex.Replace(markedName,
                                  System.Text.RegularExpressions.Regex.Escape(s) + "$",
                                  delegate(System.Text.RegularExpressions.Match m)
                                  {
                                      return "<" + m.Value + ">";
                                  },
                                  System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                }

                // Extensions
                if (extension != "")
                {
                    // A recognised extension is bracketed and drops out of the group label, while
                    // an unrecognised one stays plain and remains part of it. For example,
                    // "foo.txt" with m_allExtensions false and no "txt" entry gives group
                    // "foo.txt" and an empty document label.
                    if (m_allExtensions || m_extensions.Exists(delegate(String s)
                                                               {
                                                                   return s.Equals(extension, m_caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
                                                               }))
                    {
                        markedName += ".<" + extension + ">";
                    }
                    else
                    {
                        markedName += "." + extension;
                    }
                }
                
                // Process results
                docGroupLabel = System.Text.RegularExpressions.Regex.Replace(markedName, "<[^>]*>", "*");
                // Each bracketed part has just become "*". Runs of stars collapse, then trailing
                // stars and dots and leading stars are trimmed, so "foo<test>.<cpp>" becomes
                // "foo*.*" and finally "foo".
                docGroupLabel = System.Text.RegularExpressions.Regex.Replace(docGroupLabel, @"\*+", "*");
                docGroupLabel = docGroupLabel.TrimEnd('*', '.');
                docGroupLabel = docGroupLabel.TrimStart('*');

                // The document label keeps only the bracketed parts. Any unmarked run at the
                // start, between a dot or '>' and the next dot or '<', or at the end is replaced
                // by a space. Then the brackets are removed, dots touching a space are dropped and
                // spaces collapse, so "<abstract>shape.<h>" becomes "abstract h".
                docLabel = System.Text.RegularExpressions.Regex.Replace(markedName, @"^[^\.<]+", " ");
                docLabel = System.Text.RegularExpressions.Regex.Replace(docLabel, @"(?<=[\.>])[^\.<>]+(?=[\.<])", " ");
                docLabel = System.Text.RegularExpressions.Regex.Replace(docLabel, @"(?<=[\.>])[^\.<>]+$", " ");
                docLabel = System.Text.RegularExpressions.Regex.Replace(docLabel, "[<>]", string.Empty);
                docLabel = System.Text.RegularExpressions.Regex.Replace(docLabel, @"\s\.", " ");
                docLabel = System.Text.RegularExpressions.Regex.Replace(docLabel, @"\.\s", " ");
                docLabel = System.Text.RegularExpressions.Regex.Replace(docLabel, @"\s+", " ");
                docLabel = docLabel.TrimEnd(' ');
                docLabel = docLabel.TrimStart(' ');
            }
            catch (Exception)
            {
                // Any exception above, such as a bad substring pattern, makes the whole name the
                // group label and leaves the document label empty.
                docGroupLabel = docName;
                docLabel = "";
            }
        }
    }
}
