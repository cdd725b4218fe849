/*
 * Receives frame notifications for the document bar's tool window and keeps the bar's carrier in
 * step with that frame. Dockable changes, moves and show/hide events each call syncCarrier with
 * the shared frame. Showing first checks the license and hides the frame again if the check fails.
 * Hiding stops usage consumption and hides the bar's forms. Close returns S_OK without acting, and
 * size events only write debug output.
 */
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

using VisualDocs.Solution;
using VisualDocs.HelperClasses;

namespace VisualDocs
{
    public sealed class ToolWindowEvents : IVsWindowFrameNotify3
    {
        private IVsWindowFrame m_windowFrame;
        private DocumentsSolution m_solution;
        private Solution_UI.DocumentBar m_documentBar;

        /// <summary>
        /// The frame, solution and bar are kept for the object's lifetime; OnShow checks the frame
        /// for null before acting on it.
        /// </summary>
        public ToolWindowEvents(IVsWindowFrame windowFrame, DocumentsSolution solution, Solution_UI.DocumentBar documentBar)
        {
            m_windowFrame = windowFrame;
            m_solution = solution;
            m_documentBar = documentBar;
        }

        #region IVsWindowFrameNotify3 Members

        public int OnClose(ref uint pgrfSaveOptions)
        {
            return VSConstants.S_OK;
        }

        public int OnDockableChange(int fDockable, int x, int y, int w, int h)
        {
          DebugOutput.write("ToolWindowEvents.OnDockableChange", true, false);
          // Indentation is raised around the handler's work so any debug output it causes is
          // indented beneath this entry.
          DebugOutput.incrementIndentation();
          m_documentBar.syncCarrier(m_windowFrame);
          DebugOutput.decrementIndentation();
          return VSConstants.S_OK;
        }

        public int OnMove(int x, int y, int w, int h)
        {
          DebugOutput.write("ToolWindowEvents.OnMove", true, false);
          DebugOutput.incrementIndentation();
          m_documentBar.syncCarrier(m_windowFrame);
          DebugOutput.decrementIndentation();
          return VSConstants.S_OK;
        }


        public int OnShow(int fShow)
        {
          DebugOutput.write("ToolWindowEvents.OnShow", true, false);
          DebugOutput.incrementIndentation();
          if (fShow == (int)__FRAMESHOW.FRAMESHOW_WinShown && m_windowFrame != null)
          {
            // A failed license check hides the frame right after it was shown, so the bar's forms
            // are not shown in that case.
            if (!m_solution.getActivationData().checkLicense(m_solution, true))
            {
              m_windowFrame.Hide();
            }
            else
            {
              m_documentBar.syncCarrier(m_windowFrame);
              m_documentBar.showForms();
            }
          }
          // Other show states fall through both branches and only write debug output.
          if (fShow == (int)__FRAMESHOW.FRAMESHOW_WinHidden && m_windowFrame != null)
          {
            m_solution.getActivationData().m_usageLimitTimer.stopConsumingUsage();
            m_documentBar.syncCarrier(m_windowFrame);
            m_documentBar.hideForms();
          }
          DebugOutput.decrementIndentation();
          return VSConstants.S_OK;
        }

        public int OnSize(int x, int y, int w, int h)
        {
          DebugOutput.write("ToolWindowEvents.OnSize", true, false);
          DebugOutput.incrementIndentation();
          DebugOutput.decrementIndentation();
          return VSConstants.S_OK;
        }
        #endregion
    }
}
