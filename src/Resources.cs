/*
 * Supplies the package's fixed strings and its embedded icons and bitmaps. Each art property,
 * including those of VisualDocs.Properties.Resources, goes through icon or image, which read the
 * data through stream.
 */
using System.Drawing;
using System.IO;
using System.Reflection;

namespace VisualDocs
{
  /// <summary>
  /// The package's strings, and its art embedded from the Resources folder.
  /// </summary>
  internal static class Resources
  {
    internal static string CanNotCreateWindow { get { return "Can not create the Visual Docs tool window."; } }

    /// <summary>
    /// Each read decodes the resource again and returns a new Bitmap, not a shared one.
    /// </summary>
    internal static Bitmap BlueSky { get { return image("BlueSky.png"); } }

    internal static Icon showhideup_32x4 { get { return icon("showhideup_32x4.ico"); } }
    internal static Icon showhidedown_32x4 { get { return icon("showhidedown_32x4.ico"); } }
    internal static Icon leftarrow_14x8 { get { return icon("leftarrow_14x8.ico"); } }
    internal static Icon rightarrow_14x8 { get { return icon("rightarrow_14x8.ico"); } }

    internal static Bitmap add { get { return image("add.png"); } }
    internal static Bitmap addnew { get { return image("addnew.png"); } }
    internal static Bitmap delete { get { return image("delete.png"); } }
    internal static Bitmap edit { get { return image("edit.png"); } }
    internal static Bitmap moveup { get { return image("moveup.png"); } }
    internal static Bitmap movedown { get { return image("movedown.png"); } }
    internal static Bitmap help { get { return image("help.png"); } }

    internal static Icon icon(string fileName)
    {
      return new Icon(stream(fileName));
    }

    internal static Bitmap image(string fileName)
    {
      return new Bitmap(stream(fileName));
    }

    private static Stream stream(string fileName)
    {
      // The resource name is the prefix plus the file name, so "add.png" becomes
      // "VisualDocs.Resources.add.png". GetManifestResourceStream returns null when no resource
      // has that name.
      return Assembly.GetExecutingAssembly().GetManifestResourceStream("VisualDocs.Resources." + fileName);
    }
  }
}
