using System;
using System.Windows.Forms;

namespace AP2
{
    /// <summary>
    /// Keeps the favourites tree between runs.
    /// </summary>
    public class LoadClose
    {
        public void ZapisUlubionych(TreeView ulubione)
        {
            throw new NotImplementedException();
        }

        public TreeNode OdczytUlubionych()
        {
            throw new NotImplementedException();
        }
    }
}
