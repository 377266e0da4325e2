/*
 * Empty form with only its designer-set size and title.
 */
using System.Windows.Forms;

namespace DiskSpaceFinder
{
    public partial class FormTemporary : Form
    {
        public FormTemporary()
        {
            InitializeComponent();
        }
    }
}
