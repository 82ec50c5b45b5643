/*
 * Writes and deletes rows in a SQLite database through an SQL object that holds the open
 * connection (sqlconn) and a shared command (sqlite_cmd). Most methods replace sq.sqlite_cmd with
 * a new command, so callers should not rely on its earlier text or parameters. The insert methods
 * cast each ArrayList element to a record type and copy its fields into an object array in column
 * order. They then pass it to InsertDataInTo_DataBase, which builds the VALUES list with
 * CreateInsertString. Sync_Get_DateTime reads a user's last-sync time from db_user and calls
 * Sync_Set_DateTime to create the row when the login is missing.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace MidaNo
{
    class DataBaseEdit
    {

        /// <summary>
        /// For each DB_Drawing, one row is written to obj_drawing (object id, drawing type,
        /// platform version) and then one to obj_file (object id, file name, file type). The first
        /// failing insert throws DataException with that table's name, and rows already written by
        /// earlier iterations stay in place.
        /// </summary>
        public void InsertDataInDrawing(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            DB_Drawing dBDrawing;
            object[] KKP_OBJ;
            foreach (System.Object ob in listaStringow)
            {
                dBDrawing = (DB_Drawing)ob;

                KKP_OBJ = new object[3];
                KKP_OBJ[0] = objId;
                KKP_OBJ[1] = dBDrawing.drawingtypeid;
                KKP_OBJ[2] = dBDrawing.platformversionid;
                if (!InsertDataInTo_DataBase(KKP_OBJ, "obj_drawing", sq))
                    throw new DataException("obj_drawing");


                KKP_OBJ = new object[3];
                KKP_OBJ[0] = objId;
                KKP_OBJ[1] = dBDrawing.filename;
                KKP_OBJ[2] = dBDrawing.filetypid;
                if (!InsertDataInTo_DataBase(KKP_OBJ, "obj_file", sq))
                    throw new DataException("obj_file");


            }
        }

        /// <summary>
        /// The current object id goes in the second column; DeletFromobjLink matches that same
        /// column as linkid, with link.objid as objid.
        /// </summary>
        public void InsertDataInLink(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            DB_LinkedTo link;
            object[] KKP_OBJ;
            foreach (System.Object ob in listaStringow)
            {
                link = (DB_LinkedTo)ob;

                KKP_OBJ = new object[3];
                KKP_OBJ[0] = link.objid;
                KKP_OBJ[1] = objId;
                KKP_OBJ[2] = link.priority;
                if (!InsertDataInTo_DataBase(KKP_OBJ, Table, sq))
                    throw new DataException(Table);
            }
        }

        /// <summary>
        /// Rows hold (nodeId, parentId, objId, priority); DeletFromTree later finds them by the
        /// first two.
        /// </summary>
        public void InsertDataInTree(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            DB_Node node;
            object[] KKP_OBJ;
            foreach (System.Object ob in listaStringow)
            {
                node = (DB_Node)ob;

                KKP_OBJ = new object[4];
                KKP_OBJ[0] = node.nodeId;
                KKP_OBJ[1] = node.parentId;
                KKP_OBJ[2] = objId;
                KKP_OBJ[3] = node.priority;
                if (!InsertDataInTo_DataBase(KKP_OBJ, Table, sq))
                    throw new DataException(Table);
            }
        }

        /// <summary>
        /// The object id comes from each header's own objid. The last three columns are always
        /// true, false and 0, and CreateInsertString writes the booleans as the quoted text 'true'
        /// and 'false'.
        /// </summary>
        public void InsertDataInObj(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            DB_HeaderClass obj;
            object[] KKP_OBJ;
            foreach (System.Object ob in listaStringow)
            {
                obj = (DB_HeaderClass)ob;

                KKP_OBJ = new object[8];
                KKP_OBJ[0] = obj.objid;
                KKP_OBJ[1] = obj.DataTime_created;
                KKP_OBJ[2] = obj.DataTime_updated;
                KKP_OBJ[3] = obj.typeid;
                KKP_OBJ[4] = obj.priority;
                KKP_OBJ[5] = true;
                KKP_OBJ[6] = false;
                KKP_OBJ[7] = 0;
                if (!InsertDataInTo_DataBase(KKP_OBJ, Table, sq))
                    throw new DataException(Table);
            }
        }

        /// <summary>
        /// Creates or updates the db_user row for usacc.login, and any exception is swallowed, so
        /// the caller cannot tell whether anything was written.
        /// </summary>
        public void Sync_Set_DateTime(SQL sq, ref UserAccout usacc)
        {
            try
            {
                if ((sq != null) && (sq.sqlconn.State == System.Data.ConnectionState.Open))
                {
                    sq.sqlite_cmd = sq.sqlconn.CreateCommand();

                    DataTable tbl = new DataTable();
                    sq.sqlite_cmd.CommandText = "SELECT * FROM db_user WHERE user_login = @login";
                    // A null login is bound as an empty string, so it matches or creates a row
                    // with an empty login.
                    sq.sqlite_cmd.Parameters.AddWithValue("@login", usacc.login ?? "");
                    System.Data.SQLite.SQLiteDataAdapter ad = new System.Data.SQLite.SQLiteDataAdapter(sq.sqlite_cmd);
                    ad.Fill(tbl);

                    // Adding @passwd to the same command keeps it, together with @login, on the
                    // command for the UPDATE or INSERT text set below.
                    sq.sqlite_cmd.Parameters.AddWithValue("@passwd", usacc.passwd ?? "");

                    if (tbl.Rows.Count > 0)
                    {
                        sq.sqlite_cmd.CommandText = "UPDATE db_user SET user_login = @login, user_passwd = @passwd";

                        // A default DateTime means no sync time is known, so the stored last-sync
                        // value is left unchanged. The time is written in the fixed format
                        // SQLite reads back as a DateTime, whatever the culture.
                        if (usacc.lastSyncData.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) != "0001-01-01 00:00:00")
                        {
                            sq.sqlite_cmd.CommandText += ", user_last_sync = @lastsync";
                            sq.sqlite_cmd.Parameters.AddWithValue("@lastsync", usacc.lastSyncData.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                        }

                        // The WHERE clause is appended last so that it follows the optional
                        // user_last_sync assignment.
                        sq.sqlite_cmd.CommandText += " WHERE user_login = @login";
                    }
                    else
                    {
                        // Assumes db_user has exactly three columns in the order login, password,
                        // last sync; a new user starts with the zero DateTime, which
                        // Sync_Set_DateTime treats as "no sync time known".
                        sq.sqlite_cmd.CommandText = "INSERT INTO db_user VALUES (@login, @passwd";
                        sq.sqlite_cmd.CommandText += ", '0001-01-01 00:00:00'";
                        sq.sqlite_cmd.CommandText += ")";
                    }
                    sq.sqlite_cmd.ExecuteNonQuery();

                }
            }
            catch { }
        }

        /// <summary>
        /// There is no null or connection-state check and no try block here, so a null sq or a
        /// failing query throws to the caller.
        /// </summary>
        public void Sync_Get_DateTime(SQL sq, ref UserAccout usacc, bool wstaw = true)
        {
            DataTable tbl = new DataTable();


            String query;

            query = "SELECT *\r\n";
            query = query + "FROM db_user u\r\n";
            query = query + "WHERE u.user_login = @login";

            // The login is bound as a parameter, so quotes in it need no escaping.
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(query, sq.sqlconn);
            cmd.Parameters.AddWithValue("@login", usacc.login ?? "");
            System.Data.SQLite.SQLiteDataAdapter ad = new System.Data.SQLite.SQLiteDataAdapter(cmd);
            ad.Fill(tbl);

            if (tbl.Rows.Count > 0)
            {
                // Only the first matching row is used, and its third column (index 2) must come
                // back as a DateTime or the cast throws.
                usacc.lastSyncData = (DateTime)tbl.Rows[0][2];
            }
            else if (wstaw)
            {
                // If the login has no row, one is created and the lookup is repeated once. When
                // the insert fails, the last-sync time stays unknown (default).
                Sync_Set_DateTime(sq, ref usacc);
                // Passing false stops a second insert attempt, so the recursion is at most one
                // level deep.
                Sync_Get_DateTime(sq, ref usacc, false);
            }
        }

        /// <summary>
        /// Each record removes every row in Table for this object with the record's language id,
        /// not just the row for its field, so two records with the same langid make the second
        /// delete match nothing.
        /// </summary>
        public void DeleteStringFromDataBase(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            DB_Stringi dbS;
            foreach (System.Object ob in listaStringow)
            {
                dbS = (DB_Stringi)ob;
                if ((sq != null) && (sq.sqlconn.State == System.Data.ConnectionState.Open))
                {
                    sq.sqlite_cmd = sq.sqlconn.CreateCommand();
                    sq.sqlite_cmd.CommandText = "DELETE FROM " + Table + " WHERE objid = " + objId.ToString() + " AND langid = " + dbS.langid.ToString();
                    sq.sqlite_cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Rows are matched by each record's node and parent ids.
        /// </summary>
        public void DeletFromTree(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            DB_Node dbS;
            foreach (System.Object ob in listaStringow)
            {
                dbS = (DB_Node)ob;
                if ((sq != null) && (sq.sqlconn.State == System.Data.ConnectionState.Open))
                {
                    sq.sqlite_cmd = sq.sqlconn.CreateCommand();
                    sq.sqlite_cmd.CommandText = "DELETE FROM " + Table + " WHERE nodeid = " + dbS.nodeId.ToString() + " AND parentid = " + dbS.parentId.ToString();
                    sq.sqlite_cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Mirrors the column placement used by InsertDataInLink: link.objid in objid, the current
        /// object id in linkid.
        /// </summary>
        public void DeletFromobjLink(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            DB_LinkedTo dbS;
            foreach (System.Object ob in listaStringow)
            {
                dbS = (DB_LinkedTo)ob;
                if ((sq != null) && (sq.sqlconn.State == System.Data.ConnectionState.Open))
                {
                    sq.sqlite_cmd = sq.sqlconn.CreateCommand();
                    sq.sqlite_cmd.CommandText = "DELETE FROM " + Table + " WHERE objid = " + dbS.objid.ToString() + " AND linkid = " + objId.ToString();
                    sq.sqlite_cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The first list element is skipped; each later header is purged from all six tables when
        /// its deletion time is set.
        /// </summary>
        public void Delete_ALL_DELETED(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            Boolean is_first = false;
            DB_HeaderClass dbS;
            foreach (System.Object ob in listaStringow)
            {
                if (!is_first)
                    is_first = true;
                else
                {
                    dbS = (DB_HeaderClass)ob;

                    DateTime dt_1 = new DateTime(), dt_2;
                    TimeSpan ts;
                    if ((sq != null) && (sq.sqlconn.State == System.Data.ConnectionState.Open))
                    {

                        dt_2 = dbS.DataTime_deleted;
                        // Subtracting from the zero DateTime gives a negative span for any
                        // deletion time after DateTime.MinValue. For example, a header whose
                        // DataTime_deleted was never set gives ts = 0 and is kept.
                        ts = dt_1 - dt_2;

                        if (ts.TotalSeconds < 0)
                        {
                            sq.sqlite_cmd = sq.sqlconn.CreateCommand();
                            // The same command is reused with new text for each table, and an
                            // exception on any statement stops the rest of the purge.
                            sq.sqlite_cmd.CommandText = "DELETE FROM kkp_string WHERE objid = " + dbS.objid.ToString(); sq.sqlite_cmd.ExecuteNonQuery();
                            sq.sqlite_cmd.CommandText = "DELETE FROM kkp_tree WHERE objid = " + dbS.objid.ToString(); sq.sqlite_cmd.ExecuteNonQuery();
                            sq.sqlite_cmd.CommandText = "DELETE FROM kkp_obj WHERE objid = " + dbS.objid.ToString(); sq.sqlite_cmd.ExecuteNonQuery();
                            // In obj_obj_link the object is matched as linkid, the column in which
                            // InsertDataInLink stores the current object id.
                            sq.sqlite_cmd.CommandText = "DELETE FROM obj_obj_link WHERE linkid = " + dbS.objid.ToString(); sq.sqlite_cmd.ExecuteNonQuery();
                            sq.sqlite_cmd.CommandText = "DELETE FROM obj_drawing WHERE objid = " + dbS.objid.ToString(); sq.sqlite_cmd.ExecuteNonQuery();
                            sq.sqlite_cmd.CommandText = "DELETE FROM obj_file WHERE objid = " + dbS.objid.ToString(); sq.sqlite_cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every row of Table; failures are swallowed, and nothing happens when sq is null
        /// or the connection is closed.
        /// </summary>
        public void ClearTable(SQL sq, String Table)
        {
            try
            {
                if ((sq != null) && (sq.sqlconn.State == System.Data.ConnectionState.Open))
                {
                    sq.sqlite_cmd = sq.sqlconn.CreateCommand();
                    sq.sqlite_cmd.CommandText = "DELETE FROM " + Table;
                    sq.sqlite_cmd.ExecuteNonQuery();
                }
            }
            catch { }
        }

        /// <summary>
        /// Replaces the contents of db_data with a single row of five values, the last being the
        /// current local time.
        /// </summary>
        public void SyncGeneralTable(SQL sq)
        {
            ClearTable(sq, "db_data");

            String insert = "";
            object[] obj = new object[]
            {
                "Biblioteki użytkowników w serwisie www.garbelio.pl", 
                "SYMEZA SA", 
                "AALIB_21030",
                5,
                DateTime.Now
            };

            CreateInsertString(ref insert, obj);
            string Table = "db_data";
            // The insert reuses the command that ClearTable created, so the connection must be
            // open for ClearTable to have set it. The DateTime value is written in the current
            // culture's default text form.
            sq.sqlite_cmd.CommandText = String.Format("INSERT INTO {1} VALUES ({0});", insert, Table); sq.sqlite_cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// As in Delete_ALL_DELETED, the first element is skipped and each later header's rows are
        /// removed from Table by objid.
        /// </summary>
        public void DeletFromObj(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            Boolean is_first = false;
            DB_HeaderClass dbS;
            foreach (System.Object ob in listaStringow)
            {
                if (!is_first)
                    is_first = true;
                else
                {
                    dbS = (DB_HeaderClass)ob;
                    if ((sq != null) && (sq.sqlconn.State == System.Data.ConnectionState.Open))
                    {
                        sq.sqlite_cmd = sq.sqlconn.CreateCommand();
                        sq.sqlite_cmd.CommandText = "DELETE FROM " + Table + " WHERE objid = " + dbS.objid.ToString(); sq.sqlite_cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// The deletes use the objId argument, not the records, so they run once per list element
        /// with the same effect each time. An empty list deletes nothing.
        /// </summary>
        public void DeletFromobjDrawing(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            DB_Drawing dbS;
            foreach (System.Object ob in listaStringow)
            {
                dbS = (DB_Drawing)ob;
                if ((sq != null) && (sq.sqlconn.State == System.Data.ConnectionState.Open))
                {
                    sq.sqlite_cmd = sq.sqlconn.CreateCommand();
                    sq.sqlite_cmd.CommandText = "DELETE FROM obj_drawing WHERE objid = " + objId.ToString();
                    sq.sqlite_cmd.ExecuteNonQuery();
                    sq.sqlite_cmd.CommandText = "DELETE FROM obj_file WHERE objid = " + objId.ToString();
                    sq.sqlite_cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Rows hold (langid, objId, field, value); string values have their single quotes doubled
        /// by CreateInsertString.
        /// </summary>
        public void InsertStringInToDataBase(SQL sq, int objId, System.Collections.ArrayList listaStringow, String Table)
        {
            DB_Stringi dbS;
            object[] KKP_STRING;
            foreach (System.Object ob in listaStringow)
            {
                dbS = (DB_Stringi)ob;

                KKP_STRING = new object[4];
                KKP_STRING[0] = dbS.langid;
                KKP_STRING[1] = objId;
                KKP_STRING[2] = dbS.field;
                KKP_STRING[3] = dbS.value;
                if (!InsertDataInTo_DataBase(KKP_STRING, Table, sq))
                    throw new DataException(Table);
            }
        }

        /// <summary>
        /// Overwrites the first eight slots of the caller's array, so it needs at least eight
        /// elements. The result of the insert is discarded.
        /// </summary>
        public void AddDrawing(SQL sq, object[] KKP_OBJ)
        {
            KKP_OBJ[0] = 434334;
            // The timestamps are passed as already-formatted strings, so they take
            // CreateInsertString's String branch and are quoted as given.
            KKP_OBJ[1] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            KKP_OBJ[2] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            KKP_OBJ[3] = 434333;   // typeid
            KKP_OBJ[4] = 434333;   // priority
            KKP_OBJ[5] = false;
            KKP_OBJ[6] = false;
            KKP_OBJ[7] = 434333;
            InsertDataInTo_DataBase(KKP_OBJ, "kkp_obj", sq);
        }

        /// <summary>
        /// Returns false only when an exception is thrown; when sq is null or the connection is not
        /// open, nothing is written and the result is still true.
        /// </summary>
        public Boolean InsertDataInTo_DataBase(object[] data, String Table, SQL sq)
        {
            try
            {
                if ((sq != null) && (sq.sqlconn.State == System.Data.ConnectionState.Open))
                {
                    sq.sqlite_cmd = sq.sqlconn.CreateCommand();
                
                    //using sqlite_cmd cretae insert string
                    String insert = "";

                    CreateInsertString(ref insert, data);

                    // Placeholder {1} takes the table name and {0} the value list. For example,
                    // data {7, "a", true} gives INSERT INTO t VALUES (7,'a','true');
                    sq.sqlite_cmd.CommandText = String.Format("INSERT INTO {1} VALUES ({0});", insert, Table);
                    sq.sqlite_cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Only Int32, String, Boolean and DateTime values are emitted, and nulls as NULL. Any other
        /// types are skipped without a placeholder, so the remaining values shift to earlier
        /// columns. Each value gets a trailing comma.
        /// </summary>
        public void CreateInsertString(ref String insert, object[] AddString)
        {
            string sTemp;
            string sFormat;
            Type type;
            foreach (System.Object obb in AddString)
            {
                if (obb != null)
                {
                    type = obb.GetType();

                    // Matching on Type.Name compares only the short name, so any type named Int32,
                    // String, Boolean or DateTime takes these branches.
                    switch (type.Name)
                    {
                        case "Int32":
                            sFormat = "{0},";
                            sTemp = String.Format(sFormat, obb);
                            insert += sTemp;
                            break;

                        case "String":
                            sFormat = "'{0}',";
                            // Doubling single quotes keeps the value inside one SQL literal. For
                            // example, O'Neil becomes 'O''Neil'.
                            sTemp = String.Format(sFormat, obb.ToString().Replace("'", "''"));
                            insert += sTemp;
                            break;

                        case "Boolean":
                            sFormat = "'{0}',";
                            sTemp = String.Format(sFormat, obb.ToString().ToLower());
                            insert += sTemp;
                            break;

                        case "DateTime":
                            sFormat = "'{0}',";
                            // Unlike Sync_Set_DateTime, this uses the current culture's default
                            // DateTime format. Lowercasing it turns markers such as AM or PM into
                            // lowercase.
                            sTemp = String.Format(sFormat, obb.ToString().ToLower());
                            insert += sTemp;
                            break;
                    }
                }
                else
                    insert += "NULL,";
            }
            // Drops the trailing comma. When nothing was appended to an empty string, Length - 1
            // is -1 and Substring throws ArgumentOutOfRangeException.
            insert = insert.Substring(0, insert.Length - 1);
        }


    }

}
