using System;

namespace VisualDocs
{
  //----------------------------------------------------------------------------
  /// <summary>
  /// The package's GUIDs. The command set must match the one declared in VisualDocs.vsct.
  /// </summary>
  static class GuidList
  {
    public const string guidVisualDocsCmdSetString = "7a315cdc-3593-439f-9fe3-59bf037e09b4";

    public static readonly Guid guidVisualDocsCmdSet = new Guid(guidVisualDocsCmdSetString);
  };
}
