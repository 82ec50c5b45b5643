using System;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Win32;

namespace Tests
{
    /// <summary>
    /// A small catalogue library built from the schema the program ships, encrypted and
    /// registered the way the program reads libraries.
    /// </summary>
    class Katalog
    {
        public const string Markery = "/usr/share/SYMEZA/Archispace Assistant/DataBase";
        public readonly string Folder;
        /// <summary>The library's path as the program keeps it: folder\file.</summary>
        public readonly string Sciezka;
        public readonly string Kod;
        public readonly string Nazwa;

        public Katalog(string kod, string nazwa, string jezyk)
        {
            Folder = Setup.NewFolder();
            Sciezka = Folder + "\\katalog.db";
            Kod = kod;
            Nazwa = nazwa;
            // REG\DataBase\<kod> and the marker file an installation writes beside it.
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Setup.UserKey + "\\DataBase\\" + kod))
            {
                k.SetValue("Path", Sciezka);
                k.SetValue("Name", nazwa);
                k.SetValue("Language", jezyk);
            }
            Directory.CreateDirectory(Markery);
            File.WriteAllText(Path.Combine(Markery, kod), Sciezka + ";;;" + nazwa);
            using (SQLiteConnection c = Polacz())
                Wykonaj(c, File.ReadAllText(Path.Combine(Setup.InstallFolder, "AppData", "schema.sql")));
        }

        /// <summary>Opens the file with the password the program derives for it.</summary>
        public SQLiteConnection Polacz()
        {
            SQLiteConnection c = new SQLiteConnection("Data Source=" + Sciezka + ";Version=3");
            c.SetPassword(new MidaNo.SQL().GetHaslo(Sciezka));
            c.Open();
            return c;
        }

        public static void Wykonaj(SQLiteConnection c, string sql, params object[] wartosci)
        {
            using (SQLiteCommand cmd = c.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < wartosci.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, wartosci[i]);
                cmd.ExecuteNonQuery();
            }
        }

        public void Sql(string sql, params object[] wartosci)
        {
            using (SQLiteConnection c = Polacz())
                Wykonaj(c, sql, wartosci);
        }

        /// <summary>An object of a type with its name in Polish and English.</summary>
        public void Obiekt(long objid, long typeid, string pl, string en)
        {
            Sql("INSERT INTO kkp_obj (objid, typeid, priority, producerid) VALUES (@p0, @p1, 0, 1000)", objid, typeid);
            if (pl != null)
                Sql("INSERT INTO kkp_string VALUES (1, @p0, 'name', @p1)", objid, pl);
            if (en != null)
                Sql("INSERT INTO kkp_string VALUES (2, @p0, 'name', @p1)", objid, en);
        }

        public void Wezel(long nodeid, long? parentid, long objid, int priority)
        {
            Sql("INSERT INTO kkp_tree VALUES (@p0, @p1, @p2, @p3)", nodeid, parentid, objid, priority);
        }

        /// <summary>A text of an object in Polish and English.</summary>
        public void Tekst(long objid, string field, string pl, string en)
        {
            Sql("INSERT INTO kkp_string VALUES (1, @p0, @p1, @p2), (2, @p0, @p1, @p3)", objid, field, pl, en);
        }

        public void Link(long objid, long linkid, int priority)
        {
            Sql("INSERT INTO obj_obj_link VALUES (@p0, @p1, @p2)", objid, linkid, priority);
        }

        /// <summary>The folder of an object's files: objdata\<objid>\.</summary>
        public string Objdata(long objid)
        {
            string d = Path.Combine(Folder, "objdata", objid.ToString());
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>A plain picture file (jpg) of the given size in an object's folder.</summary>
        public string Obraz(long objid, string nazwa, int w, int h)
        {
            string plik = Path.Combine(Objdata(objid), nazwa + ".jpg");
            using (Bitmap b = new Bitmap(w, h))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(Color.SteelBlue);
                b.Save(plik, ImageFormat.Jpeg);
            }
            return plik;
        }

        /// <summary>
        /// A drawing object (of a type: Drawing, DetailDrawing, PatternDrawing) for a platform,
        /// with its file objdata\id\id of the given extension and its thumbnail and full image.
        /// </summary>
        public void Rysunek(long objid, long typeid, string pl, string en, long platforma, string rozszerzenie)
        {
            Obiekt(objid, typeid, pl, en);
            Sql("INSERT INTO obj_drawing VALUES (@p0, 3101, @p1)", objid, platforma + 100);
            Sql("INSERT INTO obj_file VALUES (@p0, @p1, (SELECT objid FROM obj_file_type WHERE extension = @p2))", objid, pl, rozszerzenie);
            string plik = Path.Combine(Objdata(objid), objid.ToString());
            if (rozszerzenie == "zip")
            {
                // An archive of the drawing and the files it refers to.
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                {
                    zip.AddEntry(objid + ".dwg", "drawing " + objid);
                    zip.AddEntry("tekstura.jpg", "texture");
                    zip.Save(plik);
                }
            }
            else
                File.WriteAllText(plik, "drawing " + objid);
            Obraz(objid, "thumb", 80, 60);
            Obraz(objid, "full", 400, 300);
        }

        /// <summary>
        /// Content for node 103 (Drzwi wewnętrzne): one object of each kind the content pane
        /// shows, and the producer's contact and company description.
        /// </summary>
        public void Tresc()
        {
            Sql(@"INSERT INTO kkp_type VALUES (4, 'DescriptionHTML', 1, ''), (5, 'Description', 1, ''), (6, 'TechData', 1, ''),
                (7, 'Calculation', 1, ''), (8, 'File', 1, ''), (9, 'Drawing', 1, ''), (10, 'DetailDrawing', 1, ''),
                (11, 'PatternDrawing', 1, ''), (12, 'ImageGroup', 1, ''), (13, 'Pattern', 1, '')");
            Tekst(1000, "address", "ul. Leśna 5", "5 Forest St");
            Tekst(1000, "city", "Kraków", "Cracow");
            Tekst(1000, "email", "biuro@producent.example", "office@producent.example");
            // A contact person: a name, an email and a phone, no occupation.
            Sql("INSERT INTO kkp_type VALUES (29, 'ProducerContact', 1, '')");
            Obiekt(2020, 29, "Jan Kowalski", "Jan Kowalski");
            Sql("INSERT INTO kkp_string VALUES (1, 2020, 'email', 'jan@producent.example'), (1, 2020, 'phone', '12 345 67 89')");
            // Dictionaries: file types, a drawing type, two platforms with a version each.
            Sql("INSERT INTO obj_file_type VALUES (3001, 'pdf', 'pdf'), (3002, 'dwg', 'dwg'), (3003, 'rfa', 'rfa'), (3004, 'zip', 'zip')");
            Sql("INSERT INTO obj_drawing_type VALUES (3101, 'front', 0)");
            Sql("INSERT INTO obj_drawing_platform VALUES (3301, 'AutoCAD'), (3302, 'Revit')");
            Sql("INSERT INTO obj_drawing_platform_version VALUES (3401, 3301, 'AutoCAD2007'), (3402, 3302, 'Revit2010')");
            Tekst(3101, "name", "Widok z przodu", "Front view");
            Tekst(3301, "name", "AutoCAD", "AutoCAD");
            Tekst(3302, "name", "Revit", "Revit");

            Obiekt(2001, 4, null, null);
            Sql("INSERT INTO kkp_string VALUES (1, 2001, 'desc', '<p>Opis <b>drzwi</b></p>'), (2, 2001, 'desc', '<p>About the <b>door</b></p>')");
            Obiekt(2002, 5, null, null);
            Sql("INSERT INTO kkp_string VALUES (1, 2002, 'desc', 'Drzwi z drewna dębowego.'), (2, 2002, 'desc', 'Oak doors.')");
            Obiekt(2003, 6, "Wymiary", "Dimensions");
            Obiekt(2101, 6, "900", "900");
            Obiekt(2201, 6, "Szerokość", "Width");
            Obiekt(2301, 6, "mm", "mm");
            Link(2003, 2101, 1);
            Sql("INSERT INTO obj_td_value VALUES (2101, 2201, 2301)");
            Obiekt(2004, 7, "Pole powierzchni", null);
            Sql("INSERT INTO kkp_string VALUES (1, 2004, 'button', 'Oblicz')");
            Sql(@"INSERT INTO calcs_param VALUES (2401, 2004, 'A', 'float', 'False', '2.5'), (2402, 2004, 'B', 'float', 'True', '4')");
            Sql("INSERT INTO kkp_string VALUES (1, 2401, 'name', 'Długość'), (1, 2401, 'unit', 'm'), (1, 2402, 'name', 'Szerokość')");
            Sql("INSERT INTO calcs_param_constraint VALUES (2501, 2401, 'min', '1'), (2502, 2401, 'max', '10')");
            Sql("INSERT INTO calcs_action VALUES (2601, 2004, 'P', '#A*#B', 1), (2602, 2004, 'Q', 'Round(#P/3)', 2)");
            // A name that starts another (A, A2), a negative result and one printed with an exponent.
            Sql("INSERT INTO calcs_action VALUES (2603, 2004, 'A2', '#A*2', 3), (2604, 2004, 'R', '#A*#A2', 4), (2605, 2004, 'S', '#B-#A*2', 5), (2606, 2004, 'T', '#A*10^20', 6)");
            Sql("INSERT INTO calcs_template VALUES (2701, 2004), (2702, 2004), (2703, 2004)");
            Sql("INSERT INTO calcs_template_row VALUES (2801, 2701), (2802, 2702)");
            Sql("INSERT INTO kkp_string VALUES (1, 2701, 'name', 'Wynik'), (1, 2801, 'name', 'Pole'), (1, 2801, 'value', 'm2: #P'), (1, 2702, 'name', 'Paczki: #Q')");
            Sql("INSERT INTO kkp_string VALUES (1, 2802, 'name', 'Paczki'), (1, 2802, 'value', '#Q szt.'), (1, 2703, 'name', '<span style=\"color:#c00\">Uwaga</span>')");
            Obiekt(2005, 8, "Instrukcja montażu", "Mounting guide");
            Sql("INSERT INTO obj_file VALUES (2005, 'instrukcja', 3001)");
            File.WriteAllText(Path.Combine(Objdata(2005), "2005"), "%PDF guide");
            Rysunek(2006, 9, "Drzwi 80", "Door 80", 3301, "dwg");
            Rysunek(2007, 9, "Drzwi 80 Revit", "Door 80 Revit", 3302, "rfa");
            Rysunek(2008, 10, "Detal progu", "Sill detail", 3301, "dwg");
            Rysunek(2015, 10, "Detal ZIP", "ZIP detail", 3301, "zip");
            Rysunek(2009, 11, "Wzór drzwi", "Door pattern", 3301, "dwg");
            Obiekt(2010, 13, "Jodełka", "Herringbone");
            Tekst(2010, "desc", "Układ w jodełkę", "Herringbone layout");
            Rysunek(2011, 9, "Jodełka rysunek", "Herringbone drawing", 3301, "dwg");
            Link(2010, 2011, 1);
            Obiekt(2012, 12, "Galeria", "Gallery");
            Obiekt(2013, 12, "Zdjęcie 1", "Photo 1");
            Obraz(2013, "thumb", 80, 60);
            Obraz(2013, "full", 1200, 900);
            Link(2012, 2013, 1);
            foreach (long o in new long[] { 2001, 2002, 2003, 2004, 2005, 2006, 2007, 2008, 2009, 2010, 2012, 2015 })
                Link(1003, o, (int)(o - 2000));
            // Node 104 (Drzwi zewnętrzne): a drawing whose file has no file-type row.
            Rysunek(2016, 9, "Drzwi 90", "Door 90", 3301, "dwg");
            Sql("DELETE FROM obj_file WHERE objid = 2016");
            Link(1004, 2016, 1);
            // The company tab: the producer's own description.
            Obiekt(2014, 4, null, null);
            Sql("INSERT INTO kkp_string VALUES (1, 2014, 'desc', '<p>O nas</p>')");
            Link(1000, 2014, 1);
        }

        /// <summary>
        /// Two languages and a producer's tree on two levels: Drzwi (Drzwi wewnętrzne, Drzwi
        /// zewnętrzne) and Okna (Okno dachowe).
        /// </summary>
        public static Katalog Przyklad(string kod)
        {
            Katalog k = new Katalog(kod, "Katalog " + kod, "pl");
            k.Sql("INSERT INTO kkp_lang VALUES (1, 'Polski', 'pl', 1), (2, 'English', 'en', 2)");
            k.Sql("INSERT INTO kkp_type VALUES (1, 'Producer', 1, ''), (2, 'Folder', 1, ''), (3, 'Product', 1, '')");
            k.Sql("INSERT INTO db_data VALUES (@p0, 'Producent', 'KOD', 1, '2020-05-01 00:00:00')", "Katalog " + kod);
            k.Obiekt(1000, 1, "Producent", "Producer");
            k.Obiekt(1001, 2, "Drzwi", "Doors");
            k.Obiekt(1002, 2, "Okna", "Windows");
            k.Obiekt(1003, 3, "Drzwi wewnętrzne", "Interior doors");
            k.Obiekt(1004, 3, "Drzwi zewnętrzne", "Exterior doors");
            k.Obiekt(1005, 3, "Okno dachowe", "Roof window");
            k.Wezel(100, null, 1000, 0);
            k.Wezel(101, 100, 1001, 1);
            k.Wezel(102, 100, 1002, 2);
            k.Wezel(103, 101, 1003, 1);
            k.Wezel(104, 101, 1004, 2);
            k.Wezel(105, 102, 1005, 1);
            return k;
        }
    }
}
