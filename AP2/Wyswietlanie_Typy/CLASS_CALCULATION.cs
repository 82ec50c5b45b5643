/*
 * Builds the calculations tab for an item. The constructor keeps the database and language helpers
 * and derives an object-data folder. CreateComponent hands the row table and id to a
 * WebBrowserObjectForScripting, which returns the filled page, and then gives that page its
 * localized caption.
 */
namespace Wyswietlanie_Typy
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using AP2;
    using FlatTabControl;
    using MidaNo;
    using Wyswietlanie;
    
    class CLASS_CALCULATION
    {
        #region ZMIENNE
        SQL sq;
        Multilangue tekstyopisow;
        Picture_Preview5 picPreview1;
        Preview preview;
        /// <summary>
        /// The constructor replaces this with the folder beside the database file, so this initial
        /// value only holds until then.
        /// </summary>
        string Path_BazaDanychOBJ = @"C:\devuser\Ikony\public\objdata\\";
        ImageList imageList1 = new ImageList();
        ImageList imageliste = new ImageList();
        #endregion

        #region KONSTRUKTOR
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sql">baza danych</param>
        /// <param name="tekstyopisow">klasa wielojęzyczności</param>
        public CLASS_CALCULATION(SQL sql, Multilangue TekstyOpisow, Picture_Preview5 PicPrev, Preview PreView)
        {
            sq = sql;
            tekstyopisow = TekstyOpisow;
            picPreview1 = PicPrev;
            preview = PreView;
            // ścieżka dla rysunków
            Path_BazaDanychOBJ = sq.Path_BazaDanych.Substring(0, sq.Path_BazaDanych.LastIndexOf('\\'));
            Path_BazaDanychOBJ += @"\objdata\";
            imageliste.ImageSize = new Size(100, 100);
        }


        #endregion

        #region CREATE COMPONENT
        public TabPage CreateComponent(DataTable dt, long act_id, bool robic_zakładki, string FullTreePath, bool EventMove, bool EventClick)
        {
            System.IO.Stream imagestream = null;
            Assembly _assembly = Assembly.GetExecutingAssembly();
            imagestream = _assembly.GetManifestResourceStream("AP2.Resources.bullet_triangle_blue.png");
            // The embedded bullet image is only opened and disposed here. If the resource name
            // stops matching, the stream is null and Image.FromStream throws, so the name must
            // stay valid.
            Image bitmap = Image.FromStream(imagestream);
            bitmap.Dispose();
            imagestream.Dispose();

            imageList1 = new ImageList();
            imageList1.ImageSize = new Size(16, 16);

            WebBrowserObjectForScripting wboj = new WebBrowserObjectForScripting();
            // The scripting object works against this instance's SQL connection, so this
            // assignment has to come before FillTab.
            wboj.sq = sq;

            TabPage dtsCtrl = wboj.FillTab(ref dt, ref act_id, robic_zakładki, FullTreePath);
            dtsCtrl.BackColor = Color.WhiteSmoke;
            dtsCtrl.Name = tekstyopisow.kalkulacje;
            dtsCtrl.Text = tekstyopisow.kalkulacje;
            dtsCtrl.ImageIndex = 0;

            return dtsCtrl;
        }


        #endregion

    }
}
