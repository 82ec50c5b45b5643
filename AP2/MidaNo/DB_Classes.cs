using System;
using System.Collections;

namespace MidaNo
{
    /// <summary>
    /// Identifies a tree node of a library: the node's Name and the database file it belongs to.
    /// </summary>
    public class IdentyficationParam
    {
        public string NodeID;
        public string DB_Path;
    }

    /// <summary>
    /// Tells Preview which mouse event a thumbnail button is wired for.
    /// </summary>
    public class ButtonEvent
    {
        public bool EventClick;
        public bool EventMove;
        public bool EventRightButton;
    }

    /// <summary>
    /// The web-service account: login data, the session and download token the service hands
    /// out, the login result code (1 ok, 0 no connection, -1/-3 refused, -2 no credentials) and
    /// the time of the last synchronisation.
    /// </summary>
    public class UserAccout
    {
        public string name;
        public string login;
        public string passwd;
        public string sessId;
        public string token;
        public int result;
        public DateTime lastSyncData;
    }

    /// <summary>
    /// Mail counters read from the service: the current ones, those of the previous reply, and
    /// the service time of the reply.
    /// </summary>
    public class DB_Mail
    {
        public int all;
        public int allUnread;
        public int last_all;
        public int last_Unread;
        public DateTime lastSyncTime;
    }

    /// <summary>
    /// One object of the service with its strings, tree nodes, links and drawings.
    /// </summary>
    public class DB_HeaderClass
    {
        public int objid;
        public int typeid;
        public int priority;
        public int userid;
        public string klasa;
        public DateTime DataTime_created;
        public DateTime DataTime_updated;
        public DateTime DataTime_deleted;
        public ArrayList ArrLi_stringi;
        public ArrayList ArrLi_nody;
        public ArrayList ArrLi_linki;
        public ArrayList ArrLi_drawing;
    }

    public class DB_Stringi
    {
        public string field;
        public string value;
        public string langid;
        public string lang;
    }

    public class DB_Node
    {
        public int nodeId;
        public int parentId;
        public int priority;
    }

    public class DB_LinkedTo
    {
        public int objid;
        public int priority;
    }

    public class DB_Drawing
    {
        public int drawingtypeid;
        public int platformid;
        public int platformversionid;
        public bool regenerate;
        public string filename;
        public int filetypid;
        public string path_thumb;
        public string path_full;
    }

    /// <summary>
    /// The service's dictionaries: languages, object types, drawing platforms, drawing types and
    /// file types.
    /// </summary>
    public class DB_Dictonary
    {
        public ArrayList arrl_langs;
        public ArrayList arrl_types;
        public ArrayList arrl_drawingPlatforms;
        public ArrayList arrl_drawingTypes;
        public ArrayList arrl_fileTypes;
    }

    public class DB_Langs
    {
        public int langid;
        public string name;
        public string abbr;
        public string priority;
    }

    public class DB_Types
    {
        public string typeid;
        public string typename;
        public string renderable;
        public string externals;
    }

    public class DB_fileTypes
    {
        public string objid;
        public string cad;
        public string extension;
        public ArrayList name;
    }

    public class DB_FileTypes_name
    {
        public string value;
        public string langid;
        public string lang;
    }

    public class DB_drawingTypes
    {
        public string objid;
        public string apiname;
        public ArrayList name;
    }

    public class DB_drawingTypes_name
    {
        public string value;
        public string langid;
        public string lang;
    }

    public class DB_drawingPlatforms
    {
        public string platformid;
        public string apiname;
        public ArrayList name;
        public ArrayList versions;
    }

    public class DB_drawingPlatforms_name
    {
        public string value;
        public string langid;
        public string lang;
    }

    public class DB_drawingPlatforms_versions
    {
        public string versionid;
        public string apiname;
    }
}
