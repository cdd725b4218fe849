/*
 * Drives documents through the test host's DTE and checks how the document bar's solution groups
 * them into labelled tabs, orders new tabs, tracks activation and edit history, moves tabs between
 * the pinned and floating lists, and saves pinned labels as XML. Each test builds its own
 * TestHost, so it starts from an empty solution in a fresh folder. Calls that touch the package go
 * through Ui.run, so they execute on the shared UI thread.
 */
using System.Collections;
using System.Linq;
using EnvDTE;
using VisualDocs.Solution;
using Xunit;

namespace VisualDocs.Tests
{
  /// <summary>Documents driven through the host's DTE land in the document bar's solution.</summary>
  public class DocumentsSolutionTests
  {
    /// <summary>
    /// Labels of one tab's documents in list order. As the first test expects, a label is the part
    /// of the file name beyond the tab's label: Footest.cs in tab Foo gives test.cs.
    /// </summary>
    private static string[] labels(DocumentGroup group)
    {
      return group.getDocumentList().Cast<OpenDocument>().Select(d => d.getLabel()).ToArray();
    }

    [Fact]
    public void documentsAreGroupedIntoLabelledTabsAndLeaveThemWhenClosed()
    {
      using (TestHost t = new TestHost())
      {
        t.open("Foo.cs");
        t.open("Footest.cs");
        Document bar = t.open("Bar.h");
        // Foo.cs and Footest.cs share the tab Foo, so three documents give two tabs, in opening
        // order.
        Assert.Equal(new[] { "Foo", "Bar" }, t.tabs(false));
        Assert.Equal(new[] { "cs", "test.cs" }, labels(t.tab("Foo")));
        // Closing Bar.h through the DTE empties its tab, and the emptied tab leaves the list.
        Ui.run(() => bar.Close());
        Assert.Equal(new[] { "Foo" }, t.tabs(false));
        // Closing a tab also closes its documents in the host, as the DTE document count of zero
        // confirms.
        Ui.run(() => t.tab("Foo").close());
        Assert.Empty(t.tabs(false));
        Assert.Equal(0, t.Host.Dte.Documents.Count);
      }
    }

    [Fact]
    public void newTabsGoLeftWhenConfigured()
    {
      using (TestHost t = new TestHost())
      {
        // With INSERTATLEFT each new tab goes before the existing ones, so b ends up left of a.
        t.Solution.getConfiguration().m_whenOpening = Configuration.Configuration.WhenOpening.INSERTATLEFT;
        t.open("a.cs");
        t.open("b.cs");
        Assert.Equal(new[] { "b", "a" }, t.tabs(false));
      }
    }

    [Fact]
    public void activationAndEditsAreTrackedAndSavingClearsTheModifiedMark()
    {
      using (TestHost t = new TestHost())
      {
        Document a = t.open("a.cs");
        Document a2 = t.open("atest.cs");
        t.open("b.cs");
        OpenDocument first = t.tab("a").getDocumentList().Cast<OpenDocument>().First();
        Ui.run(() => first.activate());
        // Activating it puts a.cs at activation index 0 and moves b.cs, opened last, to index 1.
        Assert.Equal(0, t.Solution.getActivationHistoryIndex("a.cs"));
        Assert.Equal(1, t.Solution.getActivationHistoryIndex("b.cs"));
        Assert.True(first.isLastActivatedOrFirstWithinGroup());
        Assert.True(first.isActive());

        // Typing into a.cs marks it unsaved and puts it first in the edit history. b.cs was never
        // edited, so its index is -1.
        Ui.run(() => t.Host.Dte.type(a, "more"));
        Assert.False(first.isSaved());
        Assert.Equal(0, t.Solution.getEditHistoryIndex("a.cs"));
        Assert.Equal(-1, t.Solution.getEditHistoryIndex("b.cs"));
        Ui.run(() => t.Host.Dte.save(a));
        Assert.True(first.isSaved());

        // Activating atest.cs, which sits in the same tab, takes the last-activated mark away from
        // first.
        Ui.run(() => a2.Activate());
        Assert.False(first.isLastActivatedOrFirstWithinGroup());
      }
    }

    [Fact]
    public void pinningAndDroppingMoveTabsBetweenBoardAndBar()
    {
      using (TestHost t = new TestHost())
      {
        foreach (string name in new[] { "a.cs", "b.cs", "c.cs", "d.cs" }) t.open(name);
        // Pinning moves c from the floating list to the pinned list.
        Ui.run(() => t.tab("c").pin());
        Assert.Equal(new[] { "c" }, t.tabs(true));
        // With true, a is dropped after c in the pinned list. With false, d goes after b among the
        // floating tabs.
        Ui.run(() => t.tab("a").dropAfter(t.tab("c"), true));
        Assert.Equal(new[] { "c", "a" }, t.tabs(true));
        Ui.run(() => t.tab("d").dropAfter(t.tab("b"), false));
        Assert.Equal(new[] { "b", "d" }, t.tabs(false));
        // Pinning an already pinned tab unpins it, and it goes to the end of the floating list.
        Ui.run(() => t.tab("c").pin());
        Assert.Equal(new[] { "a" }, t.tabs(true));
        Assert.Equal(new[] { "b", "d", "c" }, t.tabs(false));
      }
    }

    [Fact]
    public void pinnedLabelsRoundTripThroughXml()
    {
      using (TestHost t = new TestHost())
      {
        t.open("a.cs");
        t.open("b.cs");
        Ui.run(() => t.tab("b").pin());
        string xml = t.Solution.saveToXmlString();
        // The saved XML is a single line.
        Assert.DoesNotContain("\n", xml);
        t.Solution.m_persistedPinnedDocumentGroupLabels.Clear();
        // Malformed XML throws nothing out of the call, and the cleared list stays empty.
        t.Solution.loadFromXmlString("<not xml");
        Assert.Empty(t.Solution.m_persistedPinnedDocumentGroupLabels);
        t.Solution.loadFromXmlString(xml);
        Assert.Equal(new[] { "b" }, t.Solution.m_persistedPinnedDocumentGroupLabels);
      }
    }
  }
}
