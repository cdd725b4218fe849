using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualDocs.Configuration_UI
{ // begin class TabControlWithoutHeader

/// <summary>
/// The configuration dialog's page control: a TabControl whose pages fill the whole control, so
/// that no tab headers show; the dialog's tree selects the pages. TabPage places itself on its
/// parent's DisplayRectangle (both in .NET and in Mono), which is why overriding it is enough.
/// </summary>
public class TabControlWithoutHeader : TabControl
{
    public override Rectangle DisplayRectangle
    {
        get { return ClientRectangle; }
    } // DisplayRectangle

} // end class TabControlWithoutHeader

} // end namespace VisualDocs.Configuration_UI
