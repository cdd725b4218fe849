using System.Drawing;

namespace VisualDocs.Properties
{
  /// <summary>
  /// The document bar's buttons and hover texture, embedded from the Resources folder.
  /// </summary>
  internal static class Resources
  {
    internal static Icon dropdown_16 { get { return VisualDocs.Resources.icon("dropdown_16.ico"); } }
    internal static Icon pinned_13 { get { return VisualDocs.Resources.icon("pinned_13.ico"); } }
    internal static Icon unpinned_13 { get { return VisualDocs.Resources.icon("unpinned_13.ico"); } }
    internal static Icon close_13 { get { return VisualDocs.Resources.icon("close_13.ico"); } }
    internal static Bitmap hover_orange { get { return VisualDocs.Resources.image("hover_orange.png"); } }
  }
}
