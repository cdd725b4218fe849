/*
 * Tracks a daily two-hour usage budget, charged only while consuming, between
 * checkUsageAndStartConsumingUsage and stopConsumingUsage, and refilled on the first update of a
 * later day. A Windows Forms timer set to the remaining time calls OnTimerElapsed, which re-arms
 * for what is left or, once the budget is spent, hides the tool window, shows a message and opens
 * the configuration dialog. Only the remaining time, as an XML duration, and the previous
 * session's day are serialized.
 */
namespace VisualDocs.Info
{
  using System;
  using System.Web;
  using System.Xml;
  using System.Xml.Serialization;

  using Microsoft.VisualStudio.Shell;
  using Microsoft.VisualStudio.Shell.Interop;

  using VisualDocs.Configuration_UI;
  using VisualDocs.Solution;
  using VisualDocs.ToolWindow;

  // the timer resets itself every days and can be serialized for the current session

  public class UsageLimitTimer
  {
    public UsageLimitTimer()
    {
      m_solution = null;
      m_timerDuringUsage = null;
      m_momentLastUpdateRemainingUsage = DateTime.Now;
      m_consuming = false;
      m_dayOfPreviousSession = DateTime.Today;
      m_remainingUsageString = string.Empty;
      // Assigned last so that the two-hour budget replaces the zero that the empty string above
      // sets through the property.
      m_remainingUsage = new TimeSpan(2, 0, 0);
    }

    public bool checkUsageAndStartConsumingUsage( DocumentsSolution solution )
    {
      // If already consuming, it returns true without rechecking or creating a second timer.
      if ( !m_consuming )
      {
        m_solution = solution;

        // This runs while not consuming, so it only applies the day reset and restarts the charge
        // clock at now.
        updateRemainingUsage();

        if ( m_remainingUsage <= TimeSpan.Zero )
        {
          return false;
        }

        m_consuming = true;
        m_timerDuringUsage = new System.Windows.Forms.Timer();
        // The cast binds before the multiplication, so the interval is whole seconds in
        // milliseconds: two hours gives 7200 * 1000 = 7,200,000.
        m_timerDuringUsage.Interval = (int)m_remainingUsage.TotalSeconds * 1000;
        m_timerDuringUsage.Tick += new EventHandler( OnTimerElapsed );
        m_timerDuringUsage.Enabled = true;
      }
      return true;
    }

    public void stopConsumingUsage()
    {
      if ( m_timerDuringUsage != null )
      {
        m_timerDuringUsage.Enabled = false;
        m_timerDuringUsage.Dispose();
        m_timerDuringUsage = null;
      }
      // Time is charged before the flag is cleared, because updateRemainingUsage subtracts only
      // while consuming.
      if ( m_consuming )
      {
        updateRemainingUsage();
        m_consuming = false;
      }
    }
    public TimeSpan updateRemainingUsage()
    {
      if ( DateTime.Today > m_dayOfPreviousSession )
      {
        m_dayOfPreviousSession = DateTime.Today;
        m_remainingUsage = new TimeSpan( 2, 0, 0 );  // at a new day
        // Charging from midnight bills a session that spans midnight only for today's part: an
        // update at 00:30 leaves 2:00 - 0:30 = 1:30.
        m_momentLastUpdateRemainingUsage = DateTime.Today;
      }

      if ( m_consuming )
      {
        TimeSpan timeConsumedSinceLastUpdate = DateTime.Now - m_momentLastUpdateRemainingUsage;

        if ( m_remainingUsage > timeConsumedSinceLastUpdate )
        {
          m_remainingUsage = m_remainingUsage.Subtract( timeConsumedSinceLastUpdate );
        }
        else
        {
          m_remainingUsage = TimeSpan.Zero; // no more usage
        }
      }
      m_momentLastUpdateRemainingUsage = DateTime.Now;
      return m_remainingUsage;
    }

    private void OnTimerElapsed( System.Object sender, EventArgs e )
    {
      if ( m_timerDuringUsage != null )
      {
        m_timerDuringUsage.Enabled = false;
        m_timerDuringUsage.Dispose();
        m_timerDuringUsage = null;
      }
      updateRemainingUsage();

      // Less than one minute left counts as used up, so the timer is not re-armed for a tiny
      // remainder.
      if ( m_remainingUsage < new TimeSpan( 0, 1, 0 ) )
      {
        m_remainingUsage = TimeSpan.Zero;
      }

      if ( m_remainingUsage == TimeSpan.Zero )
      {
        try
        {
          IVsUIShell baseShell = (IVsUIShell)Package.GetGlobalService( typeof( SVsUIShell ) );
          Guid guidForDockableWindow = typeof( ToolWindow.MyToolWindow ).GUID;
          IVsWindowFrame windowFrame;
          if ( baseShell.FindToolWindow( (uint)__VSFINDTOOLWIN.FTW_fForceCreate, ref guidForDockableWindow, out windowFrame ) == Microsoft.VisualStudio.VSConstants.S_OK )
          {
            // The user is notified only when the tool window is visible; FTW_fForceCreate makes
            // the lookup create the frame if needed.
            if ( windowFrame != null && windowFrame.IsVisible() == Microsoft.VisualStudio.VSConstants.S_OK )
            {
              windowFrame.Hide();

              System.Windows.Forms.MessageBox.Show(
"With a Free license, Visual Docs is fully functional for two hours per day. This time has run out for now. Visual Docs has temporarily disabled itself for the rest of the day. You can continue to work in Visual Studio, with the built-in tabs.",
"Visual Docs",
System.Windows.Forms.MessageBoxButtons.OK,
System.Windows.Forms.MessageBoxIcon.Asterisk
  );
              if ( m_solution != null )
              {
                m_solution.showConfigurationDialog( ConfigurationDialog.s_nodeName_registration );
              }

            }
          }
        }
        catch ( Exception )
        {
        }
      }
      else
      {
        // Re-arms for the remainder, again truncated to whole seconds.
        m_timerDuringUsage = new System.Windows.Forms.Timer();
        m_timerDuringUsage.Interval = (int)m_remainingUsage.TotalSeconds * 1000;
        m_timerDuringUsage.Tick += new EventHandler( OnTimerElapsed );
        m_timerDuringUsage.Enabled = true;
      }
    }

    // Remaining usage: 

    [XmlElement( DataType = "duration", ElementName = "RemainingUsage" )]
    public string m_remainingUsageString
    {
      get
      {
        return XmlConvert.ToString( m_remainingUsage );
      }
      set
      {
        // Null or empty input yields a zero budget; otherwise the text is parsed as an XML
        // duration, for example PT1H30M for 1:30.
        m_remainingUsage = string.IsNullOrEmpty( value ) ? new TimeSpan() : XmlConvert.ToTimeSpan( value );
      }
    }


    // members


    [XmlIgnore]
    private DocumentsSolution m_solution;   // not serialized


    [XmlIgnore]
    private System.Windows.Forms.Timer m_timerDuringUsage;
    [XmlIgnore]
    private DateTime m_momentLastUpdateRemainingUsage;
    [XmlIgnore]
    private bool m_consuming;

    [XmlElement( "DayOfPreviousSession" )]
    public DateTime m_dayOfPreviousSession;

    [XmlIgnore]
    public TimeSpan m_remainingUsage;
  }
}
