/*
 * Hosts one file preview control and hands itself to C_Functions when created and again when
 * closing.
 */
using System.Windows.Forms;

namespace DiskSpaceFinder
{
    public partial class FormPreview : Form
    {
        public FormPreview()
        {
            InitializeComponent();
            // Called after InitializeComponent, so the designer's resource values cannot overwrite
            // what it sets.
            C_Functions.LoadControlPosition(this);
        }
        //
        // metoda: FormPreview_FormClosing
        private void FormPreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            C_Functions.SaveControlPosition(this);
        }
    }
}
