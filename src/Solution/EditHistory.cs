/*
 * Keeps document names ordered from most to least recently edited, so a name's index gives its
 * edit recency: 0 for the latest edit and -1 for a name never added. DocumentsSolution feeds it
 * from line-change events.
 */
using System;
using System.Collections;

namespace VisualDocs.Solution
{
    class EditHistory
    {
        private ArrayList m_editedDocuments;

        public EditHistory()
        {
            // initialize new, empty edit history
            m_editedDocuments = new ArrayList();
        }

        public void addDocumentToHistory(OpenDocument openDoc)
        {
            // move edited document to front
            if (m_editedDocuments.Contains(openDoc.getName()))
            {
                // Removing the earlier entry keeps each name once, so editing c in [a, b, c]
                // yields [c, a, b].
                m_editedDocuments.Remove(openDoc.getName());
            }
            m_editedDocuments.Insert(0, openDoc.getName());
        }

        public int getIndexInHistory(System.String documentName)
        {
            if (!m_editedDocuments.Contains(documentName))
            {
                return -1;
            }
            return m_editedDocuments.IndexOf(documentName);
        }
    }
}
