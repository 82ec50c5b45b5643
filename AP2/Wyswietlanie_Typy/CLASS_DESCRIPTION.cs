/*
 * Shows an item's description as read-only text in a tab page. CreateComponent takes the link id
 * from the first row of the given table. FillTab asks SQL.GetDescriptionHTML for the text and
 * places it in a docked SYMEZA_RichTextBox, and CreateComponent then sets the localized caption.
 * Only the first row is used, so an empty table throws when row zero is indexed.
 */
namespace Wyswietlanie_Typy
{
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using AP2;
    using FlatTabControl;
    using MidaNo;
    using Wyswietlanie;
    using System.IO;
    class CLASS_DESCRIPTION
    {
        #region ZMIENNE
        SQL sq;
        Multilangue tekstyopisow;
        ImageList imageList1 = new ImageList();
        #endregion

        #region KONSTRUKTOR
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sql">baza danych</param>
        /// <param name="tekstyopisow">klasa wielojęzyczności</param>
        /// <param name="PicPrev">klasa szybkiego podglądu grafik</param>
        public CLASS_DESCRIPTION(SQL sql, Multilangue TekstyOpisow, Picture_Preview5 PicPrev, Preview PreView)
        {
            sq = sql;
            tekstyopisow = TekstyOpisow;
        }

        #endregion

        #region CREATE COMPONENT
        public TabPage CreateComponent(DataTable dt, long act_id, bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick)
        {
            System.IO.Stream imagestream = null;
            Assembly _assembly = Assembly.GetExecutingAssembly();
            imagestream = _assembly.GetManifestResourceStream("AP2.Resources.bullet_triangle_blue.png");
            // This only checks that the embedded bullet image can be loaded. A missing resource
            // leaves the stream null, and Image.FromStream then throws.
            Image bitmap = Image.FromStream(imagestream);
            bitmap.Dispose();
            imagestream.Dispose();

            imageList1 = new ImageList();
            imageList1.ImageSize = new Size(16, 16);


            // The "linkid" column must hold a boxed long. An int or DBNull value makes this
            // unboxing cast throw InvalidCastException.
            long id = (long)dt.Rows[0]["linkid"];
            TabPage dtsCtrl = FillTab(ref id);

            dtsCtrl.BackColor = Color.WhiteSmoke;
            dtsCtrl.Name = tekstyopisow.opisy;
            dtsCtrl.Text = tekstyopisow.opisy;
            dtsCtrl.ImageIndex = 0;


            return dtsCtrl;
        }


        // wypełnia kartę Description
        public TabPage FillTab(ref long act_id)
        {
            DataTable dt = new DataTable();

            sq.GetDescriptionHTML(ref act_id, ref dt);
            // The first column of the first returned row is taken as the text. A DBNull there
            // makes the string cast throw, and AppendText adds the text as plain characters, so
            // any tags it holds show literally.
            string s = (string)dt.Rows[0][0];
            SYMEZA_RichTextBox rtb = new SYMEZA_RichTextBox();

            rtb.AppendText(s);
            TabPage tp = new TabPage();
            tp.ImageIndex = 0;
            tp.BackColor = Color.WhiteSmoke;
            tp.Controls.Add(rtb);
            rtb.Dock = DockStyle.Fill;
            rtb.BackColor = Color.WhiteSmoke;
            // ReadOnly, no border and the WhiteSmoke colour make the box blend into the page
            // instead of looking like an editor.
            rtb.ReadOnly = true;
            rtb.BorderStyle = BorderStyle.None;

            return tp;
        }
        #endregion
    }
}
