using System.ComponentModel;
using System.Windows.Forms;

namespace EasyEmailClient
{
  public partial class C_TabControl
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }

    #endregion
  }

  /// <summary>
  /// Simple tab page class to change order of the tab pages
  /// </summary>
  public class C_TabPage
  {
    private int _orderIndex = 0;
    private TabPage _tabPage = null;
    private bool _visible = true;


    /// <summary>
    /// Initializes a new instance of tab page
    /// </summary>
    /// <param name="orderIndex">Insert index</param>
    /// <param name="tabPage">Tabpage</param>
    public C_TabPage(int orderIndex, TabPage tabPage)
    {
      _orderIndex = orderIndex;
      _tabPage = tabPage;
    }

    /// <summary>
    /// Gets or sets a value indicating whether to display the tab page
    /// </summary>
    public bool Visible
    {
      get { return _visible; }
      set { _visible = value; }
    }

    /// <summary>
    /// Gets or sets the insert index of the tab page
    /// </summary>
    public int OrderIndex
    {
      get { return _orderIndex; }
      set { _orderIndex = value; }
    }

    /// <summary>
    /// Gets or sets the tab page
    /// </summary>
    public TabPage TabPage
    {
      get { return _tabPage; }
      set { _tabPage = value; }
    }
   }
}
