using System;
using Microsoft.VisualStudio.Shell.Interop;

namespace VisualDocs
{
  /// <summary>
  /// Holds the cookie of the package's UI context, the one that [ProvideToolWindowVisibility] names:
  /// while it is active the package's commands show and the shell shows the document bar.
  /// </summary>
  public class SelectionEvents
  {
    private static Guid s_contextGuid = new Guid("449C119C-ACE9-4EC9-BA02-ED2D22F8C095");

    public static uint ContextCookie;

    public SelectionEvents(IVsMonitorSelection monitorSelection)
    {
      monitorSelection.GetCmdUIContextCookie(ref s_contextGuid, out ContextCookie);
    }
  }
}
