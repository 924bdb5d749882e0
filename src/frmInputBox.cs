using System.Windows.Forms;

namespace RemoteDataLog
{
    /// <summary>
    /// Asks for one name: the caller sets lbMsg and reads txtName after OK.
    /// </summary>
    public partial class frmInputBox : Form
    {
        public frmInputBox()
        {
            InitializeComponent();
        }
    }
}
