/*
 * A toolbar button that carries an extra array of strings, ArrText.
 */
using System.Windows.Forms;

namespace AP2
{
    public class ButtonText : ToolStripButton
    {
        public string[] ArrText;
    }
}
