using System.Windows.Forms;

namespace Wyswietlanie
{
    /// <summary>
    /// A scrolling list of thumbnail buttons (ListViewButton) in a content tab.
    /// </summary>
    public class Picture_Lista : UserControl
    {
        public FlowLayoutPanel flowLayoutPanel1;

        public Picture_Lista()
        {
            flowLayoutPanel1 = new FlowLayoutPanel();
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.AutoScroll = true;
            Controls.Add(flowLayoutPanel1);
        }

        public void AddButtonItem(ListViewButton button)
        {
            flowLayoutPanel1.Controls.Add(button);
        }
    }
}
