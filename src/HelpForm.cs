using System.Windows.Forms;

namespace RemoteDataLog
{
    /// <summary>
    /// Tells how to use the Remote Data Log editor.
    /// </summary>
    public partial class HelpForm : Form
    {
        public HelpForm()
        {
            InitializeComponent();
        }
    }
}
