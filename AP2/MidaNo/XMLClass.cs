/*
 * Fetches XML replies from a sync service and turns them into in-memory records: mail counters,
 * synced objects with their strings, tree nodes, links and drawings, and dictionaries of
 * languages, types, platforms, drawing types and file types. Each public method builds a request,
 * posts it through PanelControl.NetConnection.SendData, loads the reply into an XmlDocument and
 * passes each matching element, wrapped in an XmlNodeReader, to a private reader. Those readers
 * either load the fragment into a fresh XmlDocument and look up child elements, or walk it token
 * by token, remembering the last start tag so each text value goes to the right field. The mail
 * and sync calls write the service's currentDate back into the caller's record, and the next call
 * sends it as its date parameter. Exceptions in the public methods are caught and dropped, so
 * callers keep whatever records were added before the throw.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using Ionic.Zip;

namespace MidaNo
{
    /// <summary>
    /// Holds only static members and no state of its own, so every result travels back through the
    /// ref parameters and the lists the callers pass in.
    /// </summary>
    class XMLClass
    {
        /// <summary>
        /// Refreshes the mail counters in mail_Info. The request's date is the lastSyncTime that
        /// the previous call stored, and XMLRead_Mail replaces it with the reply's currentDate, so
        /// calls form a chain of incremental checks.
        /// </summary>
        public static void XML_Mail_Reading(ref DB_Mail mail_Info, ref UserAccout userAcc)
        {
            string adress = Rejestr.AdresSerwisu("https://www.sync-service.example/as/mail");
            // The values are joined into a form-style query string without escaping, and
            // lastSyncTime is formatted by the current culture's default DateTime-to-string
            // conversion.
            string parametrs = "sessId=" + userAcc.sessId + "&date=" + mail_Info.lastSyncTime;
            string data = PanelControl.NetConnection.SendData(adress, parametrs);
            // The reply string is turned back into UTF-8 bytes so that XmlDocument.Load can read
            // it from a stream.
            Stream XMLfile = new MemoryStream(Encoding.UTF8.GetBytes(data));

            try
            {
                XmlDocument docXML = new XmlDocument();
                // With no resolver, the document does not fetch external DTDs or entities that the
                // reply refers to.
                docXML.XmlResolver = null;
                docXML.Load(XMLfile);
                // GetElementsByTagName matches at any depth. If several response elements are
                // present, each one overwrites the same mail_Info fields, so the last one decides
                // the result.
                XmlNodeList nodelistaResponse = docXML.GetElementsByTagName("response");
                foreach (XmlNode node in nodelistaResponse)
                {
                    XmlNodeReader nodeReader = new XmlNodeReader(node);
                    XMLRead_Mail(nodeReader, ref mail_Info);
                }
            }
            catch { }
        }

        /// <summary>
        /// Fetches objects changed since userAcc.lastSyncData and appends one DB_HeaderClass per
        /// root or object element to lista. It also updates the session token and the sync date for
        /// the next call.
        /// </summary>
        public static void XML_Reading(ref ArrayList lista, ref UserAccout userAcc)
        {
            string adress = Rejestr.AdresSerwisu("https://www.sync-service.example/as/sync");
            // lastSyncData is the date stored by the previous successful run, which makes each
            // sync incremental.
            string parametrs = "sessId=" + userAcc.sessId + "&date=" + userAcc.lastSyncData;
            string data = PanelControl.NetConnection.SendData(adress, parametrs);
            Stream XMLfile = new MemoryStream(Encoding.UTF8.GetBytes(data));
            try
            {
                XmlNodeList nodelista = null;
                XmlDocument docXML = new XmlDocument();
                docXML.XmlResolver = null;
                docXML.Load(XMLfile);
                // Only the first token and currentDate elements are read. XmlNodeList's indexer
                // returns null when the list is empty, so a missing element throws on InnerText
                // and ends the method through the catch before any record is added.
                nodelista = docXML.GetElementsByTagName("token");
                // The token is stored before the date is converted, so a reply with a valid token
                // and a bad date still updates the token but leaves lastSyncData unchanged.
                userAcc.token = nodelista[0].InnerText;
                nodelista = docXML.GetElementsByTagName("currentDate");
                // Convert.ToDateTime parses with the current culture, so the date text has to be
                // in a form that culture accepts.
                userAcc.lastSyncData = Convert.ToDateTime(nodelista[0].InnerText);
                // All root entries are appended before any object entries, so lista keeps that
                // grouping rather than the order in the reply.
                nodelista = docXML.GetElementsByTagName("root");

                foreach (XmlNode node in nodelista)
                {
                    // The four lists are created before parsing because XMLRead_Root and its
                    // helpers only add to them. Each entry is appended only after XMLRead_Root
                    // returns, so an entry whose parsing throws is not added, while entries added
                    // before it stay in lista.
                    DB_HeaderClass db_class = new DB_HeaderClass();
                    db_class.ArrLi_linki = new ArrayList();
                    db_class.ArrLi_nody = new ArrayList();
                    db_class.ArrLi_stringi = new ArrayList();
                    db_class.ArrLi_drawing = new ArrayList();
                    XmlNodeReader nodeReader = new XmlNodeReader(node);
                    XMLRead_Root(nodeReader, ref db_class);
                    lista.Add(db_class);
                }

                // Object elements are parsed exactly like root elements and produce the same kind
                // of DB_HeaderClass.
                nodelista = docXML.GetElementsByTagName("object");
                foreach (XmlNode node in nodelista)
                {
                    DB_HeaderClass db_class = new DB_HeaderClass();
                    db_class.ArrLi_linki = new ArrayList();
                    db_class.ArrLi_nody = new ArrayList();
                    db_class.ArrLi_stringi = new ArrayList();
                    db_class.ArrLi_drawing = new ArrayList();
                    XmlNodeReader nodeReader = new XmlNodeReader(node);
                    XMLRead_Root(nodeReader, ref db_class);
                    lista.Add(db_class);
                }

            }
            catch { }
        }

        /// <summary>
        /// Downloads the lookup dictionaries and appends one DB_Dictonary holding all five lists to
        /// lista. If the load fails, nothing is appended. Each section reader catches its own
        /// errors, so one malformed section leaves its list partly filled without stopping the
        /// others.
        /// </summary>
        public static void XML_Reading_Language_etc(ref ArrayList lista, ref UserAccout userAcc)
        {
            string adress = Rejestr.AdresSerwisu("http://www.sync-service.example/as/getdicts");
            // The request carries a single-space parameter string and no session data.
            string parametrs = " ";
            string data = PanelControl.NetConnection.SendData(adress, parametrs);
            Stream XMLfile = new MemoryStream(Encoding.UTF8.GetBytes(data));

            try
            {
                XmlNodeList nodelista = null;
                XmlDocument docXML = new XmlDocument();
                docXML.XmlResolver = null;
                docXML.Load(XMLfile);

                // All five lists are created up front, so the appended dictionary never holds a
                // null list even when a section is missing from the reply.
                DB_Dictonary db_Dictonaries = new DB_Dictonary();

                db_Dictonaries.arrl_drawingPlatforms = new ArrayList();
                db_Dictonaries.arrl_drawingTypes = new ArrayList();
                db_Dictonaries.arrl_fileTypes = new ArrayList();
                db_Dictonaries.arrl_langs = new ArrayList();
                db_Dictonaries.arrl_types = new ArrayList();

                nodelista = docXML.GetElementsByTagName("langs");
                // Every langs element found is read into the same list, so several sections are
                // merged in document order.
                foreach (XmlNode node in nodelista)
                {
                    XmlNodeReader nodeReader = new XmlNodeReader(node);
                    XMLRead_Langs(nodeReader, ref db_Dictonaries.arrl_langs);
                }

                nodelista = docXML.GetElementsByTagName("types");
                foreach (XmlNode node in nodelista)
                {
                    XmlNodeReader nodeReader = new XmlNodeReader(node);
                    XMLRead_Types(nodeReader, ref db_Dictonaries.arrl_types);
                }

                nodelista = docXML.GetElementsByTagName("drawingPlatforms");
                foreach (XmlNode node in nodelista)
                {
                    XmlNodeReader nodeReader = new XmlNodeReader(node);
                    XMLRead_drawingPlatforms(nodeReader, ref db_Dictonaries.arrl_drawingPlatforms);
                }

                nodelista = docXML.GetElementsByTagName("drawingTypes");
                foreach (XmlNode node in nodelista)
                {
                    XmlNodeReader nodeReader = new XmlNodeReader(node);
                    XMLRead_drawingTypes(nodeReader, ref db_Dictonaries.arrl_drawingTypes);
                }

                nodelista = docXML.GetElementsByTagName("fileTypes");
                foreach (XmlNode node in nodelista)
                {
                    XmlNodeReader nodeReader = new XmlNodeReader(node);
                    XMLRead_fileTypes(nodeReader, ref db_Dictonaries.arrl_fileTypes);
                }
                // The dictionary is appended only after all five sections have been read.
                lista.Add(db_Dictonaries);
            }
            catch { }
        }

        /// <summary>
        /// Reads the language entries by pairing four parallel tag lists by index. The i-th langid,
        /// name, abbr and priority are assumed to belong together, so every entry must carry all
        /// four tags in the same order.
        /// </summary>
        static void XMLRead_Langs(XmlNodeReader innerReader, ref ArrayList arr_language)
        {
            try
            {
                XmlDocument docXML = new XmlDocument();
                docXML.Load(innerReader);

                XmlNodeList nodelistaLangID = docXML.GetElementsByTagName("langid");
                XmlNodeList nodelistaName = docXML.GetElementsByTagName("name");
                XmlNodeList nodelistaAbbr = docXML.GetElementsByTagName("abbr");
                XmlNodeList nodelistaPriority = docXML.GetElementsByTagName("priority");

                // The loop runs once per langid. If another list is shorter, its indexer returns
                // null, InnerText throws, and the catch keeps the entries already added. For
                // example, with 3 langids and 2 names, two languages are added.
                for (int i = 0; i < nodelistaLangID.Count; i++)
                {
                    DB_Langs db_Langs = new DB_Langs();
                    // langid is converted to an int, while priority stays as text.
                    db_Langs.langid = Convert.ToInt32(nodelistaLangID[i].InnerText);
                    db_Langs.name = nodelistaName[i].InnerText;
                    db_Langs.abbr = nodelistaAbbr[i].InnerText;
                    db_Langs.priority = nodelistaPriority[i].InnerText;
                    arr_language.Add(db_Langs);
                }
            }
            catch { }
        }

        /// <summary>
        /// Collects name records from a streamed fragment. value and langid are buffered in toadd,
        /// and a lang text closes the record, so each entry must end with its lang element.
        /// </summary>
        static void XML_Read_Dictonary_Name(XmlNodeReader innerReader, ref ArrayList name_arrlist)
        {
            DB_drawingPlatforms_name toadd = new DB_drawingPlatforms_name();
            // Holds the name of the most recent start tag. It is not cleared at end tags, so any
            // text node is routed by the last element that was opened.
            string element = "";

            while (innerReader.Read()) // Czytanie danego noda
            {
                XmlNodeType nType = innerReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        {
                            // Whitespace between tags is reported as Whitespace rather than Text,
                            // so it never overwrites a field here.
                            element = innerReader.Name;
                            break;
                        }
                    case XmlNodeType.Text:
                        {
                            switch (element)
                            {
                                case "value":
                                    {
                                        toadd.value = innerReader.Value;
                                        break;
                                    }
                                case "langid":
                                    {
                                        toadd.langid = innerReader.Value;
                                        break;
                                    }
                                // An empty lang element yields no Text node, so the record is not
                                // closed and its value and langid carry over into the next record.
                                case "lang":
                                    {
                                        toadd.lang = innerReader.Value;
                                        name_arrlist.Add(toadd);
                                        toadd = new DB_drawingPlatforms_name();
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Reads type entries in the same parallel-list way as XMLRead_Langs, keeping all four
        /// values as strings.
        /// </summary>
        static void XMLRead_Types(XmlNodeReader innerReader, ref ArrayList arr_types)
        {
            try
            {
                XmlDocument docXML = new XmlDocument();
                docXML.Load(innerReader);
                XmlNodeList nodelistaTypeid = docXML.GetElementsByTagName("typeid");
                XmlNodeList nodelistaTypename = docXML.GetElementsByTagName("typename");
                XmlNodeList nodelistaRenderable = docXML.GetElementsByTagName("renderable");
                XmlNodeList nodelistaExternals = docXML.GetElementsByTagName("externals");

                // The count comes from typeid. A shorter typename, renderable or externals list
                // makes the indexer return null, and the catch then keeps the types already added.
                for (int i = 0; i < nodelistaTypeid.Count; i++)
                {
                    DB_Types db_Types = new DB_Types();
                    db_Types.typeid = nodelistaTypeid[i].InnerText;
                    db_Types.typename = nodelistaTypename[i].InnerText;
                    db_Types.renderable = nodelistaRenderable[i].InnerText;
                    db_Types.externals = nodelistaExternals[i].InnerText;
                    arr_types.Add(db_Types);
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds one DB_drawingPlatforms per platform element. Names and versions come from the
        /// helper, and apiname and platformid come from the platform's direct children.
        /// </summary>
        static void XMLRead_drawingPlatforms(XmlNodeReader innerReader, ref ArrayList arrl_drawingPlatforms)
        {
            try
            {
                XmlDocument docXML = new XmlDocument();
                docXML.Load(innerReader);
                XmlNodeList nodelistaPlatform = docXML.GetElementsByTagName("platform");
                foreach (XmlNode node in nodelistaPlatform)
                {
                    DB_drawingPlatforms db_drawingPlatforms = new DB_drawingPlatforms();
                    XmlNodeReader innerReader2 = new XmlNodeReader(node);
                    // The helper has no catch of its own, so a platformString or version missing a
                    // child ends the whole loop here, and only the platforms added so far remain.
                    XML_Read_Dictonary_Platform_Name(innerReader2, ref db_drawingPlatforms);
                    // The XmlNode indexer returns only the first direct child with that name, so
                    // an apiname inside a version element is not picked up here. A missing child
                    // gives null and throws.
                    db_drawingPlatforms.apiname = node["apiname"].InnerText;
                    db_drawingPlatforms.platformid = node["platformid"].InnerText;
                    arrl_drawingPlatforms.Add(db_drawingPlatforms);
                }
            }
            catch { }
        }

        /// <summary>
        /// Loads one platform's subtree and fills its name and versions lists. Any exception passes
        /// to XMLRead_drawingPlatforms.
        /// </summary>
        static void XML_Read_Dictonary_Platform_Name(XmlNodeReader innerReader, ref DB_drawingPlatforms drawingPlatforms_object)
        {
            XmlDocument docXML = new XmlDocument();
            docXML.Load(innerReader);
            XmlNodeList nodes_platformString = docXML.GetElementsByTagName("platformString");
            XmlNodeList nodes_versions = docXML.GetElementsByTagName("version");
            // Both lists are replaced on every call, so the object holds only this platform's
            // names and versions.
            drawingPlatforms_object.name = new ArrayList();
            drawingPlatforms_object.versions = new ArrayList();


            foreach (XmlNode node in nodes_platformString)
            {
                DB_drawingPlatforms_name plaform_name_toadd = new DB_drawingPlatforms_name();
                plaform_name_toadd.value = node["value"].InnerText;
                plaform_name_toadd.langid = node["langid"].InnerText;
                plaform_name_toadd.lang = node["lang"].InnerText;
                drawingPlatforms_object.name.Add(plaform_name_toadd);
            }

            // Each version element gives one record, built from its own versionid and apiname
            // children.
            foreach (XmlNode node in nodes_versions)
            {
                DB_drawingPlatforms_versions plaform_versions_toadd = new DB_drawingPlatforms_versions();
                plaform_versions_toadd.versionid = node["versionid"].InnerText;
                plaform_versions_toadd.apiname = node["apiname"].InnerText;
                drawingPlatforms_object.versions.Add(plaform_versions_toadd);
            }


        }

        /// <summary>
        /// Builds one DB_drawingTypes per drawingType element. apiname and objid are read from
        /// direct children, and the localised names are added by the helper.
        /// </summary>
        static void XMLRead_drawingTypes(XmlNodeReader innerReader, ref ArrayList arrl_drawingTypes)
        {
            try
            {
                XmlDocument docXML = new XmlDocument();
                docXML.Load(innerReader);

                XmlNodeList nodes_drawingType = docXML.GetElementsByTagName("drawingType");
                foreach (XmlNode node in nodes_drawingType)
                {
                    DB_drawingTypes db_drawingTypes = new DB_drawingTypes();
                    // The name list is created before the helper runs, because the helper only
                    // calls Add on it.
                    db_drawingTypes.apiname = node["apiname"].InnerText;
                    db_drawingTypes.objid = node["objid"].InnerText;
                    db_drawingTypes.name = new ArrayList();

                    // The helper has no catch of its own, so a name record missing value, langid
                    // or lang ends the loop through this method's catch.
                    XmlNodeReader innerReader2 = new XmlNodeReader(node);
                    XML_Read_Dictonary_Type_Name(innerReader2, ref db_drawingTypes);
                    arrl_drawingTypes.Add(db_drawingTypes);
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds one name record per drawingTypeString under the given drawing type. It needs
        /// drawingTypes_object.name to exist already.
        /// </summary>
        static void XML_Read_Dictonary_Type_Name(XmlNodeReader innerReader, ref DB_drawingTypes drawingTypes_object)
        {
            XmlDocument docXML = new XmlDocument();
            docXML.Load(innerReader);
            XmlNodeList nodes_drawingTypeString = docXML.GetElementsByTagName("drawingTypeString");
            foreach (XmlNode node in nodes_drawingTypeString)
            {
                DB_drawingTypes_name drawingType_name_toadd = new DB_drawingTypes_name();
                drawingType_name_toadd.value = node["value"].InnerText;
                drawingType_name_toadd.langid = node["langid"].InnerText;
                drawingType_name_toadd.lang = node["lang"].InnerText;
                drawingTypes_object.name.Add(drawingType_name_toadd);
            }
        }

        /// <summary>
        /// Builds one DB_fileTypes per fileType element, reading cad, objid and extension from
        /// direct children and the localised names through the helper.
        /// </summary>
        static void XMLRead_fileTypes(XmlNodeReader innerReader, ref ArrayList arrl_fileTypes)
        {
            try
            {
                XmlDocument docXML = new XmlDocument();
                docXML.Load(innerReader);

                XmlNodeList nodes_fileType = docXML.GetElementsByTagName("fileType");
                foreach (XmlNode node in nodes_fileType)
                {
                    DB_fileTypes db_fileTypes = new DB_fileTypes();
                    db_fileTypes.cad = node["cad"].InnerText;
                    db_fileTypes.objid = node["objid"].InnerText;
                    db_fileTypes.extension = node["extension"].InnerText;
                    db_fileTypes.name = new ArrayList();

                    XmlNodeReader innerReader2 = new XmlNodeReader(node);
                    // The name list was created just above because the helper only adds to it. A
                    // helper exception stops the remaining file types.
                    XML_Read_Dictonary_File_Name(innerReader2, ref db_fileTypes);
                    arrl_fileTypes.Add(db_fileTypes);
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds one name record per fileTypeString under the given file type. It needs
        /// fileTypes_object.name to exist already.
        /// </summary>
        static void XML_Read_Dictonary_File_Name(XmlNodeReader innerReader, ref DB_fileTypes fileTypes_object)
        {
            XmlDocument docXML = new XmlDocument();
            docXML.Load(innerReader);
            XmlNodeList nodes_fileString = docXML.GetElementsByTagName("fileTypeString");
            foreach (XmlNode node in nodes_fileString)
            {
                DB_FileTypes_name db_FileTypes_name = new DB_FileTypes_name();
                db_FileTypes_name.value = node["value"].InnerText;
                db_FileTypes_name.langid = node["langid"].InnerText;
                db_FileTypes_name.lang = node["lang"].InnerText;
                fileTypes_object.name.Add(db_FileTypes_name);
            }
        }


        /// <summary>
        /// Fills the mail counters from one response fragment. The fragment must hold at least two
        /// all and two unread elements and one currentDate. A shortfall makes the indexer return
        /// null and throws to the caller's catch.
        /// </summary>
        static void XMLRead_Mail(XmlNodeReader innerReader, ref DB_Mail mail_Info)
        {
            XmlDocument docXML = new XmlDocument();
            docXML.Load(innerReader);

            XmlNodeList nodelistaAll = null;
            XmlNodeList nodelistaAllUnread = null;
            XmlNodeList nodelistaCurrentDate = null;

            nodelistaAll = docXML.GetElementsByTagName("all");
            nodelistaAllUnread = docXML.GetElementsByTagName("unread");
            nodelistaCurrentDate = docXML.GetElementsByTagName("currentDate");

            // Position decides meaning. With <all>12</all><unread>3</unread> followed by
            // <all>10</all><unread>1</unread>, the result is all=12, allUnread=3, last_all=10 and
            // last_Unread=1.
            mail_Info.all = Convert.ToInt32(nodelistaAll[0].InnerText);
            mail_Info.allUnread = Convert.ToInt32(nodelistaAllUnread[0].InnerText);
            mail_Info.last_all = Convert.ToInt32(nodelistaAll[1].InnerText);
            mail_Info.last_Unread = Convert.ToInt32(nodelistaAllUnread[1].InnerText);
            // Storing the reply's date here is what makes the next XML_Mail_Reading call ask only
            // for mail after this point.
            mail_Info.lastSyncTime = Convert.ToDateTime(nodelistaCurrentDate[0].InnerText);
        }

        /// <summary>
        /// Splits one root or object fragment into its parts. Each item, node, linkedTo and drawing
        /// is turned into a list entry, and each data element sets the header fields. There is no
        /// catch, so a bad value throws back to XML_Reading.
        /// </summary>
        static void XMLRead_Root(XmlNodeReader innerReader, ref DB_HeaderClass db_class)
        {
            XmlDocument docXML = new XmlDocument();
            docXML.Load(innerReader);

            XmlNodeList nodelistaNode = null;
            XmlNodeList nodelistaLinkedTo = null;
            XmlNodeList nodelistaItem = null;
            XmlNodeList nodelistaData = null;
            XmlNodeList nodelistaDrawing = null;

            // These searches match at any depth, so tags nested inside a child element are also
            // found and parsed.
            nodelistaItem = docXML.GetElementsByTagName("item");
            nodelistaNode = docXML.GetElementsByTagName("node");
            nodelistaLinkedTo = docXML.GetElementsByTagName("linkedTo");
            nodelistaData = docXML.GetElementsByTagName("data");
            nodelistaDrawing = docXML.GetElementsByTagName("drawing");

            // Each XML_String call appends one record per item, even if the item holds none of the
            // expected fields.
            foreach (XmlNode node in nodelistaItem)
            {
                XmlNodeReader innerReader2 = new XmlNodeReader(node);
                XML_String(innerReader2, ref db_class.ArrLi_stringi);
            }

            foreach (XmlNode node in nodelistaNode)
            {
                XmlNodeReader innerReader2 = new XmlNodeReader(node);
                XML_Node(innerReader2, ref db_class.ArrLi_nody);
            }

            foreach (XmlNode node in nodelistaLinkedTo)
            {
                XmlNodeReader innerReader2 = new XmlNodeReader(node);
                XML_LinkedTo(innerReader2, ref db_class.ArrLi_linki);
            }

            foreach (XmlNode node in nodelistaDrawing)
            {
                XmlNodeReader innerReader2 = new XmlNodeReader(node);
                XML_Drawing(innerReader2, ref db_class.ArrLi_drawing);
            }

            // The data elements are applied last and all write to the same fields, so when several
            // are present the last value of each field wins.
            foreach (XmlNode node in nodelistaData)
            {
                XmlNodeReader innerReader2 = new XmlNodeReader(node);
                XML_Data(innerReader2, ref db_class);
            }
        }

        /// <summary>
        /// Copies header fields from a data fragment into db_class by routing each text node
        /// through the last opened tag. A field whose element is missing or empty keeps its
        /// previous value.
        /// </summary>
        static void XML_Data(XmlNodeReader innerReader, ref DB_HeaderClass db_class)
        {
            string element = "";

            while (innerReader.Read()) // Czytanie danego noda
            {
                XmlNodeType nType = innerReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        {
                            element = innerReader.Name;
                            break;
                        }
                    case XmlNodeType.Text:
                        {
                            switch (element)
                            {
                                case "objid":
                                    {
                                        // ReadContentAsInt reads the text and moves the reader
                                        // past it. Text that is not an integer throws, and that
                                        // ends the whole XML_Reading run.
                                        db_class.objid = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "updated":
                                    {
                                        // The dates are parsed with the current culture, the same
                                        // way as the sync date in XML_Reading.
                                        db_class.DataTime_updated = Convert.ToDateTime(innerReader.Value);
                                        break;
                                    }
                                case "created":
                                    {
                                        db_class.DataTime_created = Convert.ToDateTime(innerReader.Value);
                                        break;
                                    }
                                case "deleted":
                                    {
                                        db_class.DataTime_deleted = Convert.ToDateTime(innerReader.Value);
                                        break;
                                    }
                                case "priority":
                                    {
                                        db_class.priority = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "typeid":
                                    {
                                        db_class.typeid = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "userid":
                                    {
                                        db_class.userid = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "class":
                                    {
                                        db_class.klasa = innerReader.Value;
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Builds one DB_Stringi from an item fragment. Each of the four tags overwrites its field,
        /// so when a tag appears twice the last text wins.
        /// </summary>
        static void XML_String(XmlNodeReader innerReader, ref ArrayList lista)
        {
            DB_Stringi toadd = new DB_Stringi();
            string element = "";

            while (innerReader.Read()) // Czytanie danego noda
            {
                XmlNodeType nType = innerReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        {
                            element = innerReader.Name;
                            break;
                        }
                    case XmlNodeType.Text:
                        {
                            switch (element)
                            {
                                case "field":
                                    {
                                        toadd.field = innerReader.Value;
                                        break;
                                    }
                                case "value":
                                    {
                                        toadd.value = innerReader.Value;
                                        break;
                                    }
                                case "langid":
                                    {
                                        toadd.langid = innerReader.Value;
                                        break;
                                    }
                                case "lang":
                                    {
                                        toadd.lang = innerReader.Value;
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // The record is appended unconditionally, so an item with no matching tags still adds
            // an entry with default fields.
            lista.Add(toadd);
        }

        /// <summary>
        /// Builds one DB_Node from a node fragment and keeps it only if at least one of its three
        /// numbers is nonzero.
        /// </summary>
        static void XML_Node(XmlNodeReader innerReader, ref ArrayList lista)
        {
            DB_Node toadd = new DB_Node();
            string element = "";

            while (innerReader.Read()) // Czytanie danego noda
            {
                XmlNodeType nType = innerReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        {
                            element = innerReader.Name;
                            break;
                        }
                    case XmlNodeType.Text:
                        {
                            switch (element)
                            {
                                case "nodeid":
                                    {
                                        toadd.nodeId = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "parentid":
                                    {
                                        toadd.parentId = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "priority":
                                    {
                                        toadd.priority = innerReader.ReadContentAsInt();
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // The default record is dropped. For example, nodeid=0, parentid=0, priority=0 is
            // skipped, while nodeid=0, parentid=5, priority=0 is kept.
            if (!(toadd.nodeId == 0 && toadd.parentId == 0 && toadd.priority == 0))
            {
                lista.Add(toadd);
            }
        }

        /// <summary>
        /// Builds one DB_LinkedTo from a linkedTo fragment, reading objid and priority as integers.
        /// </summary>
        static void XML_LinkedTo(XmlNodeReader innerReader, ref ArrayList lista)
        {
            DB_LinkedTo toadd = new DB_LinkedTo();
            string element = "";

            while (innerReader.Read()) // Czytanie danego noda
            {
                XmlNodeType nType = innerReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        {
                            element = innerReader.Name;
                            break;
                        }
                    case XmlNodeType.Text:
                        {
                            switch (element)
                            {
                                case "objid":
                                    {
                                        toadd.objid = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "priority":
                                    {
                                        toadd.priority = innerReader.ReadContentAsInt();
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // A link whose objid and priority are both zero is not added. One nonzero value is
            // enough to keep it, for example objid=0 with priority=2.
            if (!(toadd.objid == 0 && toadd.priority == 0))
            {
                lista.Add(toadd);
            }
        }

        /// <summary>
        /// Builds one DB_Drawing from a drawing fragment. Numbers and the regenerate flag are
        /// parsed as typed content, and the filename and the thumb and full paths are kept as text.
        /// </summary>
        static void XML_Drawing(XmlNodeReader innerReader, ref ArrayList lista)
        {
            DB_Drawing toadd = new DB_Drawing();
            string element = "";

            while (innerReader.Read()) // Czytanie danego noda
            {
                XmlNodeType nType = innerReader.NodeType;
                switch (nType)
                {
                    case XmlNodeType.Element:
                        {
                            element = innerReader.Name;
                            break;
                        }
                    case XmlNodeType.Text:
                        {
                            switch (element)
                            {
                                case "drawingtypeid":
                                    {
                                        toadd.drawingtypeid = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "platformid":
                                    {
                                        toadd.platformid = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "platformversionid":
                                    {
                                        toadd.platformversionid = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "regenerate":
                                    {
                                        // ReadContentAsBoolean follows the XML Schema rules, so it
                                        // accepts true, false, 1 or 0 and throws on anything else.
                                        toadd.regenerate = innerReader.ReadContentAsBoolean();
                                        break;
                                    }
                                case "filename":
                                    {
                                        toadd.filename = innerReader.ReadContentAsString();
                                        break;
                                    }
                                case "filetypeid":
                                    {
                                        toadd.filetypid = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                case "thumb":
                                    {
                                        toadd.path_thumb = innerReader.ReadContentAsString();
                                        break;
                                    }
                                case "full":
                                    {
                                        toadd.path_full = innerReader.ReadContentAsString();
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // The drawing is added only when it has a nonzero drawing type and a filename that
            // differs from the empty string.
            if (!(toadd.drawingtypeid == 0) && toadd.filename != "")
            {
                lista.Add(toadd);
            }
        }

        #region FunkcjeNiewykorzystaneWPasku
        /// <summary>
        /// Reads one object from a forward-only XmlReader. It expects the subtree to start with a
        /// class element, then moves the outer reader to the following objdata element and passes
        /// that subtree to the reader chosen by the class text.
        /// </summary>
        static void XMLSubTreeRead(XmlReader reader, ref DB_HeaderClass db_class)
        {
            #region TestKoda
            // ReadSubtree limits innerReader to the current element and its descendants, and the
            // first Read positions it on that element.
            XmlReader innerReader = reader.ReadSubtree();
            innerReader.Read();
            if (innerReader.NodeType == XmlNodeType.Element && innerReader.Name == "class")
            {
                innerReader.Read(); // pobranie wartosci z noda
                db_class.klasa = innerReader.Value;
                innerReader.Read();
                // Here the outer reader is advanced, not the subtree reader, so objdata is
                // searched for anywhere after the current position in the whole stream.
                reader.ReadToFollowing("objdata"); // pomijanie grupujacego noda 
                XmlReader innerReader2 = reader.ReadSubtree(); // Pobieranie konkretnego poddrzewa

                // Only the class values DrawingFolder and Drawing are handled. For any other class
                // the object keeps only its klasa value.
                switch (db_class.klasa)
                {
                    case "DrawingFolder":
                        {
                            XML_ReadDrawingFolder(ref innerReader2, ref db_class);
                            break;
                        }
                    case "Drawing":
                        {
                            XML_ReadDrawing(ref innerReader2, ref db_class);
                            break;
                        }
                }
            }
            #endregion TestKoda
        }

        /// <summary>
        /// Reads a Drawing subtree into db_class. Earlier node and string lists are replaced with
        /// new ones. Extra objid values are stored as plain ints in ArrLi_nody, and string records
        /// are closed by their value tag.
        /// </summary>
        static void XML_ReadDrawing(ref XmlReader innerReader, ref DB_HeaderClass db_class)
        {
            DB_Stringi toadd = new DB_Stringi();
            string element = "";
            // Tej flagi uzywam bo czasem wysylane sa dwa noda objid
            bool pierwszyObjid = true;
            db_class.ArrLi_nody = new ArrayList();
            db_class.ArrLi_stringi = new ArrayList();
            while (innerReader.Read()) // Czytanie danego noda
            {
                XmlNodeType nType = innerReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        {
                            element = innerReader.Name;
                            break;
                        }
                    case XmlNodeType.Text:
                        {
                            switch (element)
                            {
                                case "objid":
                                    {
                                        if (pierwszyObjid)
                                        {
                                            db_class.objid = innerReader.ReadContentAsInt();
                                            pierwszyObjid = false;
                                        }
                                        else
                                        {
                                            db_class.ArrLi_nody.Add(innerReader.ReadContentAsInt());
                                        }
                                        break;
                                    }
                                case "field":
                                    {
                                        toadd.field = innerReader.Value;
                                        break;
                                    }
                                case "langid":
                                    {
                                        toadd.lang = innerReader.Value;
                                        break;
                                    }
                                // A value text completes the string record, so field and langid
                                // must come before value within each entry, or they attach to the
                                // next record.
                                case "value":
                                    {
                                        toadd.value = innerReader.Value;
                                        db_class.ArrLi_stringi.Add(toadd);
                                        toadd = new DB_Stringi();
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Reads a DrawingFolder subtree into db_class. Earlier node and string lists are replaced,
        /// a parentId closes each node record, and a value closes each string record.
        /// </summary>
        static void XML_ReadDrawingFolder(ref XmlReader innerReader, ref DB_HeaderClass db_class)
        {
            DB_Node node = new DB_Node();
            DB_Stringi stringi = new DB_Stringi();
            string element = "";
            db_class.ArrLi_nody = new ArrayList();
            db_class.ArrLi_stringi = new ArrayList();
            while (innerReader.Read()) // Czytanie danego noda
            {
                XmlNodeType nType = innerReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        {
                            element = innerReader.Name;
                            break;
                        }
                    case XmlNodeType.Text:
                        {
                            switch (element)
                            {
                                case "objid":
                                    {
                                        db_class.objid = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                // Element names in XML are case-sensitive, so this branch matches
                                // nodeId and parentId with capital I, unlike the lowercase tags
                                // that XML_Node reads.
                                case "nodeId":
                                    {
                                        node.nodeId = innerReader.ReadContentAsInt();
                                        break;
                                    }
                                // The node is added as soon as parentId is read, so its nodeId has
                                // to come first. For example,
                                // <nodeId>4</nodeId><parentId>1</parentId> gives nodeId=4,
                                // parentId=1.
                                case "parentId":
                                    {
                                        node.parentId = innerReader.ReadContentAsInt();
                                        db_class.ArrLi_nody.Add(node);
                                        node = new DB_Node();
                                        break;
                                    }
                                case "field":
                                    {
                                        stringi.field = innerReader.Value;
                                        break;
                                    }
                                case "langid":
                                    {
                                        stringi.lang = innerReader.Value;
                                        break;
                                    }
                                // As in XML_ReadDrawing, the value tag closes the string record,
                                // so field and langid have to come before it.
                                case "value":
                                    {
                                        stringi.value = innerReader.Value;

                                        db_class.ArrLi_stringi.Add(stringi);
                                        stringi = new DB_Stringi();
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }

        }
        #endregion FunkcjeNiewykorzystaneWPasku
    }
}
