// Stand-in for SunnyUI (Sunny.UI), which no registry here serves: UIEditForm is a plain Form.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : Form
    {
    }
}
