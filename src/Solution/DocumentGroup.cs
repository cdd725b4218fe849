using System.Collections;
using System.Collections.Generic;
using EnvDTE;


namespace VisualDocs.Solution
{
	/// <summary>
	/// DocumentGroup documents belong to a DocumentGroup
	/// A DocumentGroup can be placed on the pinBoard or floating in the floatBar.
	/// </summary>
	public class DocumentGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentGroup"/> class with the label from Visual studio, e.g. DocName or DocPath
		/// </summary>
		/// <param name="label">The label.</param>
		/// <param name="documentsSolution">The documents solution.</param>
		public DocumentGroup(string label, DocumentsSolution documentsSolution)
		{
			// The label is used for display only. Documents are added separately through
			// addDocument.
			m_label				= label;		// directory or filename without extension
			m_documentsSolution	= documentsSolution;
			m_documentList		= new ArrayList();
		}

		/// <summary>
		/// Adds the document to the DocumentGroup
		/// </summary>
		/// <param name="openDocument">The open document.</param>
		public void addDocument(OpenDocument openDocument)
		{
			// Duplicates are not checked, so the same document added twice is listed twice.
			m_documentList.Add(openDocument);
		}

		/// <summary>
		/// Removes the document from the DocumentGroup
		/// </summary>
		/// <param name="openDocument">The open document.</param>
		public void removeDocument(OpenDocument openDocument)
		{
			m_documentList.Remove(openDocument);
		}

		/// <summary>
		/// Contains the named Document
		/// </summary>
		/// <param name="docName">Name of the doc.</param>
		/// <returns></returns>
		public OpenDocument containsDocument(string docName)
		{
			// This is a linear search by exact, case sensitive name. It returns the first match,
			// or null when there is none.
			foreach(OpenDocument doc in m_documentList)
			{
				if (doc.getName() == docName)
				{
					return doc;
				}
			}
			return null;
		}

		/// <summary>
		/// Activates the passed document
		/// </summary>
		/// <param name="openDoc">The open doc.</param>
		public void activateDocument(OpenDocument openDoc)
		{
			m_documentsSolution.activateDocument(openDoc);
		}

		/// <summary>
		/// Closes all documents within a Group
		/// </summary>
		public void close()
		{
			m_documentsSolution.closeDocumentGroup(this);
		}

		/// <summary>
		/// Closes the document
		/// </summary>
		/// <param name="openDoc">The open doc.</param>
		public void closeDocument(OpenDocument openDoc)
		{
			m_documentsSolution.closeDocument(openDoc);
		}

		/// <summary>
		/// Gets the documents solution.
		/// </summary>
		/// <returns></returns>
		public DocumentsSolution getDocumentsSolution()
		{
			return m_documentsSolution;
		}

		/// <summary>
		/// Gets the document list.
		/// </summary>
		/// <returns></returns>
		public ArrayList getDocumentList()
		{
			return m_documentList;
		}

		/// <summary>
		/// Gets the label of the DocumentGroup such as the directory name or the filename when there is mixture
		/// </summary>
		/// <returns></returns>
		public string		getLabel()
		{
			return m_label;
		}

		/// <summary>
		/// Pins this DocumentGroup.
		/// </summary>
		public void	pin()
		{
			m_documentsSolution.pinDocumentGroup(this);
		}

		/// <summary>
		/// Drops this DocumentGroup after the passed other DocumentGroup
		/// </summary>
		/// <param name="docGroupToDropAfter">The doc group to drop after.</param>
		/// <param name="dropAsPinned">if set to <c>true</c> [drop as pinned].</param>
		public void dropAfter(DocumentGroup docGroupToDropAfter, bool dropAsPinned)
		{
			m_documentsSolution.dropDocumentGroupAfter(this, docGroupToDropAfter, dropAsPinned);
		}

		/// <summary>
		/// Marks the passed window as last activated, which is required to determine the next activated window
		/// </summary>
		/// <param name="openDocToMarkLastActivated">The open doc to mark last activated.</param>
		public void		markLastActivatedWithinGroup(OpenDocument	openDocToMarkLastActivated)
		{
			// Exactly one document in the group is marked, the one passed in. If it is not in the
			// group, every document is unmarked.
			foreach(OpenDocument openDoc in m_documentList)
			{
				openDoc.setLastActivatedOrFirstWithinGroup(openDoc == openDocToMarkLastActivated);
			}
		}

		/// <summary>
		/// List of the documents containing
		/// </summary>
		private	ArrayList		m_documentList;

		/// <summary>
		/// name: directory or filename without extension
		/// </summary>
		private string			m_label;	

		/// <summary>
		/// the reference to the solution to determine the configuration
		/// </summary>
		private DocumentsSolution	m_documentsSolution; 
	}

	/// <summary>Compares two Documents by their full name ignoring case (a to z)</summary>
	public class ByDocumentFullName : IComparer<Document>
	{
		public int Compare(Document x, Document y)
		{
			// Full names are compared ignoring case, so paths that differ only in case sort
			// together.
			return m_stringComp.Compare(x.FullName, y.FullName);
		}

		private	System.Collections.CaseInsensitiveComparer m_stringComp = new System.Collections.CaseInsensitiveComparer();
	}
}
