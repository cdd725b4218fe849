/*
 * Wraps a Visual Studio document together with its display label, a saved flag and the group it
 * was placed in. Activating, closing and last-activated marking are passed to the owning group,
 * while the active check and the tab context menu go through the owning DocumentsSolution. Name
 * and path are read from the wrapped document on each call.
 */
using System;
using System.Drawing;
using EnvDTE;

namespace VisualDocs.Solution
{
    /// <summary>
    /// model object that encapsulates a visual studio open document
    /// </summary>
    public class OpenDocument
    {
        private Document m_document;
        private DocumentsSolution m_documentsSolution;

        private String m_label;
        private bool m_saved;
        private DocumentGroup m_documentGroup;
        // initially "true" to paint documents in the correct order on startup
        private bool m_lastActivatedOrFirstWithinGroup;

        public OpenDocument(Document d, String label, DocumentGroup documentGroup, DocumentsSolution documentsSolution)
        {
            m_document = d;
            m_label = label;
            // Starts as saved; DocumentsSolution later changes it through setSaved when a line
            // change or a save event shows a different state.
            m_saved = true;
            m_documentGroup = documentGroup;
            // True only when the group is still empty at construction, that is, for the first
            // document placed in it. DocumentsSolution builds this object before calling
            // addDocument, so a brand-new group gives Count 0 and true, while a second document
            // joining that group gives Count 1 and false.
            m_lastActivatedOrFirstWithinGroup = (documentGroup.getDocumentList().Count == 0);
            m_documentsSolution = documentsSolution;
        }

        public String getName()
        {
            return m_document.Name;
        }

        public String getPath()
        {
            return m_document.Path;
        }

        public String getLabel()
        {
            return m_label;
        }

        public bool isSaved()
        {
            return m_saved;
        }

        public bool isLastActivatedOrFirstWithinGroup()
        {
            return m_lastActivatedOrFirstWithinGroup;
        }

        public DocumentsSolution getDocumentsSolution()
        {
            return m_documentsSolution;
        }


        public Document getDocument()
        {
            return m_document;
        }

        public DocumentGroup getDocumentGroup()
        {
            return m_documentGroup;
        }

        public void setSaved(bool saved)
        {
            m_saved = saved;
        }

        public void setLastActivatedOrFirstWithinGroup(bool lastActivatedOrFirstWithinGroup)
        {
            m_lastActivatedOrFirstWithinGroup = lastActivatedOrFirstWithinGroup;
        }

        public void markLastActivatedWithinGroup()
        {
            m_documentGroup.markLastActivatedWithinGroup(this);
        }

        public void activate()
        {
            m_documentGroup.activateDocument(this);
        }

        public void close()
        {
            m_documentGroup.closeDocument(this);
        }

        public bool isActive()
        {
            return (m_document == m_documentsSolution.getActiveDocument());
        }

        public void showDocumentWindowContextMenu(Point point)
        {
            m_documentsSolution.showDocumentWindowContextMenu(point);
        }
    }
}
