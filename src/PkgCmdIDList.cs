namespace VisualDocs
{
  //----------------------------------------------------------------------------
  /// <summary>
  /// Helper class that exposes all command IDs used across VS Package.
  /// </summary>
  static class PkgCmdIDList
  {
    /// <summary>
    /// These values must match the command ids declared in the package's command table, or the menu
    /// items will not reach the handlers.
    /// </summary>
    public const uint menuIdVisualDocsContextMenu = 0x101;
    public const uint buttonIdOpenDocuments = 0x0300;
    public const uint buttonIdVDShowHideDocumentBar = 0x0301;
    public const uint buttonIdVDOptions = 0x0302;
    public const uint buttonIdVDRegister = 0x0303;
    public const uint buttonIdVDAbout = 0x0304;
  };
}
