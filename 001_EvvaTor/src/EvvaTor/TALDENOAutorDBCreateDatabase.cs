/*
 * Builds an empty SQLite author database. The file is created first, then the tables AUTOREN,
 * BEZIRKE, GRUPPEN and LAENDER, a joining view, and three unique indexes, one statement at a time
 * through BSWSQLite. The hierarchy Land, Bezirk, Gruppe, Autor is linked by BEZ_LND_ID, GRP_BEZ_ID
 * and AUT_GRP_ID. No foreign keys are declared, so only the view's join ties the levels together.
 * Any failure is rethrown as a plain Exception carrying the error message and the statement that
 * was running.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;

namespace EvvaTor
{
  public class TALDENOAutorCreateDatabase
  {
    public void createDatabase(string autorendb)
    {
      string sqlCommand = "";
      try
      {
        // File.Create overwrites an existing file, so any earlier database at this path is
        // emptied. Closing the handle at once lets SQLite open the file.
        File.Create(autorendb).Close();
        // New=FALSE fits here because the file already exists from the previous line.
        string connString="Data Source=" + autorendb + ";New=FALSE;UTF8Encoding=True;Version=3";
        
        BSWSQLite conn = new BSWSQLite(autorendb, connString);

        // In SQLite an integer PRIMARY KEY column is the rowid alias. The varchar lengths are not
        // enforced, so the 8-character date columns and the 5-character PLZ are conventions only.
        sqlCommand ="CREATE TABLE AUTOREN " +
                    "(AUT_ID integer PRIMARY KEY," +
                    "AUT_GRP_ID integer NOT NULL," +
                    "AUT_NR integer NOT NULL," +
                    "AUT_ANREDE varchar(32),"+
                    "AUT_TITEL varchar(32),"+
                    "AUT_VNAME varchar(64)," +        
                    "AUT_NAME1 varchar(64) NOT NULL,"+
                    "AUT_NAME2 varchar(64)," +
                    "AUT_STRASSE varchar(64)," +
                    "AUT_LAND varchar(3)," +
                    "AUT_PLZ varchar(5)," +
                    "AUT_ORT varchar(64)," +
                    "AUT_ORT2 varchar(64)," +
                    "AUT_TEL1 varchar(32)," +
                    "AUT_FAX varchar(32)," +
                    "AUT_MOBIL varchar(32)," +
                    "AUT_EMAIL varchar(128)," + 
                    "AUT_CHANGE_DATE varchar(8)," +
                    "AUT_GEBURTSDATUM varchar(8)," +
                    "AUT_DEL_DATE varchar(8))";
        conn.executeCommand(sqlCommand);

        // A Bezirk points to its Land by the text code BEZ_LND_ID, not by a number. The tab
        // characters inside the string are plain SQL whitespace.
        sqlCommand = 
                    "CREATE TABLE BEZIRKE" +
                    "(BEZ_ID integer PRIMARY KEY," +
                    "BEZ_LND_ID varchar(3) NOT NULL," +
                    "BEZ_NR integer," +
                    "BEZ_NAME varchar(64)," +
                    "BEZ_ANREDE varchar(32)," +
                    "BEZ_TITEL varchar(32)," +
                    "BEZ_VNAME varchar(64)," +
                    "\tBEZ_NAME1 varchar(64) NOT NULL," +
                    "\tBEZ_NAME2 varchar(64)," +
                    "\tBEZ_STRASSE varchar(64)," +
                    "BEZ_LAND varchar(3)," +
                    "BEZ_PLZ varchar(5)," +
                    "BEZ_ORT varchar(64)," +
                    "BEZ_ORT2 varchar(64)," +
                    "BEZ_TEL1 varchar(32)," +
                    "BEZ_FAX varchar(32)," +
                    "BEZ_MOBIL varchar(32)," +
                    "BEZ_EMAIL varchar(128))";
        conn.executeCommand(sqlCommand);

        sqlCommand = 
                    "CREATE TABLE GRUPPEN " +
                     "(GRP_ID integer PRIMARY KEY," +
                     "GRP_BEZ_ID integer NOT NULL," +
                     "GRP_NR integer," +
                     "GRP_NAME varchar(64)," +
                     "GRP_ANREDE varchar(32),"+
                     "GRP_TITEL varchar(32)," +
                     "GRP_VNAME varchar(64)," +
                     "GRP_NAME1 varchar(64) NOT NULL," +
                     "GRP_NAME2 varchar(64)," +
                     "GRP_STRASSE varchar(64)," +
                     "GRP_LAND varchar(3)," +
                     "GRP_PLZ varchar(5)," +
                     "GRP_ORT varchar(64)," +
                     "GRP_ORT2 varchar(64)," +
                     "GRP_TEL1 varchar(32)," +
                     "GRP_FAX varchar(32)," +
                     "GRP_MOBIL varchar(32)," +
                     "GRP_EMAIL varchar(128))";
        conn.executeCommand(sqlCommand);


        // Laender are keyed by a text code of up to 3 characters, which is the value BEZ_LND_ID
        // and the view's join use.
        sqlCommand = 
                    "CREATE TABLE LAENDER" +
                    "(LND_ID varchar(3) PRIMARY KEY," +
                    "LND_NAME varchar(32)," +
                    "LND_ANREDE varchar(32)," +
                    "LND_TITEL varchar(32)," +
                    "LND_VNAME varchar(64)," +
                    "LND_NAME1 varchar(64) NOT NULL," +
                    "LND_NAME2 varchar(64)," +
                    "LND_STRASSE varchar(64)," +
                    "LND_LAND varchar(3)," +
                    "LND_PLZ varchar(5)," +
                    "LND_ORT varchar(64)," +
                    "LND_ORT2 varchar(64)," +
                    "LND_TEL1 varchar(32)," +
                    "LND_FAX varchar(32)," +
                    "LND_MOBIL varchar(32)," +
                    "LND_EMAIL varchar(128)"+
                    "\t)";
        conn.executeCommand(sqlCommand);

          // The comma join with WHERE is an inner join, so an author whose group, district or
          // country row is missing does not appear in the view.
          sqlCommand =
                    "CREATE VIEW AUTOREN_VIEW AS " +
                    "SELECT AUT_ID, AUT_GRP_ID, AUT_NR, AUT_ANREDE, AUT_TITEL, AUT_VNAME, AUT_NAME1, " +
                    "AUT_NAME2,AUT_LAND, AUT_STRASSE, AUT_PLZ, AUT_ORT, AUT_ORT2, " +
                    "GRP_NR, GRP_NAME,LND_ID,LND_NAME,BEZ_ID,BEZ_NR, BEZ_NAME,BEZ_LND_ID, " + 
                    "AUT_TEL1, AUT_FAX, AUT_MOBIL, AUT_EMAIL,AUT_CHANGE_DATE, AUT_GEBURTSDATUM,AUT_DEL_DATE " +
                    "FROM AUTOREN, GRUPPEN, BEZIRKE, LAENDER WHERE AUT_GRP_ID=GRP_ID AND GRP_BEZ_ID=BEZ_ID AND BEZ_LND_ID=LND_ID";
          conn.executeCommand(sqlCommand);

          // An author number is unique within a group only. For example, (AUT_NR 5, group 12) and
          // (5, 13) can both exist, but a second (5, 12) insert fails.
          sqlCommand =
                    "CREATE UNIQUE INDEX AUTOREN_INDEX ON AUTOREN (AUT_NR, AUT_GRP_ID)";
          conn.executeCommand(sqlCommand);

          // District numbers are unique per country.
          sqlCommand =
                    "CREATE UNIQUE INDEX BEZIRK_INDEX ON BEZIRKE(BEZ_NR, BEZ_LND_ID)";
          conn.executeCommand(sqlCommand);

          // Group numbers are unique per district.
          sqlCommand =
                    "CREATE UNIQUE INDEX GRUPPEN_INDEX ON GRUPPEN (GRP_NR, GRP_BEZ_ID)";
          conn.executeCommand(sqlCommand);

          conn.close();
      }
      catch (Exception ex)
      {
        // sqlCommand holds the last statement attempted. It is still empty if the failure happened
        // while creating the file or the connection.
        throw new Exception("Create TALDENOAutorDB\n" + ex.Message+"\n"+sqlCommand);
      }
    }
  }
}
