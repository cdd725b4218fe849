/*
 * Tests the configuration dialog by working its private controls, read with field<T>, inside
 * Ui.run, and by pressing its buttons with PerformClick. A click that opens a modal form (Library,
 * ConditionEditor, or the dialog itself under ShowDialog) only returns once that form closes. So
 * whenOpen is armed before the click and does its work from inside the modal loop. Errors raised
 * in there go into a one-element array, which the test checks after the click returns. Each test
 * starts from a new Configuration(null) and checks what Apply, OK and Cancel write back into it
 * and how often the observer is told.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VisualDocs.Configuration;
using VisualDocs.Configuration_UI;
using VisualDocs.Info;
using Xunit;
using static VisualDocs.Tests.Private;

namespace VisualDocs.Tests
{
  /// <summary>
  /// The configuration dialog's work, driven through its own controls on the UI thread: adding a rule
  /// from the library, editing a condition, OK / Apply / Cancel.
  /// </summary>
  public class ConfigurationDialogTests
  {
    /// <summary>
    /// Counts only onConfigurationChanged calls, which is what the OK/Apply/Cancel test compares;
    /// both history lookups return -1 for every document.
    /// </summary>
    private class CountingObserver : IConfigurationObserver
    {
      public int m_changes;
      public void onConfigurationChanged() { m_changes++; }
      public void onGroupingChanged() { }
      public int getActivationHistoryIndex(string documentName) { return -1; }
      public int getEditHistoryIndex(string documentName) { return -1; }
    }

    /// <summary>
    /// Once a modal form of type T is open (opened by the next click), runs the action on it.
    /// Should the action throw or leave the form open, the form is closed so the modal loop ends, and
    /// the error is kept for the test to report.
    /// </summary>
    private static void whenOpen<T>(Action<T> action, Exception[] error) where T : Form
    {
      // A Windows Forms timer raises Tick on the UI thread, and a modal loop keeps pumping
      // messages, so this poll still runs while the click that opened the form has not yet
      // returned.
      Timer timer = new Timer { Interval = 50 };
      timer.Tick += (s, e) =>
      {
        // Requiring Modal skips forms shown with Show, such as the dialog the first two tests open
        // non-modally, so only the form opened by the next click is taken.
        T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
        if (form == null)
        {
          return;
        }
        // The timer is stopped before the action runs so the action runs once; a second Tick
        // during the action would run it again on the same form.
        timer.Stop();
        timer.Dispose();
        try { action(form); }
        catch (Exception exception) { error[0] = exception; form.Close(); }
        // The action ends with a closing click; a form still open later is closed here, so that
        // its modal loop cannot hang the test.
        Timer guard = new Timer { Interval = 3000 };
        guard.Tick += (s2, e2) =>
        {
          guard.Dispose();
          // A first error is kept and not replaced by the "stayed open" one, and closing the form
          // ends its modal loop so the waiting click can return.
          if (form.Visible) { error[0] = error[0] ?? new Exception(typeof(T).Name + " stayed open"); form.Close(); }
        };
        guard.Start();
      };
      timer.Start();
    }

    private static ConfigurationDialog newDialog(VisualDocs.Configuration.Configuration configuration)
    {
      // The observer is set before the dialog is built; the OK/Apply/Cancel test sets its own
      // observer after construction instead, and compares its count.
      configuration.setConfigurationObserver(new CountingObserver());
      return new ConfigurationDialog(configuration, new ActivationData());
    }

    [Fact]
    public void addFromLibraryPutsACloneOfTheRuleAtTheTopAndApplyKeepsIt()
    {
      Exception[] error = new Exception[1];
      Ui.run(() =>
      {
        VisualDocs.Configuration.Configuration configuration = new VisualDocs.Configuration.Configuration(null);
        StyleRule libraryRule = configuration.m_library.m_styleRules.Single(r => r.ID == "Mark modified documents");
        ConfigurationDialog dialog = newDialog(configuration);
        dialog.Show();
        try
        {
          BindingSource rules = field<BindingSource>(dialog, "m_styleRuleBindingSource");
          // Taken before the addition, so the asserts below can check that exactly one rule was
          // added.
          int count = rules.Count;

          whenOpen<Library>(library =>
          {
            TreeView tree = field<TreeView>(library, "m_libraryTreeView");
            // The rules are second-level nodes (children of the top nodes); Single throws if the
            // library rule is missing or appears twice.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())
                                    .Single(n => n.Tag == libraryRule);
            field<Button>(library, "m_addButton").PerformClick();
          }, error);
          // Opens the Library modally; the whenOpen action selects the rule and presses Add, which
          // closes it, and only then does this click return.
          field<ToolStripButton>(dialog, "conditionsBindingNavigatorAddFromLibraryItem").PerformClick();
          Assert.Null(error[0]);

          StyleRule added = (StyleRule)rules.Current;
          Assert.Equal(0, rules.Position);
          Assert.Equal(count + 1, rules.Count);
          Assert.Equal(libraryRule.ID, added.ID);
          // The added rule has the library rule's ID but is a different object with a different
          // condition, so later edits in the dialog cannot change the library.
          Assert.NotSame(libraryRule, added);
          Assert.NotSame(libraryRule.m_condition, added.m_condition);

          // Apply copies the dialog's rule list into the configuration, with the added rule first,
          // at index 0.
          field<Button>(dialog, "m_applyButton").PerformClick();
          Assert.Equal(count + 1, configuration.m_styleRules.Count);
          Assert.Equal(libraryRule.ID, configuration.m_styleRules[0].ID);
        }
        finally { dialog.Close(); }
      });
    }

    [Fact]
    public void editConditionWritesOnOkAndLeavesTheConditionOnCancel()
    {
      Exception[] error = new Exception[1];
      Ui.run(() =>
      {
        VisualDocs.Configuration.Configuration configuration = new VisualDocs.Configuration.Configuration(null);
        ConfigurationDialog dialog = newDialog(configuration);
        dialog.Show();
        try
        {
          // The button edits the current rule; the asserts read m_styleRules[0], so in a new
          // dialog that is the first rule.
          Button editCondition = field<Button>(dialog, "m_editConditionButton");

          whenOpen<ConditionEditor>(editor =>
          {
            field<ComboBox>(editor, "m_subjectComboBox").SelectedItem = RuleConditionSubject.s_STRING_EXTENSION;
            field<ComboBox>(editor, "m_operatorComboBox").SelectedItem = RuleConditionOperator.s_STRING_ENDSWITH;
            field<TextBox>(editor, "m_stringTextBox").Text = "cs";
            field<Button>(editor, "m_okButton").PerformClick();
          }, error);
          editCondition.PerformClick();
          Assert.Null(error[0]);

          // The second edit changes the subject and then cancels; the asserts below find the
          // values from the first edit, so Cancel leaves the condition as it was.
          whenOpen<ConditionEditor>(editor =>
          {
            field<ComboBox>(editor, "m_subjectComboBox").SelectedItem = RuleConditionSubject.s_SIZE_FILESIZE;
            field<Button>(editor, "m_cancelButton").PerformClick();
          }, error);
          editCondition.PerformClick();
          Assert.Null(error[0]);

          field<Button>(dialog, "m_applyButton").PerformClick();
          RuleCondition condition = configuration.m_styleRules[0].m_condition;
          Assert.Equal(RuleConditionSubject.s_STRING_EXTENSION, condition.m_subject);
          Assert.Equal(RuleConditionOperator.s_STRING_ENDSWITH, condition.m_operator);
          Assert.Equal("cs", condition.m_operandString);
        }
        finally { dialog.Close(); }
      });
    }

    [Fact]
    public void okWritesTheConfigurationAndCancelDropsTheEdits()
    {
      Exception[] error = new Exception[1];
      Ui.run(() =>
      {
        VisualDocs.Configuration.Configuration configuration = new VisualDocs.Configuration.Configuration(null);
        CountingObserver observer = new CountingObserver();
        int ruleCount = configuration.m_styleRules.Count;

        ConfigurationDialog dialog = new ConfigurationDialog(configuration, new ActivationData());
        // Attached after the constructor, so only changes made through the dialog's buttons are
        // counted.
        configuration.setConfigurationObserver(observer);
        // Apply is pressed first; the prefix edit and the rule deletion come after it, and Cancel
        // then drops only those later edits.
        whenOpen<ConfigurationDialog>(shown =>
        {
          field<Button>(shown, "m_applyButton").PerformClick();
          field<TextBox>(shown, "m_prefixesTextBox").Text = "abstract, base";
          field<ToolStripButton>(shown, "conditionsBindingNavigatorDeleteItem").PerformClick();
          field<Button>(shown, "m_cancelButton").PerformClick();
        }, error);
        Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
        Assert.Null(error[0]);
        // Only what Apply wrote survives: the prefixes stay ["abstract"], the rule count is
        // unchanged, and the one notification came from Apply.
        Assert.Equal(new[] { "abstract" }, configuration.m_groupingEngine.m_prefixes);
        Assert.Equal(ruleCount, configuration.m_styleRules.Count);
        Assert.Equal(1, observer.m_changes);

        dialog = new ConfigurationDialog(configuration, new ActivationData());
        whenOpen<ConfigurationDialog>(shown =>
        {
          // OK writes the comma-separated text as two prefixes, "abstract" and "base", and raises
          // a second notification, so the count reaches 2.
          field<TextBox>(shown, "m_prefixesTextBox").Text = "abstract, base";
          field<CheckBox>(shown, "m_checkForUpgradesCheckbox").Checked = false;
          field<Button>(shown, "m_okButton").PerformClick();
        }, error);
        Assert.Equal(DialogResult.OK, dialog.ShowDialog());
        Assert.Null(error[0]);
        Assert.Equal(new[] { "abstract", "base" }, configuration.m_groupingEngine.m_prefixes);
        Assert.False(configuration.m_isCheckForUpdatesAtStartup);
        Assert.Equal(2, observer.m_changes);
      });
    }

    [Fact]
    public void theRegistrationPageOfAFreeLicenceShowsTheRemarkBelowTheActivationText()
    {
      using (TestHost t = new TestHost())
      {
        // A Free licence is set before the host opens a document and runs the Register command;
        // OnModal receives the form that the command opens.
        t.license(ActivationData.LicenseType.Free);
        t.open("a.cs");
        int lastLineBottom = 0, remarkTop = 0;
        t.OnModal = form =>
        {
          TextBox text = field<TextBox>(form, "m_activationDataTextBox");
          // Bottom of the last text line: text box top, plus the Y of the last character inside
          // the box, plus one line height; with Top 40, Y 60 and a 15-pixel font this gives 115.
          lastLineBottom = text.Top + text.GetPositionFromCharIndex(text.TextLength - 1).Y + text.Font.Height;
          remarkTop = field<RichTextBox>(form, "m_activationDataRichTextBox").Top;
        };
        Ui.run(() => t.Host.runCommand("Register..."));
        // Passes when the last line's bottom is between 100 and the remark's top, so the remark
        // starts below the activation text.
        Assert.InRange(lastLineBottom, 100, remarkTop);
      }
    }

    [Fact]
    public void systemInfoShowsThisMachinesMemoryAndProcessors()
    {
      // Reads this Linux machine's MemTotal line from /proc/meminfo, which gives the size in kB.
      string memTotal = System.IO.File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
      // The first run of digits is the kB count, and times 1024 gives bytes; for example, 2048 kB
      // gives 2097152.
      ulong bytes = ulong.Parse(System.Text.RegularExpressions.Regex.Match(memTotal, @"\d+").Value) * 1024;
      string text = Ui.run(() =>
      {
        // The dialog is built but never shown; the system info text is read straight after
        // construction and the dialog is then disposed.
        using (ConfigurationDialog dialog = newDialog(new VisualDocs.Configuration.Configuration(null)))
        {
          return field<TextBox>(dialog, "m_systemInfoTextBox").Text;
        }
      });
      Assert.Contains("RAM installed: " + bytes, text);
      Assert.Contains(Environment.ProcessorCount + " processors", text);
    }
  }
}
