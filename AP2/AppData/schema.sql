-- The catalogue library: an SQLite file, encrypted with the password SQL.GetHaslo derives from
-- the library's registry code (REG\DataBase\<kod>). Its objects' files lie beside it in
-- objdata\<objid>\. Column order as DataBaseEdit's INSERTs (which name no columns) imply.
CREATE TABLE db_data (db_name TEXT, db_producer TEXT, db_code TEXT, db_version INTEGER, db_creadate TEXT);
CREATE TABLE db_user (user_login TEXT, user_passwd TEXT, user_last_sync DATETIME);
CREATE TABLE kkp_lang (langid INTEGER, name TEXT, abbr TEXT, priority INTEGER);
CREATE TABLE kkp_type (typeid INTEGER, class TEXT, renderable INTEGER, externals TEXT);
CREATE TABLE kkp_obj (objid INTEGER, created DATETIME, updated DATETIME, typeid INTEGER, priority INTEGER, active BOOLEAN, deleted BOOLEAN, producerid INTEGER);
CREATE TABLE kkp_string (langid INTEGER, objid INTEGER, field TEXT, value TEXT);
CREATE TABLE kkp_tree (nodeid INTEGER, parentid INTEGER, objid INTEGER, priority INTEGER);
CREATE TABLE obj_obj_link (objid INTEGER, linkid INTEGER, priority INTEGER);
CREATE TABLE obj_file_type (objid INTEGER, extension TEXT, name TEXT);
CREATE TABLE obj_file (objid INTEGER, filename TEXT, file_typeid INTEGER);
CREATE TABLE obj_drawing_type (objid INTEGER, apiname TEXT, priority INTEGER);
CREATE TABLE obj_drawing_platform (objid INTEGER, apiname TEXT);
CREATE TABLE obj_drawing_platform_version (objid INTEGER, platformid INTEGER, apiname TEXT);
CREATE TABLE obj_drawing (objid INTEGER, drawing_typeid INTEGER, platform_versionid INTEGER);
CREATE TABLE obj_imagegroup (objid INTEGER, dont_group BOOLEAN);
CREATE TABLE obj_td_unit (objid INTEGER, unit TEXT);
CREATE TABLE obj_td_param (objid INTEGER, techdataid INTEGER, value TEXT, td_unitid INTEGER);
CREATE TABLE obj_td_value (objid INTEGER, paramid INTEGER, unitid INTEGER);
CREATE TABLE calcs_param (objid INTEGER, calcid INTEGER, varname TEXT, type TEXT, constant TEXT, value TEXT);
CREATE TABLE calcs_param_constraint (objid INTEGER, paramid INTEGER, type TEXT, value TEXT);
CREATE TABLE calcs_action (objid INTEGER, calcid INTEGER, varname TEXT, equation TEXT, priority INTEGER);
CREATE TABLE calcs_template (objid INTEGER, calcid INTEGER);
CREATE TABLE calcs_template_row (objid INTEGER, templateid INTEGER);
