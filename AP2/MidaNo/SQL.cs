/*
 * Reads a catalogue stored in a password-protected SQLite file and returns each query's rows into
 * a DataTable supplied by the caller. ConnectDB or ConnectDB_Sync must open the shared sqlconn
 * before any query method runs, and most queries then read ActualLang from the same instance.
 * Names are looked up in kkp_string by object id, field and language, usually keeping the row in
 * the current language when one exists and falling back to another language otherwise. Tree
 * navigation goes from kkp_tree nodes through obj_obj_link to linked objects and their kkp_type
 * classes. SetFirsLevelTyp stores a root node id that PodajOsobeKontaktowa later reads.
 */
using System.Data;
using System.Data.Common;
using System;
using System.IO;
using System.Data.SQLite;
using System.Text;
using MidaNo;

namespace MidaNo
{

    /// <summary>
    /// Wraps one SQLiteConnection together with the language and the root-node state that the query
    /// methods share.
    /// </summary>
    public class SQL
    {
        System.Data.DataSet ds = new System.Data.DataSet();
        /// <summary>
        /// Folder for object data files, filled only by SetObjectDataPath.
        /// </summary>
        public string Path_BazaDanychOBJ;
        public SQLiteConnection sqlconn;
        public SQLiteCommand sqlite_cmd;
        public SQLiteTransaction sqlite_trans;
        /// <summary>
        /// Node id of the chosen root row, set by SetFirsLevelTyp; it stays 0 until that call, so
        /// PodajOsobeKontaktowa filters on node 0 before then.
        /// </summary>
        public long ActualFirstLevelTyp;
        public string ActualLang = "pl";

        private string BazaDanych_path;
        public string ObjDataPath;

        /// <summary>
        /// Cuts the path at its last backslash and appends objdata, so "C:\x\db.s3db" gives
        /// "C:\x\objdata\". A path with no backslash makes LastIndexOf return -1, and Substring(0,
        /// -1) then throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetObjectDataPath(string path)
        {
            Path_BazaDanychOBJ = path.Substring(0, path.LastIndexOf('\\'));
            Path_BazaDanychOBJ += "\\objdata\\";
        }

        public string Path_BazaDanych
        {
            set
            {
                BazaDanych_path = value;
            }

            get
            {
                return this.BazaDanych_path;
            }
        }

        /// <summary>
        /// Scans the subkeys under DataBase for one whose Path value equals DB_path in an exact,
        /// case-sensitive string comparison, and turns the name of the first matching subkey into
        /// the password with GetTxT. For a matching subkey named "ab" the result is "df". When no
        /// subkey matches, the method returns a single space. If GetKey returns null, the
        /// NullReferenceException reaches the caller; ConnectDB catches it and returns false.
        /// </summary>
        public string GetHaslo(string DB_path)
        {
            Rejestr rr = new Rejestr();
            var k = rr.GetKey("c", "DataBase");
            string[] sks = k.GetSubKeyNames();
            Microsoft.Win32.RegistryKey k2;
            string dp = "";
            foreach (string s in sks)
            {
                k2 = rr.GetKey("c", "DataBase" + "\\" + s);
                // A subkey without a Path value yields "", which can only match an empty DB_path.
                dp = (string)k2.GetValue("Path", "");
                if (dp == DB_path)
                {
                    return GetTxT(s);
                }
            }
            return " ";
        }

        /// <summary>
        /// Opens the file only if it exists, setting the registry-derived password before Open so
        /// that SQLite can read it. On success it records the path in Path_BazaDanych. A null path,
        /// a missing file or any exception, including a wrong password reported by Open, all give
        /// false. A connection already held in sqlconn is replaced without being closed first.
        /// </summary>
        public bool ConnectDB(String DB_path)
        {
            try
            {
                if (DB_path != null)
                {
                    FileInfo finfo = new FileInfo(DB_path);
                    if (finfo.Exists)
                    {
                        string haslo = GetHaslo(DB_path);
                        // New=False keeps the provider from creating a database file; the
                        // existence check above handles the missing-file case.
                        sqlconn = new SQLiteConnection(String.Format("Data Source={0};New=False;Version=3", DB_path));
                        sqlconn.SetPassword(haslo);
                        sqlconn.Open();
                        if (sqlconn != null)
                        {
                            this.Path_BazaDanych = DB_path;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Works like ConnectDB, but it first closes any current connection, takes its password
        /// from GetTxT applied to a fixed word rather than from the registry, and leaves
        /// Path_BazaDanych unchanged. When it returns false, sqlconn may still refer to the
        /// connection that was just closed.
        /// </summary>
        public bool ConnectDB_Sync(String DB_path)
        {
            try
            {
                DisconnectDB();
                if (DB_path != null)
                {
                    FileInfo finfo = new FileInfo(DB_path);
                    if (finfo.Exists)
                    {
                        string haslo = GetTxT("Sync");
                        sqlconn = new SQLiteConnection(String.Format("Data Source={0};New=False;Version=3", DB_path));
                        sqlconn.SetPassword(haslo);
                        sqlconn.Open();
                        if (sqlconn != null)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shifts each ASCII byte up by 3 plus its position, so "ab" (97, 98) becomes 100 and 102,
        /// that is "df". Characters outside ASCII turn into '?' before the shift. Results above 127
        /// come back as '?' from ASCIIEncoding.GetString, and the byte cast wraps any value above
        /// 255.
        /// </summary>
        private String GetTxT(string s)
        {
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            Byte[] txt = ascii.GetBytes(s);
            int[] iii = new int[txt.Length];
            Int32 a = 0;
            foreach (Byte b in txt)
            {
                iii[a] = (b + 3 + a);
                txt[a] = (Byte)iii[a];
                a++;
            }

            return ascii.GetString(txt);
        }

        /// <summary>
        /// Undoes GetTxT by subtracting 3 plus the position, so "df" returns to "ab". It can only
        /// restore characters whose shifted value stayed within ASCII.
        /// </summary>
        private String GetTxT_back(string s)
        {
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            Byte[] txt = ascii.GetBytes(s);
            int[] iii = new int[txt.Length];
            Int32 a = 0;
            foreach (Byte b in txt)
            {
                iii[a] = (b - 3 - a);
                txt[a] = (Byte)iii[a];
                a++;
            }

            return ascii.GetString(txt);
        }




        /// <summary>
        /// Closes the connection but keeps the object in sqlconn, so the field is non-null after a
        /// disconnect.
        /// </summary>
        public void DisconnectDB()
        {
            if (sqlconn != null)
            {
                sqlconn.Close();
            }
        }

        /// <summary>
        /// Returns one row per distinct langid that appears in any stored string.
        /// </summary>
        public void Get_LanguageSet_UsedInDB(ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT distinct s.langid
FROM kkp_string s";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// The inner join together with GROUP BY lists only languages that own at least one string,
        /// once each, sorted by display name.
        /// </summary>
        public void Get_LanguageSet(ref System.Data.DataTable dt)
        {
            string CommandText = @"select  l.name ,l.abbr FROM kkp_lang l INNER JOIN kkp_string s USING (langid) GROUP BY l.abbr, l.name order by l.name;";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        public void GetFirstLevelTyp(ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT  t.objid,t.nodeid,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = t.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa  FROM kkp_tree t WHERE t.parentid IS NULL";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Runs any SELECT text given by the caller on the shared connection, without parameters.
        /// </summary>
        public void FillDataTable(ref System.Data.DataTable dt, ref String CommandText)
        {
            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// Repeats the root-node query and stores the nodeid of the row at position nr in
        /// ActualFirstLevelTyp. The query has no ORDER BY, so position nr relies on SQLite
        /// returning the rows in the same order as GetFirstLevelTyp. An nr outside the row range
        /// throws from the DataRowCollection indexer.
        /// </summary>
        public void SetFirsLevelTyp(int nr)
        {
            System.Data.DataTable dt = new DataTable();
            string CommandText = @"SELECT t.*,
            (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = t.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa FROM kkp_tree t WHERE t.parentid IS NULL;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);

            DataRowCollection rc = dt.Rows;

            DataRow row = rc[nr];


            // The cast needs the provider to return nodeid as a long; a NULL there throws.
            this.ActualFirstLevelTyp = ((long)row["nodeid"]);
        }

        /// <summary>
        /// Returns the child nodes of NodeId sorted by priority and then by localized name, so
        /// nodes with equal priority appear alphabetically in the current language.
        /// </summary>
        public void GetNodeTree(long NodeId, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT t.*,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = t.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa FROM kkp_tree t WHERE   t.parentid = " + NodeId.ToString() + " order by t.priority, nazwa;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Follows node to tree object, then to linked objects through obj_obj_link, and keeps only
        /// links whose object has type ObjTyp. Each row carries the link's class and its localized
        /// name.
        /// </summary>
        public void GetInfoObject(long NodeId, long ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT ol.objid, ol.linkid, tp.class,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.linkid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa FROM kkp_tree t
  INNER JOIN obj_obj_link ol ON (ol.objid = t.objid)
  INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE t.nodeid = " + NodeId.ToString() + " AND tp.typeid = " + ObjTyp.ToString() + " ;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Unlike the fallback queries, this one matches the language exactly, so it returns no row
        /// when the field has no text in ActualLang. It returns several rows if duplicates exist.
        /// </summary>
        public void GetOpis(string Typ, long ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid)
               WHERE
            s.field = @typ and 
            s.objid=" + ObjID.ToString() + @" and l.abbr=@lang;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@typ", Typ ?? "");
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Lists each type id with its class, one row per distinct pair.
        /// </summary>
        public void GetTypeDefinition(ref System.Data.DataTable dt)
        {
            string CommandText = @"Select   Distinct t.typeid, t.class
From kkp_type t;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// Filters on the tree node id, not on an object id, and returns every object linked to
        /// that node's object with its type id, class and localized name, sorted by class.
        /// </summary>
        public void GetObjectInfo_ObjectID(long ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT ol.objid, ol.linkid, tp.class,TP.typeid,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.linkid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM kkp_tree t
  INNER JOIN obj_obj_link ol ON (ol.objid = t.objid)
  INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE t.nodeid = " + ObjID.ToString() + " order by tp.class ;";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Lists all defined languages, including those with no stored strings.
        /// </summary>
        public void GetAllLanguages(ref System.Data.DataTable dt)
        {
            string CommandText = @"select l.abbr,l.name, l.langid from kkp_lang  l";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// like_txt is used as a LIKE pattern, so the caller supplies any % or _ wildcards; a null
        /// becomes "", which matches only empty values. The name flag chooses between matching
        /// display names and abbreviations.
        /// </summary>
        public void GetAllLanguages(string like_txt, ref System.Data.DataTable dt, bool name)
        {
            string CommandText = @"select l.abbr,l.name from kkp_lang  l where";

            if (name == true)
            {
                CommandText = CommandText + " l.name like @like_txt";
            }
            else
            {
                CommandText = CommandText + " l.abbr like @like_txt";
            }

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@like_txt", like_txt ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Distinct type ids of all objects linked to the node's object, giving the kinds of data
        /// the node holds.
        /// </summary>
        public void GetDataTypes(long ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT distinct TP.typeid
FROM kkp_tree t
  INNER JOIN obj_obj_link ol ON (ol.objid = t.objid)
  INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE
  t.nodeid = " + ObjID.ToString() + " order by tp.class ;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// Same query as GetDataTypes but ordered by t.priority. Any exception is discarded, so dt
        /// keeps whatever it held before the failure.
        /// </summary>
        public void PodajTyptDanychJakieZawieraWezel(long IdWezla, ref System.Data.DataTable dt)
        {
            try
            {
                string CommandText = @"SELECT distinct TP.typeid
FROM kkp_tree t
  INNER JOIN obj_obj_link ol ON (ol.objid = t.objid)
  INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE
  t.nodeid = " + IdWezla.ToString() + @" order by t.priority;";

                System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
                da.Fill(dt);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the class of the object that the node itself points to, taking the first row
        /// when the node has more than one. It returns "Typ not found" when there are no rows, on a
        /// query error, or when the class is NULL and the string cast throws.
        /// </summary>
        public string PodajTypWezela(long IdWezla)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();

                string CommandText = @"        SELECT tp.class
FROM kkp_tree t
JOIN kkp_obj o ON (o.objid = t.objid)
JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE t.nodeid=" + IdWezla.ToString() + ";";

                System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    return (string)dt.Rows[0][0];
                }
                return "Typ not found";
            }
            catch
            {
                return ("Typ not found");
            }
        }

        /// <summary>
        /// Selects from obj_obj_link, so the result has one row per outgoing link of the object,
        /// each carrying the same preferred-language 'desc' text. An object with no links yields no
        /// rows even if it has a description.
        /// </summary>
        public void GetPatternDescription(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT ol.objid,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.objid and s.field = 'desc' ORDER BY l.abbr = @lang desc LIMIT 1) as desc_opis
FROM obj_obj_link ol
WHERE
ol.objid = @id ;";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp);
            da.Fill(dt);
        }

        /// <summary>
        /// Lists the objects that ObjTyp links to, with class and localized name, sorted by name;
        /// despite the parameter name, ObjTyp is compared with ol.objid.
        /// </summary>
        public void ListaPodobiektow_ObjID(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT ol.objid, ol.linkid, tp.class,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.linkid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM obj_obj_link ol
 INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE
ol.objid = @id order by nazwa;";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp);
            da.Fill(dt);
        }

        /// <summary>
        /// Produces one row for every string row of every ProducerContact object, in all languages.
        /// In each row, nazwa is the preferred-language value of that same field, so a field stored
        /// in three languages appears three times with the same nazwa.
        /// </summary>
        public void PodajKontakt_ProducerID_Step1(ref System.Data.DataTable dt)
        {

            string CommandText = @"SELECT s.objid, s.field,
 (SELECT sin.value FROM kkp_string sin INNER JOIN kkp_lang l ON (l.langid = sin.langid) WHERE s.objid=sin.objid and s.field=sin.field  ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM  kkp_string s  inner join kkp_obj o on o.objid=s.objid inner join kkp_type tp on tp.typeid=o.typeid
WHERE tp.class='ProducerContact' 
order by s.objid;
";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Returns every field and value of one object in all languages, with no language filter,
        /// as the follow-up to Step1 for a chosen objid.
        /// </summary>
        public void PodajKontakt_ProducerID_Step2(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT  s.field, s.value
FROM  kkp_string s
WHERE s.objid = @id";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp);
            da.Fill(dt);
        }

        /// <summary>
        /// Goes from node to object to its producerid and returns all of the producer's strings
        /// with their language abbreviations, ordered by langid.
        /// </summary>
        public void PodajKontakt(ref long IdWezla, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT s.* ,l.abbr
FROM kkp_tree t INNER JOIN kkp_obj o ON (t.objid=o.objid) INNER JOIN kkp_string s ON (o.producerid=s.objid) JOIN kkp_lang l ON (l.langid = s.langid)
WHERE t.nodeid= " + IdWezla.ToString() + " ORDER BY l.langid";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// Joins on t.objid = o.producerid, so it finds objects whose producer is the object of the
        /// stored root node and whose typeid is 29, and returns all their strings. SetFirsLevelTyp
        /// must run first, or the node filter is 0.
        /// </summary>
        public void PodajOsobeKontaktowa(ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT s.*,l.abbr
FROM kkp_tree t INNER JOIN kkp_obj o ON (t.objid=o.producerid) INNER JOIN kkp_string s ON (o.objid = s.objid) JOIN kkp_lang l ON (l.langid = s.langid)
WHERE t.nodeid = " + this.ActualFirstLevelTyp + " AND o.typeid=29 ORDER BY l.langid;";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// For every link of the object that has an obj_td_value row, it returns the localized
        /// names of the parameter, of the unit and of the linked object itself as the value. Any
        /// exception, including a null ObjID, is discarded and leaves dt unchanged.
        /// </summary>
        public void DaneTechniczne_LINK_Dana_Wartosc_Jednostka(ref string ObjID, ref System.Data.DataTable dt)
        {
            try
            {
                string CommandText = @"SELECT
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = dtv.paramid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as param,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = dtv.unitid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as unit_name,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.linkid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as value
FROM obj_obj_link ol
INNER JOIN obj_td_value dtv ON (dtv.objid = ol.linkid)
WHERE ol.objid = @id ;";

                System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
                da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
                da.SelectCommand.Parameters.AddWithValue("@id", ObjID.ToString());
                da.Fill(dt);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The same node-to-linked-objects walk as GetInfoObject, but the node and type are bound
        /// as string parameters rather than joined into the text, and the class column is left out.
        /// </summary>
        public void DaneTechniczne_LINKI(ref string ObjID, ref string TYP_ID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT ol.objid, ol.linkid,

  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.linkid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM kkp_tree t
  INNER JOIN obj_obj_link ol ON (ol.objid = t.objid)
  INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE " + @"t.nodeid =  @id AND tp.typeid = @typ ;";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@id", ObjID.ToString());
            da.SelectCommand.Parameters.AddWithValue("@typ", TYP_ID.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Lists the languages used by strings of renderable types, ordered by language priority.
        /// This variant compares renderable with the text "true" (the doubled quotes in the
        /// verbatim string become "true" in the SQL), while PodajJezykiUzywaneWBazie compares with
        /// 1. Errors are discarded.
        /// </summary>
        public void PodajJezykiUzywaneWBazie2(ref System.Data.DataTable dt)
        {

            try
            {
                string CommandText =
@"SELECT Distinct la.name, la.abbr, s.langid
FROM kkp_string s
INNER JOIN kkp_obj ob ON (ob.objid = s.objid)
INNER JOIN kkp_lang la ON (la.langid = s.langid)
INNER JOIN kkp_type tp ON (ob.typeid = tp.typeid)
WHERE tp.renderable = ""true""
ORDER BY la.priority";

                System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
                da.Fill(dt);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same language list, keeping types whose renderable equals 1; errors are discarded.
        /// </summary>
        public void PodajJezykiUzywaneWBazie(ref System.Data.DataTable dt)
        {

            try
            {
                string CommandText =
@"SELECT Distinct la.name, la.abbr, s.langid
FROM kkp_string s
INNER JOIN kkp_obj ob ON (ob.objid = s.objid)
INNER JOIN kkp_lang la ON (la.langid = s.langid)
INNER JOIN kkp_type tp ON (ob.typeid = tp.typeid)
WHERE tp.renderable = 1
ORDER BY la.priority";

                System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
                da.Fill(dt);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the object's 'desc' text in the preferred language. When no row exists, Rows[0]
        /// throws, and the catch returns ""; a NULL value fails the string cast and also gives "".
        /// </summary>
        public string OpisPattern(ref string ObjID)
        {
            try
            {
                string CommandText = @"SELECT s.value FROM kkp_string s
INNER JOIN kkp_lang l ON (l.langid = s.langid)
WHERE s.field = 'desc' and s.objid = @id ORDER BY l.abbr = @lang desc LIMIT 1";
                System.Data.DataTable dt = new System.Data.DataTable();

                System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
                da.SelectCommand.Parameters.AddWithValue("@id", ObjID);
                da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
                da.Fill(dt);
                return (string)dt.Rows[0][0];
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the object id with its localized name, or no row if kkp_obj has no such object.
        /// </summary>
        public void ListaObiektow(ref string ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT o.objid,
            (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l 
            ON (l.langid = s.langid) WHERE s.objid = o.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
            FROM kkp_obj o WHERE o.objid = @id ;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@id", ObjID.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Returns the obj_file row together with the extension of its file type; the inner join
        /// drops files whose type is missing.
        /// </summary>
        public void PodajNazwePliku(ref string ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT tr.* ,ft.extension 
            FROM obj_file tr
  INNER JOIN obj_file_type ft ON (ft.objid = tr.file_typeid)
WHERE
tr.objid = @id ;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjID.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Maps a language abbreviation to the langid text used directly in GrupyTypowRysunkow;
        /// "en" gives "2". Any abbreviation not listed, including null, gives "0".
        /// </summary>
        private string langid(string abbr)
        {
            switch (abbr)
            {
                case "pl":
                    return "1";
                case "en":
                    return "2";
                case "hu":
                    return "4";
                case "cz":
                    return "5";
                case "sk":
                    return "6";
                case "lt":
                    return "7";
                case "lv":
                    return "8";
                case "ee":
                    return "9";
                case "ru":
                    return "10";
                case "ro":
                    return "11";
                case "es":
                    return "12";
                case "fr":
                    return "13";
                case "ua":
                    return "14";
                case "nl":
                    return "15";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Lists distinct drawing platform api names for drawings linked to the node's object, each
        /// with a translated name. The language comes from the program-language registry setting
        /// instead of ActualLang, and the preference is by numeric langid, so an unlisted setting
        /// maps to 0 and favours only strings stored with langid 0. Because DISTINCT also covers
        /// the translated name, a platform appears once per distinct name.
        /// </summary>
        public void GrupyTypowRysunkow(ref long ObjID, ref System.Data.DataTable dt)
        {
            //opcje jezyka programu
            Rejestr rr = new Rejestr();
            string lang_setting = rr.Program_Language;

            string txt =
@"SELECT DISTINCT dp.apiname, 
(SELECT s.value FROM kkp_string s WHERE s.objid = dp.objid and s.field = 'name' ORDER BY s.langid = " + langid(lang_setting) + @" desc LIMIT 1) as apiname_transl
FROM kkp_tree t
  INNER JOIN obj_obj_link ol ON (ol.objid = t.objid)
  INNER JOIN obj_drawing d ON (d.objid = ol.linkid)
  INNER JOIN obj_drawing_platform_version dpv ON dpv.objid=d.platform_versionid
  INNER JOIN obj_drawing_platform dp ON dp.objid=dpv.platformid
WHERE
  t.nodeid =" + ObjID.ToString() + ";";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(txt, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// Starts from an object id instead of a tree node and returns only distinct platform api
        /// names, without translation.
        /// </summary>
        public void GrupyTypowRysunkow_II(ref string ObjID, ref System.Data.DataTable dt)
        {
            string txt =
@"SELECT DISTINCT dp.apiname
FROM obj_obj_link ol

  INNER JOIN obj_drawing d ON (d.objid = ol.linkid)
  INNER JOIN obj_drawing_platform_version dpv ON dpv.objid=d.platform_versionid
  INNER JOIN obj_drawing_platform dp ON dp.objid=dpv.platformid
WHERE
  ol.objid 
= @id;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(txt, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjID);
            da.Fill(dt);
        }

        /// <summary>
        /// Filters on t.objid, not nodeid, so an object placed at several nodes yields its links
        /// once per placement.
        /// </summary>
        public void GetData_AboutFirma(ref long ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT ol.objid, ol.linkid, tp.class, tp.typeid,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.linkid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM kkp_tree t
  INNER JOIN obj_obj_link ol ON (ol.objid = t.objid)
  INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE
  t.objid = " + ObjID.ToString() + ";";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Takes the language as an argument rather than from ActualLang and returns every platform
        /// column plus a localized name; errors are discarded.
        /// </summary>
        public void GetDrawingPlatformTypes(ref System.Data.DataTable dt, string lang)
        {
            try
            {
                string CommandText = @"SELECT * ,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = dp.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM obj_drawing_platform dp";

                System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
                da.SelectCommand.Parameters.AddWithValue("@lang", lang ?? "");
                da.Fill(dt);
            }
            catch { }
        }

        /// <summary>
        /// Returns the versions of one platform, each with its api name and a name in the given
        /// language.
        /// </summary>
        public void GetDrawingPlatformVersion(ref long ObjID, ref System.Data.DataTable dt, string lang)
        {
            string CommandText = @"SELECT  v.objid,v.apiname,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = v.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM obj_drawing_platform_version v
WHERE v.platformid = " + ObjID.ToString();

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", lang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Returns all drawing types, each with a name in the given language.
        /// </summary>
        public void GetTypyWidokow(ref System.Data.DataTable dt, string lang)
        {
            string CommandText = @"SELECT *,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = t.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM obj_drawing_type t";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", lang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Returns the localized name of the node's object, or "" when the node is missing; a NULL
        /// name also becomes "" through DBNull.ToString. Query errors are not caught.
        /// </summary>
        public string GetObjectDescription(ref long ObjID)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            string CommandText = @"SELECT
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = t.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM kkp_tree t
WHERE t.nodeid=" + ObjID.ToString();

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                DataRowCollection dr = dt.Rows;
                return (dr[0][0].ToString());
            }
            return "";
        }

        /// <summary>
        /// Returns the localized name of one drawing type, or "" when there is no such type or no
        /// name.
        /// </summary>
        public string GetTypWidokow_Tekst(ref string ObjID)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            string CommandText = @"SELECT *,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = t.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM obj_drawing_type t

WHERE
  t.objid = @id;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@id", ObjID.ToString());
            da.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                DataRowCollection dr = dt.Rows;
                return (dr[0]["nazwa"].ToString());
            }
            return "";
        }

        /// <summary>
        /// For each link of the object, in link priority order, it returns the linked id and its
        /// name (nazwa) along with the name of the source object (nazwa2), which is the same in
        /// every row.
        /// </summary>
        public void RysunkiPattern(ref string ObjID, ref System.Data.DataTable dt)
        {
            string CommandText =
@"select lk.linkid,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = lk.objid and s.field = 'name' ORDER BY l.abbr =@lang desc LIMIT 1) as nazwa2,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = lk.linkid and s.field = 'name' ORDER BY l.abbr =@lang desc LIMIT 1) as nazwa
From obj_obj_link lk
where lk.objid = @id ORDER BY lk.priority ;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@id", ObjID.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Gathers, for one drawing, the localized names of its view type, platform and platform
        /// version, plus the platform and version api names and the drawing's own name. The inner
        /// joins return nothing if any of the three links is missing.
        /// </summary>
        public void TypyRysunkow(ref string ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT d.objid,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = dt.objid and s.field = 'name' ORDER BY l.abbr =@lang desc LIMIT 1) as typ_name,
dp.apiname as platform,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = dp.objid and s.field = 'name' ORDER BY l.abbr =@lang desc LIMIT 1) as platform_name,
dpv.apiname as version ,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = dpv.objid and s.field = 'name' ORDER BY l.abbr =@lang desc LIMIT 1) as version_name,
(SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = d.objid and s.field = 'name' ORDER BY l.abbr =@lang desc LIMIT 1) as obj_description
FROM obj_drawing d INNER JOIN obj_drawing_type dt ON dt.objid=d.drawing_typeid
INNER JOIN obj_drawing_platform_version dpv ON dpv.objid=d.platform_versionid
INNER JOIN obj_drawing_platform dp ON dp.objid=dpv.platformid
WHERE d.objid=@id;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@id", ObjID.ToString());
            da.Fill(dt);    
        }

        /// <summary>
        /// Returns each technical parameter's name in exactly ActualLang, with its value and unit.
        /// A parameter without text in that language is left out, because there is no fallback
        /// here.
        /// </summary>
        public void PodajDaneTechniczne(ref string ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT s.value, pa.value, un.unit  
FROM  obj_td_param pa, kkp_string s
  INNER JOIN kkp_lang l ON (l.langid = s.langid and  s.objid=pa.objid)
  INNER JOIN obj_td_unit un ON (un.objid = pa.td_unitid)
WHERE pa.techdataid = @id AND l.abbr = @lang;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjID.ToString());
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Like GetObjectInfo_ObjectID but adds the dont_group flag; the left join keeps objects
        /// without an obj_imagegroup row, with dont_group NULL. Names here prefer 'pl' no matter
        /// what ActualLang holds.
        /// </summary>
        public void PodajCzyGrupowac(ref long ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT ol.objid, ol.linkid, tp.class, tp.typeid, ig.dont_group,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.linkid and s.field = 'name' ORDER BY l.abbr = 'pl' desc LIMIT 1) as nazwa
FROM kkp_tree t
  INNER JOIN obj_obj_link ol ON (ol.objid = t.objid)
  INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
  LEFT OUTER JOIN obj_imagegroup ig ON (ig.objid=o.objid)
WHERE
  t.nodeid =  " + ObjID.ToString() + " order by tp.class ;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// Substring search over every string in every language and field. Any % or _ inside txt
        /// also act as wildcards, and a null txt becomes "", whose pattern '%%' matches every
        /// non-null value.
        /// </summary>
        public void Szukaj(ref string txt, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT s.value,s.objid,s.field
FROM kkp_string s
WHERE s.value LIKE '%' || @txt || '%'";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@txt", txt ?? "");
            da.Fill(dt);
        }

        /// <summary>
        /// Reverse lookup: returns the objects that link to ObjID, one row per distinct pair.
        /// </summary>
        public void IsLinkedTo(ref long ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT distinct l.objid,l.linkid
FROM obj_obj_link l
WHERE l.linkid =   " + ObjID.ToString();

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// Returns every node id at which the object is placed in the tree, one row per placement.
        /// </summary>
        public void GetParent(ref long ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT l.nodeid
FROM kkp_tree l
WHERE l.objid = " + ObjID.ToString();

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// Returns the extension of the file's type; when the type row is missing, rozs is NULL
        /// instead of the row being dropped.
        /// </summary>
        public void GetFileExtension(ref long ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT
(SELECT ft.extension FROM obj_file_type ft WHERE ft.objid=fi.file_typeid) as rozs
FROM obj_file fi
WHERE fi.objid =" + ObjID.ToString();

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
        }

        /// <summary>
        /// Reads db_data through the connection passed in, so it works on a database other than the
        /// one held in sqlconn.
        /// </summary>
        public void GetDataBaseInfo(ref System.Data.DataTable dt, SQLiteConnection sqlconn_helper)
        {
            string CommandText = @"SELECT   * FROM db_data d";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, sqlconn_helper);
            da.Fill(dt);
        }

        /// <summary>
        /// Follows file to drawing, version and platform and returns the platform api name, or ""
        /// when any link in that chain is missing.
        /// </summary>
        public string GetPlatformName(ref long ObjID)
        {
            System.Data.DataTable dt = new DataTable();
            string CommandText = @"SELECT dp.apiname
FROM obj_file fi
INNER JOIN obj_drawing dr ON (dr.objid=fi.objid)
INNER JOIN obj_drawing_platform_version dpv ON (dpv.objid=dr.platform_versionid)
INNER JOIN obj_drawing_platform dp ON (dp.objid=dpv.platformid)
WHERE fi.objid = " + ObjID.ToString();

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                return (dt.Rows[0][0].ToString());
            }
            return "";
        }

        /// <summary>
        /// There is no field filter, so the kept row is any field of the object, preferring the
        /// current language.
        /// </summary>
        public void GetDescriptionHTML(ref long ObjID, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT s.value FROM kkp_string s
INNER JOIN kkp_lang l ON (l.langid = s.langid)
WHERE  s.objid= " + ObjID.ToString() + @" ORDER BY l.abbr = @lang desc LIMIT 1";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", this.ActualLang ?? "");
            da.Fill(dt);

        }

        /// <summary>
        /// Searches strings in exactly the given language, only for objects placed below a root
        /// (parentid not null), and returns the text with its node id sorted by text.
        /// </summary>
        public void SearchText(ref string tekst, ref System.Data.DataTable dt, string lang)
        {
            string CommandText = @"SELECT  s.value,  tr.nodeid
FROM kkp_string s
  INNER JOIN kkp_tree tr ON (tr.objid = s.objid)
INNER JOIN kkp_lang ln ON (ln.langid=s.langid)
WHERE
s.value like '%' || @tekst || '%' and tr.parentid is not null and ln.abbr=@lang Order by   s.value";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@tekst", tekst ?? "");
            da.SelectCommand.Parameters.AddWithValue("@lang", lang ?? "");
            da.Fill(dt);
        }

        public void BigSearchText(ref System.Data.DataTable dt, string warunki, string lang, string[] slowa)
        {
            string CommandText =
@"SELECT s.value,d.objid, dt.apiname, pv.apiname, pt.apiname,tr.nodeid
FROM kkp_string s
  INNER JOIN obj_obj_link l ON (l.objid = s.objid)
  INNER JOIN kkp_lang ln ON (ln.langid=s.langid)
 INNER JOIN kkp_tree tr ON (tr.objid = l.objid)
  INNER JOIN obj_drawing d ON (d.objid = l.linkid )
  INNER JOIN obj_drawing_type dt ON (dt.objid = d.drawing_typeid )
  INNER JOIN obj_drawing_platform_version pv ON (pv.objid = d.platform_versionid)
  INNER JOIN obj_drawing_platform pt ON (pt.objid = pv.platformid)
--  INNER JOIN obj_drawing_platform dp ON (dp.objid = 82982)
WHERE " + warunki + " and ln.abbr=@lang Order by   s.value";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", lang ?? "");
            // The searched words: @s0, @s1 ... in warunki.
            for (int i = 0; i < slowa.Length; i++)
                da.SelectCommand.Parameters.AddWithValue("@s" + i, slowa[i]);
            da.Fill(dt);
        }

        /// <summary>
        /// Despite its name, it matches linkId against obj_obj_link.linkid and returns each object
        /// linking to it with that object's typeid, or NULL when kkp_obj has no such row.
        /// </summary>
        public void GetObjID_TYP_From_NodeID(ref string linkId, ref System.Data.DataTable dt)
        {
            string CommandText = @"Select l.objid,
(Select o.typeid  From kkp_obj o where o.objid=l.objid)typ
from obj_obj_link l
where l.linkid = @id";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", linkId);
            da.Fill(dt);
        }

        /// <summary>
        /// Uses the connection and language passed in, which hide the fields of the same names, so
        /// it can query a connection other than sqlconn. Only when ObjTyp is "12" are the rows
        /// sorted by name; any other type keeps the order SQLite produces.
        /// </summary>
        public void ListaPodobiektow_NodeID(ref long IdWezla, ref string ObjTyp, ref System.Data.DataTable dt, ref SQLiteConnection sqlconn, ref string ActualLang)
        {
            string CommandText = @"SELECT ol.objid, ol.linkid, tp.class, tp.typeid,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.linkid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM kkp_tree t
  INNER JOIN obj_obj_link ol ON (ol.objid = t.objid)
  INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE
  t.nodeid = " + IdWezla.ToString() + " AND tp.typeid = @typ";

            if (ObjTyp == "12")
            {
                CommandText += " order by nazwa";
            }

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@typ", ObjTyp);
            da.Fill(dt);
        }

        /// <summary>
        /// Same query as the two-argument overload, but it uses the connection and language passed
        /// in and does not sort by name.
        /// </summary>
        public void ListaPodobiektow_ObjID(ref string ObjTyp, ref System.Data.DataTable dt, ref SQLiteConnection sqlconn, ref string ActualLang)
        {
            string CommandText = @"SELECT ol.objid, ol.linkid, tp.class,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = ol.linkid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM obj_obj_link ol
 INNER JOIN kkp_obj o ON (o.objid = ol.linkid)
  INNER JOIN kkp_type tp ON (tp.typeid = o.typeid)
WHERE
ol.objid = @id ;";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp);
            da.Fill(dt);
        }

        /// <summary>
        /// Returns every field and value of the object across all languages.
        /// </summary>
        public void Get_CalcsParamDescription(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT s.field,s.value
FROM kkp_string s
WHERE s.objid=@id ;";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Same query as Get_CalcsParamDescription; both return all strings of the given object.
        /// </summary>
        public void Get_CalcsTableDescription(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT s.field,s.value
FROM kkp_string s
WHERE s.objid = @id";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Returns each constraint of a parameter with its type and value, the parameter's own type
        /// as infotype, and a localized name; the language comes from the argument.
        /// </summary>
        public void Get_CalcsParamMinMax(ref string ObjTyp, ref System.Data.DataTable dt, ref string ActualLang)
        {
            string CommandText = @"SELECT  c.type,c.value, p.type as infotype,
  (SELECT s.value FROM kkp_string s INNER JOIN kkp_lang l ON (l.langid = s.langid) WHERE s.objid = c.objid and s.field = 'name' ORDER BY l.abbr = @lang desc LIMIT 1) as nazwa
FROM calcs_param_constraint c INNER JOIN calcs_param p ON p.objid=c.paramid
WHERE c.paramid=@id";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@lang", ActualLang ?? "");
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// The name subquery has no LIMIT or language filter, so when several strings exist SQLite
        /// uses the first row it finds, in an unspecified language.
        /// </summary>
        public void Get_CalcsParam(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT p.objid,p.varname,p.type,p.constant,p.value,
(SELECT s.value FROM kkp_string s WHERE s.objid = p.objid) nazwa
FROM calcs_param p
WHERE p.calcid=@id ;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp);
            da.Fill(dt);
        }

        /// <summary>
        /// Returns all actions of a calculation in priority order.
        /// </summary>
        public void Get_CalcsAction(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT *
FROM calcs_action p
WHERE p.calcid=@id ORDER BY p.priority";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Returns all template rows of a calculation.
        /// </summary>
        public void Get_CalcsTemplate(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT *
FROM calcs_template t
WHERE t.calcid=@id ;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Returns the rows that belong to one template.
        /// </summary>
        public void Get_CalcsTemplateSet(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT *
FROM calcs_template_row t
WHERE t.templateid=@id ;";

            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Returns every field and value of the template set object in all languages.
        /// </summary>
        public void Get_CalcsTemplateSetDescription(ref string ObjTyp, ref System.Data.DataTable dt)
        {
            string CommandText = @"SELECT s.field, s.value
FROM kkp_string s
WHERE s.objid=@id ;";


            System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
            da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp.ToString());
            da.Fill(dt);
        }

        /// <summary>
        /// Returns the extension for the file object, or "" when the file is missing, the extension
        /// is NULL (the string cast fails), or the query throws.
        /// </summary>
        public string Get_FileType(ref string ObjTyp)
        {
            try
            {
                System.Data.DataTable dt = new DataTable();
                string CommandText = @"SELECT
(SELECT ff.extension  FROM obj_file_type ff WHERE ff.objid = f.file_typeid) as ext
FROM obj_file f
WHERE f.objid = @id";


                System.Data.SQLite.SQLiteDataAdapter da = new SQLiteDataAdapter(CommandText, this.sqlconn);
                da.SelectCommand.Parameters.AddWithValue("@id", ObjTyp);
                da.Fill(dt);

                return (string)dt.Rows[0][0];
            }
            catch
            {
                return "";
            }
        }
    }


}
