/*
 * Groups public SQL, PanelExplorer and Multilangue references; the empty constructor leaves
 * callers to assign them.
 */
using System.Data.SQLite;
using System.Windows.Forms;
using Eksplorer;
using System.Xml.Serialization;

namespace MidaNo
{
    public class MidaNo
    {
        public SQL sq;
        public PanelExplorer paA_PanelExplorer1;
        public Multilangue tekstyopisow;

        public MidaNo()
        {

        }


    }
}
