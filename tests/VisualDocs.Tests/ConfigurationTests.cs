/*
 * Tests GroupingEngine's split of a file name into a tab (group) label and a document label, and
 * RuleCondition.meetCondition on documents opened in a TestHost. It also tests how style rules
 * combine into a document's and a tab's colours, and saving and reloading the configuration file.
 * The helper group returns both labels of a name. The helper meets builds a single condition and
 * evaluates it on the UI thread. Documents are found through the tab that holds them, so the state
 * tests depend on the order in which they were opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using EnvDTE;
using VisualDocs.Configuration;
using VisualDocs.Solution;
using Xunit;

namespace VisualDocs.Tests
{
  /// <summary>Grouping by names, style rules, and the configuration file.</summary>
  public class ConfigurationTests
  {
    /// <summary>
    /// The engine's out parameters come group label first, so the array is {group label, document
    /// label}.
    /// </summary>
    private static string[] group(GroupingEngine engine, string name)
    {
      string groupLabel, docLabel;
      engine.getDocLabelAndDocGroupLabel(name, out groupLabel, out docLabel);
      return new[] { groupLabel, docLabel };
    }

    [Fact]
    public void groupingStripsPrefixesSubstringsSuffixesAndExtensions()
    {
      GroupingEngine engine = new GroupingEngine();
      engine.loadDefaults();
      // With the defaults, "Footest.cs" loses its suffix "test", and the suffix stays in the
      // document label with the extension: {"Foo", "test.cs"}.
      Assert.Equal(new[] { "Foo", "test.cs" }, group(engine, "Footest.cs"));
      // The prefix "abstract" is cut from the group and moved to the document label, which is
      // "abstract cs" with a space before the extension.
      Assert.Equal(new[] { "Shape", "abstract cs" }, group(engine, "abstractShape.cs"));
      Assert.Equal(new[] { "Form1", "designer.cs" }, group(engine, "Form1.designer.cs"));
      engine.m_substrings.Add("_v2");
      // A removed substring in the middle leaves an asterisk in the group label:
      // "Parser_v2Lexer.cs" gives {"Parser*Lexer", "_v2 cs"}.
      Assert.Equal(new[] { "Parser*Lexer", "_v2 cs" }, group(engine, "Parser_v2Lexer.cs"));
    }

    [Fact]
    public void groupingFollowsCaseAndTheChosenExtensions()
    {
      GroupingEngine engine = new GroupingEngine();
      engine.loadDefaults();
      // By default the match follows case, so the suffix "test" is not found in "FooTEST".
      Assert.Equal("FooTEST", group(engine, "FooTEST.cs")[0]);
      engine.m_caseSensitive = false;
      Assert.Equal("Foo", group(engine, "FooTEST.cs")[0]);
      // Now only listed extensions are stripped: "a.CS" matches "cs" because case is ignored,
      // while "a.txt" keeps its extension in the group label.
      engine.m_allExtensions = false;
      engine.m_extensions = new List<string> { "cs" };
      Assert.Equal("a", group(engine, "a.CS")[0]);
      Assert.Equal("a.txt", group(engine, "a.txt")[0]);
    }

    private static bool meets(RuleConditionSubject subject, RuleConditionOperator op, OpenDocument doc, string text = "", int history = 1, long size = 0, DateTime date = default(DateTime))
    {
      // Operands the test does not pass take neutral values: an empty string, a history of 1, a
      // size of 0 and the default date.
      RuleCondition condition = new RuleCondition { m_subject = subject, m_operator = op, m_operandString = text, m_operandHistorySize = history, m_operandFileSize = size, m_operandDate = date };
      return Ui.run(() => condition.meetCondition(doc));
    }

    private static OpenDocument doc(TestHost t, string label)
    {
      // First throws when no tab has this label.
      return t.tab(label).getDocumentList().Cast<OpenDocument>().First();
    }

    [Fact]
    public void stateConditionsFollowTheDocuments()
    {
      using (TestHost t = new TestHost())
      {
        t.open("a.cs");
        t.open("b.cs", readOnly: true);
        Document c = t.open("c.cs");
        // c was opened last and is then typed into, so it is the active, modified and last-edited
        // document, and the activation order from newest is c, b, a.
        Ui.run(() => t.Host.Dte.type(c, "x"));
        OpenDocument a = doc(t, "a"), b = doc(t, "b"), cd = doc(t, "c");
        Assert.True(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_ACTIVE, cd));
        Assert.False(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_ACTIVE, a));
        Assert.True(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_MODIFIED, cd));
        Assert.True(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_READONLY, b));
        Assert.False(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_READONLY, a));
        // XTHLASTACTIVATED tests one position: a is third in c, b, a, so history 3 holds for a but
        // not for b.
        Assert.True(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_XTHLASTACTIVATED, a, history: 3));
        Assert.False(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_XTHLASTACTIVATED, b, history: 3));
        // LASTACTIVATED tests the newest N: with history 2 that covers c and b, so b passes and a
        // fails.
        Assert.True(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_LASTACTIVATED, b, history: 2));
        Assert.False(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_LASTACTIVATED, a, history: 2));
        Assert.True(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_LASTEDITED, cd));
        // Only c was edited, so a fails even with history 3.
        Assert.False(meets(RuleConditionSubject.s_STATE_DOCUMENTSTATE, RuleConditionOperator.s_STATE_LASTEDITED, a, history: 3));
      }
    }

    [Fact]
    public void stringSizeAndDateConditionsTestTheFile()
    {
      using (TestHost t = new TestHost())
      {
        // Parentheses and brackets in this name check that the wildcard test treats them as plain
        // characters: "form(2)[*].cs" matches, while the unbalanced "form[2*.cs" simply fails.
        t.open(Path.Combine("Core", "Form(2)[new].cs"));
        // The content "12345" gives a 5-byte file, so the size is equal to 5, larger than 4, and
        // not smaller than 5.
        t.open(Path.Combine("Core", "Form1.designer.cs"), "12345");
        OpenDocument d = doc(t, "Form1");
        // The extension of "Form1.designer.cs" is the whole "designer.cs", as in grouping.
        Assert.True(meets(RuleConditionSubject.s_STRING_EXTENSION, RuleConditionOperator.s_STRING_LITERALMATCH, d, "designer.cs"));
        // Wildcards ignore case here ("form?.*.CS" matches "Form1.designer.cs"); a file name
        // without its extension does not match "*.cs".
        Assert.True(meets(RuleConditionSubject.s_STRING_FILENAMEANDEXTENSION, RuleConditionOperator.s_STRING_MATCHESWILDCARD, d, "form?.*.CS"));
        Assert.False(meets(RuleConditionSubject.s_STRING_FILENAME, RuleConditionOperator.s_STRING_MATCHESWILDCARD, d, "*.cs"));
        OpenDocument copy = doc(t, "Form(2)[new]");
        Assert.True(meets(RuleConditionSubject.s_STRING_FILENAMEANDEXTENSION, RuleConditionOperator.s_STRING_MATCHESWILDCARD, copy, "form(2)[*].cs"));
        Assert.False(meets(RuleConditionSubject.s_STRING_FILENAMEANDEXTENSION, RuleConditionOperator.s_STRING_MATCHESWILDCARD, copy, "form[2*.cs"));
        // The character class accepts either path separator, and "core" matching the folder "Core"
        // shows that the regex ignores case.
        Assert.True(meets(RuleConditionSubject.s_STRING_PATH, RuleConditionOperator.s_STRING_MATCHESREGEX, d, @"core[/\\]form"));
        Assert.True(meets(RuleConditionSubject.s_STRING_PROJECT, RuleConditionOperator.s_STRING_LITERALMATCH, d, "Core"));
        Assert.True(meets(RuleConditionSubject.s_STRING_SOLUTION, RuleConditionOperator.s_STRING_ENDSWITH, d, "Test.sln"));
        Assert.True(meets(RuleConditionSubject.s_STRING_LANGUAGE, RuleConditionOperator.s_STRING_STARTSWITH, d, "CSharp"));
        Assert.False(meets(RuleConditionSubject.s_STRING_DOCUMENTGROUPLABEL, RuleConditionOperator.s_STRING_CONTAINSSUBSTRING, d, "form"));
        Assert.True(meets(RuleConditionSubject.s_SIZE_FILESIZE, RuleConditionOperator.s_SIZE_EQUALS, d, size: 5));
        Assert.True(meets(RuleConditionSubject.s_SIZE_FILESIZE, RuleConditionOperator.s_SIZE_LARGERTHAN, d, size: 4));
        Assert.False(meets(RuleConditionSubject.s_SIZE_FILESIZE, RuleConditionOperator.s_SIZE_SMALLERTHAN, d, size: 5));
        // The file was written during the test, so its modified date equals today, and its
        // creation date is later than yesterday but not earlier than today.
        Assert.True(meets(RuleConditionSubject.s_DATE_LASTMODIFIED, RuleConditionOperator.s_DATE_EQUALS, d, date: DateTime.Today));
        Assert.True(meets(RuleConditionSubject.s_DATE_CREATED, RuleConditionOperator.s_DATE_LATERTHAN, d, date: DateTime.Today.AddDays(-1)));
        Assert.False(meets(RuleConditionSubject.s_DATE_CREATED, RuleConditionOperator.s_DATE_EARLIERTHAN, d, date: DateTime.Today));
      }
    }

    [Fact]
    public void theFirstRuleIsAppliedLastAndATabTakesARuleOfAnyOfItsDocuments()
    {
      using (TestHost t = new TestHost())
      {
        t.open("a.cs");
        t.open("atest.cs");
        Configuration.Configuration config = t.Solution.getConfiguration();
        // Both rules match only atest.cs; Red is added first and Blue second.
        config.m_styleRules.Clear();
        foreach (Color color in new[] { Color.Red, Color.Blue })
        {
          StyleRule rule = new StyleRule();
          rule.m_condition.m_subject = RuleConditionSubject.s_STRING_FILENAMEANDEXTENSION;
          rule.m_condition.m_operator = RuleConditionOperator.s_STRING_LITERALMATCH;
          rule.m_condition.m_operandString = "atest.cs";
          rule.m_rulePropertySet.m_documentBackgroundColorUsed = true;
          rule.m_rulePropertySet.m_documentBackgroundColor = color;
          rule.m_rulePropertySet.m_documentGroupBackgroundColorUsed = true;
          rule.m_rulePropertySet.m_documentGroupBackgroundColor = color;
          config.m_styleRules.Add(rule);
        }
        OpenDocument[] docs = t.tab("a").getDocumentList().Cast<OpenDocument>().ToArray();
        // docs[1] is atest.cs; Red wins over Blue, so the first rule in the list is the last one
        // applied.
        Assert.Equal(Color.Red.ToArgb(), Ui.run(() => config.getVisualizationForDocument(docs[1])).m_backgroundColor.ToArgb());
        Assert.NotEqual(Color.Red.ToArgb(), Ui.run(() => config.getVisualizationForDocument(docs[0])).m_backgroundColor.ToArgb());
        // Tab "a" takes Red although only one of its two documents matches a rule.
        Assert.Equal(Color.Red.ToArgb(), Ui.run(() => config.getVisualizationForDocumentGroup(t.tab("a"))).m_backgroundColor.ToArgb());
      }
    }

    [Fact]
    public void configurationIsSavedAndLoadedFromTheApplicationDataFolder()
    {
      // A fresh folder per run; with XDG_DATA_HOME pointing there, the file is expected at
      // folder/VisualDocs/configuration.xml.
      string folder = Path.Combine(Path.GetTempPath(), "visualdocs-" + Guid.NewGuid().ToString("N"));
      Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
      try
      {
        Configuration.Configuration saved = new Configuration.Configuration(null);
        saved.m_whenOpening = Configuration.Configuration.WhenOpening.INSERTATLEFT;
        saved.m_wallPaper.m_solidColor = Color.FromArgb(1, 2, 3);
        saved.m_groupingEngine.m_prefixes = new List<string> { "my" };
        // Removing a rule makes the saved list differ from the defaults, so the ID comparison
        // below shows that the rules were read from the file.
        saved.m_styleRules.RemoveAt(0);
        saved.saveToFile();
        Assert.True(File.Exists(Path.Combine(folder, "VisualDocs", "configuration.xml")));

        Configuration.Configuration loaded = new Configuration.Configuration(null);
        loaded.loadFromFile();
        Assert.Equal(Configuration.Configuration.WhenOpening.INSERTATLEFT, loaded.m_whenOpening);
        Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), loaded.m_wallPaper.m_solidColor.ToArgb());
        Assert.Equal(new[] { "my" }, loaded.m_groupingEngine.m_prefixes);
        Assert.Equal(saved.m_styleRules.Select(r => r.ID), loaded.m_styleRules.Select(r => r.ID));
      }
      finally
      {
        // Cleared and deleted even when an assertion fails, so later tests do not read this file.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
      }
    }
  }
}
