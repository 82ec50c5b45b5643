using System;
using System.Data.SQLite;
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
            Sql("INSERT INTO kkp_string VALUES (1, @p0, 'name', @p1)", objid, pl);
            if (en != null)
                Sql("INSERT INTO kkp_string VALUES (2, @p0, 'name', @p1)", objid, en);
        }

        public void Wezel(long nodeid, long? parentid, long objid, int priority)
        {
            Sql("INSERT INTO kkp_tree VALUES (@p0, @p1, @p2, @p3)", nodeid, parentid, objid, priority);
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
