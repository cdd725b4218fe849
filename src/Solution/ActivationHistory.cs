using System;
using System.Collections;

namespace VisualDocs.Solution
{
    /// <summary>
    /// ActivationHistory explains in which order the Document was last activated.
    /// This information is required to determine the next best document to activate
    /// when moving the documents to the pin board or closing the last document
    /// </summary>
	class ActivationHistory
	{
		private ArrayList	m_activatedDocuments;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationHistory"/> class.
        /// </summary>
		public ActivationHistory()
		{
			m_activatedDocuments	=	new ArrayList();
		}

        /// <summary>
        /// Adds the document to top of the stack to the activation history.
        /// </summary>
        /// <param name="openDoc">The open document to add.</param>
		public void addDocumentToHistory(OpenDocument openDoc)
		{
			// Names are stored, not documents, so each name appears at most once. Index 0 is the
			// most recently activated.
			if (m_activatedDocuments.Contains(openDoc.getName()))	// if it is in the stack remove it
			{
				m_activatedDocuments.Remove(openDoc.getName());
			}
			m_activatedDocuments.Insert(0, openDoc.getName());			// add it to top of stack
		}

        /// <summary>
        /// Gets the index of the document in history.
        /// </summary>
        /// <param name="documentName">Name of the document.</param>
        /// <returns></returns>
		public int	getIndexInHistory(string documentName)
		{
			// Returns -1 for a name never activated. A smaller index means a more recent
			// activation.
			if (!m_activatedDocuments.Contains(documentName))
			{
				return -1;
			}
			return m_activatedDocuments.IndexOf(documentName);
		}
	}
}
