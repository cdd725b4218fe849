/*
 * Writes diagnostic text to its own Visual Studio Output window pane once enable has been called,
 * since output starts disabled. All state is static and shared by every caller: the on/off flag,
 * an indentation width changed in steps of three, and a flag that limits timestamps to the start
 * of a line.
 */
namespace VisualDocs.HelperClasses
{
  using System;

  using Microsoft.VisualStudio.Shell.Interop;
  using Microsoft.VisualStudio.Shell;

  public class DebugOutput
  {
    public static void write( String message, bool addNewLine = true, bool addStackTrace = false )
    {
      if ( !m_debugOutputEnabled )
      {
        return;
      }
      try
      {
        IVsOutputWindow outWindow = Package.GetGlobalService( typeof( SVsOutputWindow ) ) as IVsOutputWindow;

        Guid customGuid = new Guid( "19D54D90-9615-43A4-B051-EE91C1A84E67" );
        string customTitle = "Debug Output";

        // The pane is created on every call before GetPane fetches it, so write needs no setup
        // step; it is made visible and is not cleared with the solution.
        outWindow.CreatePane( ref customGuid, customTitle, 1, 0 );

        IVsOutputWindowPane customPane;

        outWindow.GetPane( ref customGuid, out customPane );

        if ( m_timeStampRequired )
        {
          customPane.OutputString( DateTime.Now.ToString( "HH:mm:ss.fff ", System.Globalization.DateTimeFormatInfo.InvariantInfo ) );
        }

        for ( int i = 0; i < m_debugOutputIndentation; ++i )
        {
          customPane.OutputString( " " );
        }

        customPane.OutputString( message );

        if ( addNewLine )
        {
          customPane.OutputString( System.Environment.NewLine );
        }
        // Example: write("a", false) then write("b") prints one timestamp and "a" then "b" on the
        // same line, though the indentation spaces are still written before "b".
        m_timeStampRequired = addNewLine;

        if ( addStackTrace )
        {
          System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
          customPane.OutputString( st.ToString() );
        }

        customPane.FlushToTaskList();


        customPane.Activate();
      }
      catch ( System.Exception )
      {
        // Any failure, such as a null output window service, is swallowed here so that logging
        // never throws to its caller.
        ;
      }
    }
    public static void incrementIndentation()
    {
      m_debugOutputIndentation += 3;
    }
    public static void decrementIndentation()
    {
      // This guard keeps the indentation from going below zero.
      if ( m_debugOutputIndentation >= 3 )
      {
        m_debugOutputIndentation -= 3;
      }
    }

    public static void enable()
    {
      m_debugOutputEnabled = true;
    }

    public static void disable()
    {
      m_debugOutputEnabled = false;
    }

    // members

    private static bool m_debugOutputEnabled = false;
    private static int m_debugOutputIndentation = 0;
    private static bool m_timeStampRequired = true;
  }
}
