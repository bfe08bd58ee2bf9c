using System.Windows.Forms;

namespace Quanorel.Hitbase.Miscellaneous
{
    /// <summary>
    /// The animated wait window shown during long archive transfers.
    /// </summary>
    public class FormWaitAnimated : Form
    {
    }
}
