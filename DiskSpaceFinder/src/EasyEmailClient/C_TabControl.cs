/*
 * Extends the tab control so that pages can be hidden and later shown again in their first order,
 * and so that the tab strip and the page border can be hidden. Every page added is recorded with
 * an order index in _pageControls and stays recorded after removal; ShowTabPage uses that index to
 * put the page back. WndProc changes the display rectangle that the native control asks for.
 * OnSelecting blocks selection unless captions are enabled or Back or Next is stepping.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Specialized;

namespace EasyEmailClient
{
  /// <summary>
  /// TabControl which includes tabpage handling to show and hide tab pages
  /// </summary>
  public partial class C_TabControl : TabControl
  {
    /// <summary>
    /// Counts every control addition, including re-additions, and gives each new page its order
    /// index.
    /// </summary>
    private int orderIndex = 0;
    private const int TCM_FIRST = 0x1300; 
    /// <summary>
    /// Native tab control message for converting between the display area and the window area.
    /// </summary>
    private const int TCM_ADJUSTRECT = TCM_FIRST + 40; 

    private bool _showTabCaptions = false;
    private bool _enableTabCaptions = false;
    private bool _enableStep = false;

    private int _borderSize = 4;

    private bool _showBoder = true;

    /// <summary>
    /// Maps each page control to its C_TabPage. Entries are never removed, so hidden pages keep
    /// their order index.
    /// </summary>
    private OrderedDictionary _pageControls = new OrderedDictionary();

    /// <summary>
    /// Initializes a new instance of this class
    /// </summary>
    public C_TabControl() : base()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of this class
    /// </summary>
    public C_TabControl(System.ComponentModel.IContainer container) : base()
    {
        container.Add(this);
        InitializeComponent();
    }

    /// <summary>
    /// Laid out like the Win32 RECT, so it can be read from the message's lParam and written back
    /// to it.
    /// </summary>
    struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// Handles window messages, to fix resizing issues
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      try
      {
        if (!_showBoder)
        {
          try
          {
              if (m.Msg == TCM_ADJUSTRECT)
              {
                  // With the border hidden, the rectangle grows by _borderSize on every side. With
                  // the default of 4, a left edge of 10 becomes 6 and a right edge of 200 becomes
                  // 204.
                  RECT rc = (RECT)m.GetLParam(typeof(RECT));

                  //Left

                  rc.Left = rc.Left - _borderSize;

                  //Right
                  rc.Right = rc.Right + _borderSize;

                  //Top
                  rc.Top = rc.Top - _borderSize;

                  //Bottom
                  rc.Bottom = rc.Bottom + _borderSize;
                  Marshal.StructureToPtr(rc, m.LParam, true);
              }
          }
          catch
          { }
        }

        if (!_showTabCaptions)
        {
          // Answering the message without calling the base handler leaves no room for the tab
          // strip in the rectangle, so pages fill the control. Design mode still shows the
          // captions.
          if (m.Msg == TCM_ADJUSTRECT && !this.DesignMode) 
          {
              m.Result = (IntPtr)1;
            return;
          }
        }
        base.WndProc(ref m);
      }
      catch { }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to show boder of the tabpage
    /// </summary>
    [Browsable(true)]
    [DefaultValue(true)]
    public bool ShowBoder
    {
      get { return _showBoder; }
      set 
      {
        _showBoder = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to show tabpages of this user control
    /// </summary>
    [Browsable(true)]
    [DefaultValue(false)]
    public bool ShowTabCaptions
    {
      get { return _showTabCaptions; }
      set { _showTabCaptions = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to allow tab button clicks to show a tab page
    /// </summary>
    [DefaultValue(false)]
    [Browsable(true)]
    public bool EnableTabCaptions
    {
        get { return _enableTabCaptions; }
        set { _enableTabCaptions = value; }
    }

    /// <summary>
    /// Gets or sets order index of the current selected tab page
    /// </summary>
    [Browsable(true)]
    public int OrderIndexOfSelectedPage
    {
      // The selected page's own entry is read; with no page selected the getter gives -1 and the
      // setter does nothing.
      get { if (SelectedTab != null && _pageControls.Contains(SelectedTab)) return ((C_TabPage)_pageControls[SelectedTab]).OrderIndex; else return -1; }
      set { if (SelectedTab != null && _pageControls.Contains(SelectedTab)) { ((C_TabPage)_pageControls[SelectedTab]).OrderIndex = value; } }
    }

    /// <summary>
    /// Hides a tab page
    /// </summary>
    /// <param name="tabPage">Tab page to hide</param>
    public void HideTabPage(TabPage tabPage)
    {
      // Removing the page raises OnControlRemoved, which marks its entry hidden but keeps it.
      if ( TabPages.Contains(tabPage)) TabPages.Remove(tabPage);
    }

    /// <summary>
    /// Shows a tab page
    /// </summary>
    /// <param name="tabPage">Tab page to show</param>
    public void ShowTabPage(TabPage tabPage)
    {
      if (_pageControls.Contains(tabPage))
      {
        // Pages A, B and C added in that order get the indexes 0, 1 and 2; the page goes back
        // after the shown pages with a lower index, so hiding B and showing it again puts it back
        // at 1, and with A hidden too, at 0. Inserting raises OnControlAdded, which marks the page
        // visible again.
        int orderIndex = ((C_TabPage)_pageControls[tabPage]).OrderIndex;
        int index = 0;
        foreach (C_TabPage page in _pageControls.Values)
          if (page.Visible && page.OrderIndex < orderIndex) index++;
        TabPages.Insert(index, tabPage);
      }
    }

    /// <summary>
    /// Raises the ControlAdded-event
    /// </summary>
    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);
      if (!_pageControls.Contains(e.Control))
        _pageControls.Add(e.Control, new C_TabPage(orderIndex, e.Control as TabPage));
      else
        ((C_TabPage)_pageControls[e.Control]).Visible = true;
      orderIndex++;
    }

    /// <summary>
    /// Raises the ControlRemoved-event
    /// </summary>
    protected override void OnControlRemoved(ControlEventArgs e)
    {
      ((C_TabPage)_pageControls[e.Control]).Visible = false;
      base.OnControlRemoved(e);
    }

    protected override void OnTabIndexChanged(EventArgs e)
    {
      base.OnTabIndexChanged(e);
    }

    /// <summary>
    /// Raises the Selecting-event
    /// </summary>
    protected override void OnSelecting(TabControlCancelEventArgs e)
    {
      // A user click is cancelled unless EnableTabCaptions is set. A step from Back or Next passes
      // once, because the flag is cleared on every Selecting.
      if (!_enableStep && !_enableTabCaptions) e.Cancel = true;

      _enableStep = false;

      base.OnSelecting(e);
    }

    /// <summary>
    /// Method to show previous tabpage
    /// </summary>
    /// <returns></returns>
    public bool Back()
    {
      // Returns false on the first page without changing the selection.
      if (SelectedIndex > 0)
      {
        _enableStep = true;
        SelectedIndex = SelectedIndex - 1;
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Method to show next tabpage
    /// </summary>
    /// <returns></returns>
    public bool Next()
    {
      // Returns false on the last page; with three pages, Next works only from indexes 0 and 1.
      if (SelectedIndex < TabCount - 1)
      {
        _enableStep = true;
        SelectedIndex = SelectedIndex + 1;
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Gets or sets the size of boder in pixel
    /// </summary>
    [Browsable(true)]
    [DefaultValue(4)]
    public int BorderSize
    {
        get { return _borderSize; }
        set {
            // The size is used in WndProc only while ShowBoder is false.
            _borderSize = value;       
            this.Update();
        }
    }
  }
}
