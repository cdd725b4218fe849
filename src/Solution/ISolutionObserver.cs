/*
 * Notified when the solution changes, optionally with a group to show.
 */
namespace VisualDocs.Solution
{
    public interface ISolutionObserver
    {
      void onSolutionChanged(DocumentGroup docGroupToPutInSight = null);
    }
}
