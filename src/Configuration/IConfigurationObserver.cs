namespace VisualDocs.Configuration
{
  /// <summary>
  /// Implemented by views that react to settings changes and supply document ordering by activation
  /// or edit history.
  /// </summary>
  public interface IConfigurationObserver
  {
    void onConfigurationChanged();
    void onGroupingChanged();
    int getActivationHistoryIndex(string documentName);
    int getEditHistoryIndex(string documentName);
  }
}
