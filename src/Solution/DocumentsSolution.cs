using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using VisualDocs.Configuration;
using VisualDocs.Configuration_UI;
using VisualDocs.Info;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;
using EnvDTE;
using EnvDTE80;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;

namespace VisualDocs.Solution
{
    /// <summary>
    /// data objects that manages the intenal and persisted state of the VisualDocs VisualStudio plugin
    /// </summary>
    public class DocumentsSolution : IConfigurationObserver
    {
        /// <summary>
        /// Runtime-only references; only the pinned group labels are written to the solution xml,
        /// everything else is rebuilt from the open documents.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private DTE2 m_applicationObject;

        [System.Xml.Serialization.XmlIgnore]
        private OleMenuCommandService m_oleMenuCommandService;

        [System.Xml.Serialization.XmlIgnore]
        private DocumentEvents m_documentEvents;

        [System.Xml.Serialization.XmlIgnore]
        private WindowEvents m_windowEvents;

        [System.Xml.Serialization.XmlIgnore]
        private TextEditorEvents m_textEditorEvents;

        [System.Xml.Serialization.XmlIgnore]
        private Configuration.Configuration m_configuration;

        [System.Xml.Serialization.XmlIgnore]
        private VisualDocs.Info.ActivationData m_activationData;



        [System.Xml.Serialization.XmlIgnore]
        private SortedDictionary<Document, OpenDocument> m_alreadyOpenDocuments;

        [System.Xml.Serialization.XmlIgnore]
        private ArrayList m_floatingDocumentGroups;

        [System.Xml.Serialization.XmlIgnore]
        private ArrayList m_pinnedDocumentGroups;

        [System.Xml.Serialization.XmlIgnore]
        private ISolutionObserver m_solutionObserver;

        [System.Xml.Serialization.XmlIgnore]
        private ActivationHistory m_activationHistory;

        [System.Xml.Serialization.XmlIgnore]
        private EditHistory m_editHistory;


        /// <summary>
        /// Public so XmlSerializer picks it up. It holds group labels to re-pin on load, and
        /// saveToXmlString rebuilds it from the current pinned groups.
        /// </summary>
        public List<String> m_persistedPinnedDocumentGroupLabels;

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer when deserializing a saved solution.
        /// </summary>
        private DocumentsSolution()
        {
        }

        /// <summary>
        /// Loads the configuration and the licence from their files, joins the DTE's document,
        /// window and text editor events, then takes in the documents already open.
        /// </summary>
        public DocumentsSolution(DTE2 applicationObject, OleMenuCommandService oleMenuCommandService)
        {
            m_applicationObject = applicationObject;
            m_oleMenuCommandService = oleMenuCommandService;

            m_configuration = new Configuration.Configuration(applicationObject);
            m_configuration.loadFromFile();
            m_configuration.setConfigurationObserver(this);

            m_activationData = new ActivationData();
            m_activationData.loadFromFile();

            m_activationHistory = new ActivationHistory();
            m_editHistory = new EditHistory();
            m_floatingDocumentGroups = new ArrayList();
            m_pinnedDocumentGroups = new ArrayList();
            m_persistedPinnedDocumentGroupLabels = new List<String>();
            m_alreadyOpenDocuments = new SortedDictionary<Document, OpenDocument>(new ByDocumentFullName());

            // The event objects are kept in fields so their subscriptions live as long as this solution.
            m_documentEvents = m_applicationObject.Events.DocumentEvents;
            m_documentEvents.DocumentOpened += new _dispDocumentEvents_DocumentOpenedEventHandler(onDocumentOpened);
            m_documentEvents.DocumentClosing += new _dispDocumentEvents_DocumentClosingEventHandler(onDocumentClosing);
            m_documentEvents.DocumentSaved += new _dispDocumentEvents_DocumentSavedEventHandler(onDocumentSaved);
            m_windowEvents = m_applicationObject.Events.WindowEvents;
            m_windowEvents.WindowActivated += new _dispWindowEvents_WindowActivatedEventHandler(onWindowActivated);
            m_textEditorEvents = m_applicationObject.Events.TextEditorEvents;
            m_textEditorEvents.LineChanged += new _dispTextEditorEvents_LineChangedEventHandler(onLineChanged);

            initialize();
        }

        /// <summary>
        /// Only the pinned labels are taken from the deserialized copy. Any failure, including
        /// malformed xml, leaves the current labels unchanged without notice.
        /// </summary>
        public void loadFromXmlString(String solutionXmlString)
        {
            try
            {
                // load solution from persisted xml string
                if (solutionXmlString != String.Empty)
                {
                    // revert linebreak encoding
                    solutionXmlString = solutionXmlString.Replace("|§r", "\r");
                    // Undoes the encoding done in saveToXmlString; "\r" is restored before "\n" so
                    // each marker maps back to its own character.
                    solutionXmlString = solutionXmlString.Replace("|§n", "\n");

                    XmlSerializer serializer = new XmlSerializer(typeof(DocumentsSolution));
                    StringReader reader = new StringReader(solutionXmlString);
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are prohibited and no resolver is set, so a stored string cannot pull
                    // in external entities.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    DocumentsSolution savedSolution = (DocumentsSolution)serializer.Deserialize(XmlReader.Create(reader, settings));

                    // take over externally visible properties
                    this.m_persistedPinnedDocumentGroupLabels = savedSolution.m_persistedPinnedDocumentGroupLabels;
                }
            }
            catch (System.Exception /*ex*/)
            {
                // failed to load state from xml string
                // no UI notification here, because dialog might by in visualstudio Startup phase and parent window is not available.
            }
        }

        /// <summary>
        /// Returns String.Empty on any failure, which loadFromXmlString treats as "nothing to
        /// load".
        /// </summary>
        public String saveToXmlString()
        {
            // build a string out of persistable state of the current solution state
            try
            {
                // actualize list of labels of pinned document groups
                m_persistedPinnedDocumentGroupLabels.Clear();
                // Recomputed on every save so the labels match the pinned groups at that moment,
                // in their current order.
                foreach (DocumentGroup docGroup in m_pinnedDocumentGroups)
                {
                    m_persistedPinnedDocumentGroupLabels.Add(docGroup.getLabel());
                }

                XmlSerializer serializer = new XmlSerializer(typeof(DocumentsSolution));
                StringWriter writer = new StringWriter();
                serializer.Serialize(writer, this);

                // make linebreaks persistable
                return writer.ToString().Replace("\r", "|§r").Replace("\n", "|§n");
            }
            catch (System.Exception /*ex*/)
            {
                // failed to save state into xml string
                // no UI notification here, because dialog might by in visualstudio Shutdown phase and parent window is not available.
                return String.Empty;
            }
        }

        /// <summary>
        /// Safe to call repeatedly: documents already in m_alreadyOpenDocuments are skipped, so
        /// each open event only adds new ones.
        /// </summary>
        private void initialize()
        {
            // initialize the current solution context from the visualstudio's actually open documents
            foreach (Document d in m_applicationObject.Documents)
            {
                // only add if this open document isn't already tracked in this solution.
                if (!(m_alreadyOpenDocuments.ContainsKey(d)))
                {
                    OpenDocument openDoc = addDocumentToSolution(d);
                    // A null from addDocumentToSolution is stored as well, so the document still
                    // counts as tracked even if grouping failed.
                    m_alreadyOpenDocuments.Add(d, openDoc);
                }
            }
        }

        /// <summary>
        /// Returns null on any exception. A group whose label was persisted as pinned is recreated
        /// in the pinned list, so pinning survives reloading the solution.
        /// </summary>
        private OpenDocument addDocumentToSolution(Document d)
        {
            try
            {
                OpenDocument openDoc = null;

                // calculate doc- and docGroup-label from document's name
                String docName = d.Name;
                String docGroupLabel, docLabel;
                m_configuration.getDocLabelAndDocGroupLabel(docName, out docGroupLabel, out docLabel);

                // search for containing group
                DocumentGroup containingDocGroup = lookupExistingDocumentGroup(docGroupLabel);

                if (containingDocGroup != null)
                {
                    // containing group exitst - append openDoc
                    openDoc = containingDocGroup.containsDocument(docName);
                    // Reuses an entry with the same name instead of adding a duplicate to the
                    // group.
                    if (openDoc == null)
                    {
                        openDoc = new OpenDocument(d, docLabel, containingDocGroup, this);
                        containingDocGroup.addDocument(openDoc);
                    }
                }
                else
                {
                    // create new group, add openDoc, add this group to floatingDocumentGroups
                    DocumentGroup docGroup = new DocumentGroup(docGroupLabel, this);
                    openDoc = new OpenDocument(d, docLabel, docGroup, this);
                    docGroup.addDocument(openDoc);

                    // newly created groups will get added to either pending array (float) or permanent array (pinned)
                    ArrayList arrayToAddTo = m_floatingDocumentGroups;
                    if (m_persistedPinnedDocumentGroupLabels.Contains(docGroupLabel))
                    {
                        arrayToAddTo = m_pinnedDocumentGroups;
                    }

                    // add documentGroup to maintained array
                    if (m_configuration.m_whenOpening == Configuration.Configuration.WhenOpening.INSERTATRIGHT)
                    {
                        arrayToAddTo.Add(docGroup);
                    }
                    else
                    {
                        // INSERTATLEFT puts the new group at index 0 of its list.
                        arrayToAddTo.Insert(0, docGroup);
                    }
                }

                return openDoc;
            }
            catch (System.Exception /*ex*/)
            {
                return null;
            }
        }

        private OpenDocument lookupExistingDocument(Document d)
        {
            OpenDocument openDoc = null;
            m_alreadyOpenDocuments.TryGetValue(d, out openDoc); // openDoc will be null if getting failed
            return openDoc;
        }

        private DocumentGroup lookupExistingDocumentGroup(String docGroupLabel)
        {
            // look into pinnedDocumentGroups
            foreach (DocumentGroup docGroup in m_pinnedDocumentGroups)
            {
                // Case sensitivity follows the grouping configuration, so "Foo" and "foo" share a
                // group only when it is off. Pinned groups are searched first.
                if ((docGroup.getLabel().Equals(docGroupLabel, m_configuration.m_groupingEngine.m_caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)))
                {
                    return docGroup;
                }
            }

            // look into floatingDocumentGroups
            foreach (DocumentGroup docGroup in m_floatingDocumentGroups)
            {
                if ((docGroup.getLabel().Equals(docGroupLabel, m_configuration.m_groupingEngine.m_caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)))
                {
                    return docGroup;
                }
            }

            // both lookups failed
            return null;
        }

        /// <summary>
        /// Returns the first match, pinned groups before floating ones; both outs are null when it
        /// returns false.
        /// </summary>
        private bool lookupExistingDocumentGroupAndDocument(String docName, out DocumentGroup docGroup, out OpenDocument openDoc)
        {
            docGroup = null;
            openDoc = null;

            // look into pinnedDocumentGroups
            foreach (DocumentGroup tmpDocGroup in m_pinnedDocumentGroups)
            {
                OpenDocument tmpOpenDoc = tmpDocGroup.containsDocument(docName);
                if (tmpOpenDoc != null)
                {
                    docGroup = tmpDocGroup;
                    openDoc = tmpOpenDoc;
                    return true;
                }
            }

            // look into floatingDocumentGroups
            foreach (DocumentGroup tmpDocGroup in m_floatingDocumentGroups)
            {
                OpenDocument tmpOpenDoc = tmpDocGroup.containsDocument(docName);
                if (tmpOpenDoc != null)
                {
                    docGroup = tmpDocGroup;
                    openDoc = tmpOpenDoc;
                    return true;
                }
            }

            // both lookups failed
            return false;
        }

        private bool removeDocumentFromSolution(String docName)
        {
            try
            {
                // lookup the document's group-context        
                DocumentGroup containingDocGroup = null;
                OpenDocument containedOpenDoc = null;
                if ((lookupExistingDocumentGroupAndDocument(docName, out containingDocGroup, out containedOpenDoc)) &&
                    (containingDocGroup != null) &&
                    (containedOpenDoc != null))
                {
                    // containing group existed - remove containedOpenDoc from it
                    containingDocGroup.removeDocument(containedOpenDoc);

                    // if containingDocGroup is now empty, remove it from either pinnedDocumentGroups or floatingDocumentGroups
                    if (containingDocGroup.getDocumentList().Count == 0)
                    {
                        // Empty groups are dropped, so neither list ever keeps a group with no
                        // documents.
                        if (m_pinnedDocumentGroups.Contains(containingDocGroup))
                        {
                            m_pinnedDocumentGroups.Remove(containingDocGroup);
                        }
                        else if (m_floatingDocumentGroups.Contains(containingDocGroup))
                        {
                            m_floatingDocumentGroups.Remove(containingDocGroup);
                        }
                    }

                    return true;
                }

                return false;
            }
            catch (System.Exception /*ex*/)
            {
                return false;
            }
        }

        public void activateDocument(OpenDocument openDoc)
        {
            // make use of the visual studio API
            try
            {
                m_applicationObject.Documents.Item(openDoc.getName()).Activate();
                // no further need to start onSolutionChanged, because activating will lead to onWindowActivated-Event
            }
            catch (System.Exception /*ex*/)
            {
                // if this fails, then just don't activate the document
            }
        }

        public void closeDocumentGroup(DocumentGroup docGroup)
        {
            // Iterates over a copy because closing a document raises onDocumentClosing, which
            // removes it from this same list.
            foreach (OpenDocument openDoc in docGroup.getDocumentList().Clone() as ArrayList)
            {
                closeDocument(openDoc);
            }
        }

        public void closeDocument(OpenDocument docToClose)
        {
            // make use of the visual studio API
            try
            {
                // close document within visual studio, prompting for unsaved changes
                m_applicationObject.Documents.Item(docToClose.getName()).Close(vsSaveChanges.vsSaveChangesPrompt);
                // no further need to start onSolutionChanged, because closing document will lead to onDocumentClosing-Event
            }
            catch (System.Exception /*ex*/)
            {
                // if this fails, then just don't close the document
            }
        }

        public Configuration.Configuration getConfiguration()
        {
            return m_configuration;
        }

        public ActivationData getActivationData()
        {
            return m_activationData;
        }

        public ArrayList getPinnedDocumentGroups()
        {
            return m_pinnedDocumentGroups;
        }

        public ArrayList getFloatingDocumentGroups()
        {
            return m_floatingDocumentGroups;
        }

        public void pinDocumentGroup(DocumentGroup docGroup)
        {
            // Toggles: a floating group becomes pinned at the end of the pinned list, and a pinned
            // one becomes floating.
            if (m_floatingDocumentGroups.Contains(docGroup))
            {
                m_floatingDocumentGroups.Remove(docGroup);
                m_pinnedDocumentGroups.Add(docGroup);
            }
            else if (m_pinnedDocumentGroups.Contains(docGroup))
            {
                m_pinnedDocumentGroups.Remove(docGroup);
                m_floatingDocumentGroups.Add(docGroup);
            }
            m_solutionObserver.onSolutionChanged(null);
        }

        /// <summary>
        /// Target index is looked up after removing the dropped group, so positions are right when
        /// both share a list. If the target is not in the chosen list, IndexOf gives -1 and the
        /// group goes to index 0.
        /// </summary>
        public void dropDocumentGroupAfter(DocumentGroup docGroupToDrop, DocumentGroup docGroupToDropAfter, bool dropAsPinned)
        {
            if (docGroupToDrop == docGroupToDropAfter)
            {
                // abort dragAndDrop-drop handling, because group has been dropped onto itself
                return;
            }

            // remove dropped group from its old container
            if (m_floatingDocumentGroups.Contains(docGroupToDrop))
            {
                m_floatingDocumentGroups.Remove(docGroupToDrop);
            }
            else if (m_pinnedDocumentGroups.Contains(docGroupToDrop))
            {
                m_pinnedDocumentGroups.Remove(docGroupToDrop);
            }

            // insert dropped group behind position of target group into new container
            if (dropAsPinned == false)
            {
                int searchedIndex = m_floatingDocumentGroups.IndexOf(docGroupToDropAfter);
                m_floatingDocumentGroups.Insert(++searchedIndex, docGroupToDrop);
            }
            else
            {
                int searchedIndex = m_pinnedDocumentGroups.IndexOf(docGroupToDropAfter);
                m_pinnedDocumentGroups.Insert(++searchedIndex, docGroupToDrop);
            }
            m_solutionObserver.onSolutionChanged(null);
        }

        public void setSolutionObserver(ISolutionObserver observer)
        {
            m_solutionObserver = observer;
        }

        private void onDocumentOpened(Document d)
        {
            // A full rescan instead of adding just d, relying on initialize skipping known
            // documents.
            initialize();
        }

        private void onDocumentClosing(Document d)
        {
            // Documents never tracked here are ignored, so nothing is removed or redrawn for them.
            if (!m_alreadyOpenDocuments.ContainsKey(d))
            {
                // this document doesn't affect the current solution, because it must have been opened by some extern means.
                return;
            }

            // document, that has been closed from within visual studio needs to be removed from solution
            removeDocumentFromSolution(d.Name);
            m_alreadyOpenDocuments.Remove(d);
            m_solutionObserver.onSolutionChanged(null);
        }

        private void onWindowActivated(Window gotFocus, Window lostFocus)
        {
            if (gotFocus.Document != null)
            {
                // Only document windows update history and redraw; other tool windows gaining
                // focus are ignored.
                OpenDocument openDoc = lookupExistingDocument(gotFocus.Document);
                if (openDoc != null)
                {
                    m_activationHistory.addDocumentToHistory(openDoc);
                    openDoc.markLastActivatedWithinGroup();
                    DocumentGroup docGroup = openDoc.getDocumentGroup();
                    m_solutionObserver.onSolutionChanged(docGroup);
                }
            }

            // else: if(lostFocus.Document != null) -> redraw required to remove outlines around already open documents (which has form now switched to)
            // ignore this as switching between win elements other than document windows (like VisualDocs) shouldn't redraw the VisualDocs.
        }

        private void onLineChanged(TextPoint startPoint, TextPoint endPoint, int hint)
        {
            try
            {
                // Reacts only to edits in the active document. An untracked document gives a null
                // openDoc, and the exception that follows is swallowed below.
                if (m_applicationObject.ActiveDocument != null && startPoint.Parent != null && startPoint.Parent.Parent == m_applicationObject.ActiveDocument)
                {
                    OpenDocument openDoc = lookupExistingDocument(m_applicationObject.ActiveDocument);
                    m_editHistory.addDocumentToHistory(openDoc);
                    // Redraws only when the saved state actually flips, not on every keystroke.
                    if (m_applicationObject.ActiveDocument.Saved != openDoc.isSaved())
                    {
                        // line has changed - document needs to get marked with changed state.
                        openDoc.setSaved(m_applicationObject.ActiveDocument.Saved);
                        m_solutionObserver.onSolutionChanged(null);
                    }
                }
            }
            catch (System.Exception /*ex*/)
            {
                // fail silently, if event-args do not conform to our expectations
            }
        }

        private void onDocumentSaved(Document d)
        {
            OpenDocument openDoc = lookupExistingDocument(d);
            if (openDoc != null && openDoc.isSaved() == false)
            {
                // document is now marked as saved - remove the marker-star from its tab label
                openDoc.setSaved(true);
                m_solutionObserver.onSolutionChanged(null);
            }
        }

        public void onConfigurationChanged()
        {
            m_solutionObserver.onSolutionChanged(null);
        }

        public void onGroupingChanged()
        {
            try
            {
                // Iterates over a copy of the keys because the loop removes and re-adds each
                // entry.
                foreach (Document d in new List<Document>(m_alreadyOpenDocuments.Keys))
                {
                    // pull this document from groups, that existed before
                    removeDocumentFromSolution(d.Name);
                    // re-add this document in the light of the newly configured groups
                    m_alreadyOpenDocuments.Remove(d);
                    OpenDocument openDoc = addDocumentToSolution(d);
                    m_alreadyOpenDocuments.Add(d, openDoc);
                }
            }
            catch (System.Exception /*ex*/)
            {
            }

            // force re-sorting and redrawing of pinnedDocumentGroups as well as floatingDocumentGroups
            m_solutionObserver.onSolutionChanged(null);
        }

        /// <summary>
        /// -1 when the document has never been activated; 0 is the most recent.
        /// </summary>
        public int getActivationHistoryIndex(String documentName)
        {
            return m_activationHistory.getIndexInHistory(documentName);
        }

        public int getEditHistoryIndex(String documentName)
        {
            return m_editHistory.getIndexInHistory(documentName);
        }

        public void showConfigurationDialog(String nodeName)
        {
            using (ConfigurationDialog configDlg = new ConfigurationDialog(m_configuration, m_activationData))
            {
                configDlg.selectNodeAndTab(nodeName);
                configDlg.ShowDialog();
            }
        }

        public Document getActiveDocument()
        {
            return m_applicationObject.ActiveDocument;
        }

        public void showVisualDocsContextMenu(Point point)
        {
            CommandID visualDocsContextMenuCommand = new CommandID(GuidList.guidVisualDocsCmdSet, (int)PkgCmdIDList.menuIdVisualDocsContextMenu);
            m_oleMenuCommandService.ShowContextMenu(visualDocsContextMenuCommand, point.X, point.Y);
        }

        public void showDocumentWindowContextMenu(Point point)
        {
            // The shell's own context menu of a document window's tab.
            CommandID documentWindowContextMenuCommand = new CommandID(VsMenus.guidSHLMainMenu, VsMenus.IDM_VS_CTXT_EZDOCWINTAB);
            m_oleMenuCommandService.ShowContextMenu(documentWindowContextMenuCommand, point.X, point.Y);
        }
    }
}
