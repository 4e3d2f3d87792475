/*
 * Gives the program its SQLite storage for a four-level hierarchy: LAENDER rows own BEZIRKE, which
 * own GRUPPEN, which own AUTOREN. Every method builds a SQL string by concatenation, passes text
 * values through sqlText to double their single quotes, and hands the statement to the one
 * BSWSQLite wrapper held in the sqlite field; reads come back as DataTables. The remove methods
 * take a TALDENOData object so they can look up cached child ID lists. They cascade deletes down
 * the hierarchy by hand inside a named transaction, and removeBezirk and removeGruppe also delete
 * a parent that their removal leaves empty. importXml reads an XML file into a DataTable and
 * routes it by table number to one of four row-by-row insert-or-replace loops.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace EvvaTor
{
  /// <summary>
  /// Each public method rethrows whatever the wrapper or its own checks raise, so callers must
  /// handle every failure. No method opens a connection of its own; all of them go through the
  /// sqlite field.
  /// </summary>
  public class BSWdb
  {
    /// <summary>
    /// The only database handle. It is set once in the constructor and used by every method,
    /// including the close() calls in clear, the import loops and CloseDB.
    /// </summary>
    private BSWSQLite sqlite;
    /// <summary>
    /// Opens the wrapper on the given database file path. Any failure from BSWSQLite propagates to
    /// the caller, so no BSWdb object is created.
    /// </summary>
    public BSWdb(string autorenDbfile)
    {
      try
      {
        sqlite = new BSWSQLite(autorenDbfile);
      }
      catch(Exception e)
      {
        throw e;
      }
    }

    /// <summary>
    /// Turns any value into the content of a SQL string literal by doubling each single quote, e.g.
    /// O'Brien becomes O''Brien, so the quote cannot end the literal early. Convert.ToString gives
    /// an empty string for null and DBNull, so missing cells are written as ''. Callers still add
    /// the surrounding quotes themselves.
    /// </summary>
    private static string sqlText(object value)
    {
      return Convert.ToString(value).Replace("'", "''");
    }

    public DataTable getLaender()
    {
      try
      {
        // Returns every LAENDER row ordered by LND_ID; getLandByID and getLandByName fetch a
        // single row instead.
        string sqlString = "select * from LAENDER order by LND_ID";
        return sqlite.executeQuery(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public TALDENOLand getLandByID(string id)
    {
      try
      {
        string sqlString = "select * from LAENDER where LND_ID='" + sqlText(id) + "'";
        DataTable dt = sqlite.executeQuery(sqlString);
        // Only the first matching row is wrapped, and a null result is treated the same as an
        // empty one. The throw below lies inside the try, so the catch rethrows it and the caller
        // receives this not-found message.
        if(dt != null && dt.Rows.Count > 0)
        {
          return new TALDENOLand(dt.Rows[0]);
        }
        throw new Exception("Kein Land mit ID " + id + " gefunden!");
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public TALDENOLand getLandByName(string name)
    {
      try
      {
        // Matches the name exactly as it is stored in LND_NAME. If several countries share a name,
        // only the first row returned is used.
        string sqlString = "select * from LAENDER where LND_NAME='" + sqlText(name) + "'";
        DataTable dt = sqlite.executeQuery(sqlString);
        if(dt != null && dt.Rows.Count > 0)
        {
          return new TALDENOLand(dt.Rows[0]);
        }
        throw new Exception("Kein Land " + name + " gefunden!");
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    /// <summary>
    /// Deletes a country with its districts, groups and authors in one transaction named LANDDEL.
    /// The author and group deletes reach only the IDs listed in land.BezirkeIDs and in each
    /// district's GruppenIDs as looked up through taldeno, whereas the BEZIRKE and LAENDER deletes
    /// match on the land ID itself.
    /// </summary>
    public void removeLand(TALDENOLand land, TALDENOData taldeno)
    {
      try
      {
        sqlite.executeCommand("BEGIN TRANSACTION LANDDEL");
        // The order runs from the bottom up: the authors of each group, then the groups of each
        // district, then the districts, then the country.
        foreach (long id in land.BezirkeIDs)
        {
          // getBezirkByID is called for every listed district, so any failure there lands in the
          // catch and rolls the whole deletion back.
          TALDENOBezirk bez = taldeno.getBezirkByID(id);
          foreach (long gid in bez.GruppenIDs)
          {
            sqlite.executeCommand("delete from AUTOREN where AUT_GRP_ID=" + gid);
          }
          sqlite.executeCommand("delete from GRUPPEN where GRP_BEZ_ID=" + id);
        }
        sqlite.executeCommand("delete from BEZIRKE where BEZ_LND_ID='" + sqlText(land.ID) + "'");
        sqlite.executeCommand("delete from LAENDER where LND_ID='" + sqlText(land.ID) + "'");
        sqlite.executeCommand("COMMIT TRANSACTION LANDDEL");
      }
      catch(Exception e)
      {
        // Undoes every delete made since BEGIN, so a failure part way through leaves the hierarchy
        // as it was; the original exception is then rethrown.
        sqlite.executeCommand("ROLLBACK TRANSACTION LANDDEL");
        throw e;
      }
    }
    public void saveLand(TALDENOLand land)
    {
      try
      {
      // Inserts by position without a column list, so the 16 values must follow the LAENDER column
      // order: the ID, the name, the contact fields, then Tel, Fax, Mobil and Email, the same
      // columns named in updateLand. This is a plain insert, unlike the insert or replace used by
      // the import path.
      string sqlString = "insert into LAENDER values('" + sqlText(land.ID) + "','" 
                                                        + sqlText(land.Landname) + "','" 
                                                        + sqlText(land.Anrede) + "','" 
                                                        + sqlText(land.Titel) + "','" 
                                                        + sqlText(land.Vorname) + "','" 
                                                        + sqlText(land.Name1) + "','"
                                                        + sqlText(land.Name2) + "','"
                                                        + sqlText(land.Strasse) + "','"
                                                        + sqlText(land.Landcode) + "','"
                                                        + sqlText(land.Plz) + "','"
                                                        + sqlText(land.Ort) + "','"
                                                        + sqlText(land.Ort2) + "','"
                                                        + sqlText(land.Tel) + "','"
                                                        + sqlText(land.Fax) + "','"
                                                        + sqlText(land.Mobil) + "','"
                                                        + sqlText(land.Email) + "')";
      sqlite.executeCommand(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public void updateLand(TALDENOLand land)
    {
      try
      {
        // Rewrites every column except LND_ID, which only selects the row. If no row has that ID,
        // SQLite changes nothing and the update does not fail.
        string sqlString = "update LAENDER set "  + "LND_NAME='" + sqlText(land.Landname) + "'"
                                                  + ",LND_ANREDE='" + sqlText(land.Anrede) + "'"
                                                  + ",LND_TITEL='" + sqlText(land.Titel) + "'"
                                                  + ",LND_VNAME='" + sqlText(land.Vorname) + "'"
                                                  + ",LND_NAME1='" + sqlText(land.Name1) + "'"
                                                  + ",LND_NAME2='" + sqlText(land.Name2) + "'"
                                                  + ",LND_STRASSE='" + sqlText(land.Strasse) + "'"
                                                  + ",LND_LAND='" + sqlText(land.Landcode) + "'"
                                                  + ",LND_PLZ='" + sqlText(land.Plz) + "'"
                                                  + ",LND_ORT='" + sqlText(land.Ort) + "'"
                                                  + ",LND_ORT2='" + sqlText(land.Ort2) + "'"
                                                  + ",LND_TEL1='" + sqlText(land.Tel) + "'"
                                                  + ",LND_FAX='" + sqlText(land.Fax) + "'"
                                                  + ",LND_MOBIL='" + sqlText(land.Mobil) + "'"
                                                  + ",LND_EMAIL='" + sqlText(land.Email) + "'"
                                                  + " where LND_ID='" + sqlText(land.ID) + "'";
        sqlite.executeCommand(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    /// <summary>
    /// Deletes one district with its groups and authors inside transaction BEZDEL. It also deletes
    /// the owning country when that country lists this district as its only one.
    /// </summary>
    public void removeBezirk(TALDENOBezirk bezirk, TALDENOData taldeno)
    {
      try
      {
        // Every delete below forms one unit: either all of them commit or the catch rolls them all
        // back.
        sqlite.executeCommand("BEGIN TRANSACTION BEZDEL");
        foreach (long id in bezirk.GruppenIDs)
        {
          sqlite.executeCommand("delete from AUTOREN where AUT_GRP_ID=" + id);
        }
        sqlite.executeCommand("delete from GRUPPEN where GRP_BEZ_ID=" + bezirk.ID);
        sqlite.executeCommand("delete from BEZIRKE where BEZ_ID=" + bezirk.ID);
        // The land comes from taldeno rather than from a fresh query. A count of exactly 1 in its
        // BezirkeIDs is taken to mean that this district was its last; with 2 or more listed, the
        // country stays.
        TALDENOLand land = taldeno.getLandByID(bezirk.LandID);
        if (land.BezirkeIDs.Count == 1)
        {
          sqlite.executeCommand("delete from LAENDER where LND_ID='" + sqlText(land.ID) + "'");
        }
        sqlite.executeCommand("COMMIT TRANSACTION BEZDEL");
      }
      catch(Exception e)
      {
        sqlite.executeCommand("ROLLBACK TRANSACTION BEZDEL");
        throw e;
      }
    }
    public DataTable getBezirke()
    {
      try
      {
        // Returns all districts regardless of country, in BEZ_ID order.
        return sqlite.executeQuery("select * from BEZIRKE order by BEZ_ID");
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public void saveBezirk(TALDENOBezirk bezirk)
    {
      try
      {
        // A positional insert of 18 values. ID and Nummer are written as bare numbers, while
        // LandID and the 15 text fields are written as escaped quoted literals. For example, ID 12
        // in country DE with Nummer 3 begins values(12,'DE',3,'.
        string sqlString = "insert into BEZIRKE values(" + bezirk.ID + ",'" 
                                                         + sqlText(bezirk.LandID) + "',"
                                                         + bezirk.Nummer + ",'"
                                                         + sqlText(bezirk.Name) + "','" 
                                                         + sqlText(bezirk.Anrede) + "','"
                                                         + sqlText(bezirk.Titel) + "','"
                                                         + sqlText(bezirk.Vorname) + "','"
                                                         + sqlText(bezirk.Name1) + "','"
                                                         + sqlText(bezirk.Name2) + "','"
                                                         + sqlText(bezirk.Strasse) + "','"
                                                         + sqlText(bezirk.Landcode) + "','"
                                                         + sqlText(bezirk.Plz) + "','"
                                                         + sqlText(bezirk.Ort) + "','"
                                                         + sqlText(bezirk.Ort2) + "','"
                                                         + sqlText(bezirk.Tel) + "','"
                                                         + sqlText(bezirk.Fax) + "','"
                                                         + sqlText(bezirk.Mobil) + "','"
                                                         + sqlText(bezirk.Email) + "')";
     sqlite.executeCommand(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public void updateBezirk(TALDENOBezirk bezirk)
    {
      try
      {
        // Moves the district to another country when LandID has changed, and rewrites all other
        // columns. BEZ_ID is used only in the where clause, written as a quoted literal.
        string sqlString = "update BEZIRKE set BEZ_LND_ID='" + sqlText(bezirk.LandID) + "'"
                                               + ",BEZ_NR=" + bezirk.Nummer + ""
                                               + ",BEZ_NAME='" + sqlText(bezirk.Name) + "'"
                                               + ",BEZ_ANREDE='" + sqlText(bezirk.Anrede) + "'"
                                               + ",BEZ_TITEL='" + sqlText(bezirk.Titel) + "'"
                                               + ",BEZ_VNAME='" + sqlText(bezirk.Vorname) + "'"
                                               + ",BEZ_NAME1='" + sqlText(bezirk.Name1) + "'"
                                               + ",BEZ_NAME2='" + sqlText(bezirk.Name2) + "'"
                                               + ",BEZ_STRASSE='" + sqlText(bezirk.Strasse) + "'"
                                               + ",BEZ_LAND='" + sqlText(bezirk.Landcode) + "'"
                                               + ",BEZ_PLZ='" + sqlText(bezirk.Plz) + "'"
                                               + ",BEZ_ORT='" + sqlText(bezirk.Ort) + "'"
                                               + ",BEZ_ORT2='" + sqlText(bezirk.Ort2) + "'"
                                               + ",BEZ_TEL1='" + sqlText(bezirk.Tel) + "'"
                                               + ",BEZ_FAX='" + sqlText(bezirk.Fax) + "'"
                                               + ",BEZ_MOBIL='" + sqlText(bezirk.Mobil) + "'"
                                               + ",BEZ_EMAIL='" + sqlText(bezirk.Email) + "'"
                                               + " where BEZ_ID='" + bezirk.ID + "'";
        sqlite.executeCommand(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public DataTable getGruppenByBezID(long bezid)
    {
      try
      {
        // Compares GRP_BEZ_ID with a quoted value, e.g. bezid 7 gives where GRP_BEZ_ID='7'. Rows
        // come back in GRP_ID order.
        string sqlString = "select * from GRUPPEN where GRP_BEZ_ID='" + bezid + "' order by GRP_ID";
        return sqlite.executeQuery(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public DataTable getGruppen()
    {
      try
      {
        // Returns every group of every district, ordered by GRP_ID.
        string sqlString = "select * from GRUPPEN  order by GRP_ID";
        return sqlite.executeQuery(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    /// <summary>
    /// Deletes one group and its authors in transaction GRPDEL, then climbs the hierarchy. If the
    /// district listed this group as its only one, the district goes too, and if that district was
    /// in turn its country's only listed district, the country is deleted as well.
    /// </summary>
    public void removeGruppe(TALDENOGruppe gruppe, TALDENOData taldeno)
    {
      try
      {
        sqlite.executeCommand("BEGIN TRANSACTION GRPDEL");
        sqlite.executeCommand("delete from AUTOREN where AUT_GRP_ID=" + gruppe.ID);
        sqlite.executeCommand("delete from GRUPPEN where GRP_ID=" + gruppe.ID);
        TALDENOBezirk bez = taldeno.getBezirkByID(gruppe.BezirkID);
        // The counts come from taldeno's cached ID lists, and a count of 1 means the group just
        // removed was the only one. Example: a district whose GruppenIDs is [5], in a land whose
        // BezirkeIDs is [2]; removing group 5 also deletes district 2 and that land.
        if (bez.GruppenIDs.Count == 1)
        {
          sqlite.executeCommand("delete from BEZIRKE where BEZ_ID=" + bez.ID);
          TALDENOLand land = taldeno.getLandByID(bez.LandID);
          if (land.BezirkeIDs.Count == 1)
          {
            sqlite.executeCommand("delete from LAENDER where LND_ID='" + sqlText(land.ID) + "'");
          }
        }
        sqlite.executeCommand("COMMIT TRANSACTION GRPDEL");
      }
      catch(Exception e)
      {
        sqlite.executeCommand("ROLLBACK TRANSACTION GRPDEL");
        throw e;
      }
    }

    public void saveGruppe(TALDENOGruppe gruppe)
    {
      try
      {
        // A positional insert of 18 values into GRUPPEN. ID, BezirkID and Nummer go in as bare
        // numbers, and the 15 text fields as escaped quoted literals.
        string sqlString = "insert into GRUPPEN values(" + gruppe.ID + ","
                                                         + gruppe.BezirkID + ","
                                                         + gruppe.Nummer + ",'" 
                                                         + sqlText(gruppe.Name) + "','" 
                                                         + sqlText(gruppe.Anrede) + "','"
                                                         + sqlText(gruppe.Titel) + "','"
                                                         + sqlText(gruppe.Vorname) + "','"
                                                         + sqlText(gruppe.Name1) + "','"
                                                         + sqlText(gruppe.Name2) + "','"
                                                         + sqlText(gruppe.Strasse) + "','"
                                                         + sqlText(gruppe.Landcode) + "','"
                                                         + sqlText(gruppe.Plz) + "','"
                                                         + sqlText(gruppe.Ort) + "','"
                                                         + sqlText(gruppe.Ort2) + "','"
                                                         + sqlText(gruppe.Tel) + "','"
                                                         + sqlText(gruppe.Fax) + "','"
                                                         + sqlText(gruppe.Mobil) + "','"
                                                         + sqlText(gruppe.Email) + "')";
     sqlite.executeCommand(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public void updateGruppe(TALDENOGruppe gruppe)
    {
      try
      {
        // Can move the group to another district through GRP_BEZ_ID; the group's own ID only
        // selects the row.
        string sqlString = "update GRUPPEN set GRP_BEZ_ID='" + gruppe.BezirkID + "'"
                                              + ",GRP_NR=" + gruppe.Nummer + ""
                                              + ",GRP_NAME='" + sqlText(gruppe.Name) + "'"
                                              + ",GRP_ANREDE='" + sqlText(gruppe.Anrede) + "'"
                                              + ",GRP_TITEL='" + sqlText(gruppe.Titel) + "'"
                                              + ",GRP_VNAME='" + sqlText(gruppe.Vorname) + "'"
                                              + ",GRP_NAME1='" + sqlText(gruppe.Name1) + "'"
                                              + ",GRP_NAME2='" + sqlText(gruppe.Name2) + "'"
                                              + ",GRP_STRASSE='" + sqlText(gruppe.Strasse) + "'"
                                              + ",GRP_LAND='" + sqlText(gruppe.Landcode) + "'"
                                              + ",GRP_PLZ='" + sqlText(gruppe.Plz) + "'"
                                              + ",GRP_ORT='" + sqlText(gruppe.Ort) + "'"
                                              + ",GRP_ORT2='" + sqlText(gruppe.Ort2) + "'"
                                              + ",GRP_TEL1='" + sqlText(gruppe.Tel) + "'"
                                              + ",GRP_FAX='" + sqlText(gruppe.Fax) + "'"
                                              + ",GRP_MOBIL='" + sqlText(gruppe.Mobil) + "'"
                                              + ",GRP_EMAIL='" + sqlText(gruppe.Email) + "'"
                                              + " where GRP_ID='" + gruppe.ID + "'";
        sqlite.executeCommand(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public DataTable getAutorenByBezirkID(long id)
    {
      try
      {
        // Reads AUTOREN_VIEW, which carries district, group and author columns side by side.
        // Authors of one district therefore come back sorted by group number first, then by author
        // number.
        string sqlString = "select * from AUTOREN_VIEW where BEZ_ID=" + id + " order by GRP_NR, AUT_NR";
        return sqlite.executeQuery(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public DataTable getAutoren()
    {
      try
      {
        // Returns all rows of AUTOREN_VIEW with no order clause, so the row order is whatever
        // SQLite returns.
        string sqlString = "select * from AUTOREN_VIEW";
        return sqlite.executeQuery(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public DataTable getAutorenByLandID(string id)
    {
      try
      {
        // Sorts by district number, then group number, then author number, so a whole country is
        // listed in hierarchy order.
        string sqlString = "select * from AUTOREN_VIEW where LND_ID='" + sqlText(id) + "' order by BEZ_NR, GRP_NR, AUT_NR";
        return sqlite.executeQuery(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public DataTable getAutorenByGrpID(long grpid, TALDENOData.SortColumn sortitem)
    {
      try
      {
        string order;
        // Only SortColumn.Name sorts by AUT_NAME; every other value falls back to sorting by
        // author number.
        if(sortitem == TALDENOData.SortColumn.Name)
        {
          order = " order by AUT_NAME ";
        }
        else
        {
          order = " order by AUT_NR";
        }
        string sqlString = "select * from AUTOREN_VIEW where AUT_GRP_ID='" + grpid + "' " + order;
        return sqlite.executeQuery(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    
    public void deleteAutorByID(long id)
    {
      try
      {
        // Removes one author row by ID alone, with no transaction and no parent cleanup, unlike
        // removeGruppe.
        string sqlString = "delete from AUTOREN where AUT_ID=" + id;
        sqlite.executeCommand(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public void saveAutor(TALDENOAutor autor)
    {
      try
      {
        // Names its 20 columns explicitly, so the physical column order of AUTOREN does not matter
        // here. AUT_NR is written as quoted text, the two date strings come from the author object
        // without passing through sqlText, and AUT_DEL_DATE is always set to an empty string.
        string sqlString = "insert into AUTOREN (AUT_ID, AUT_GRP_ID, AUT_NR, AUT_ANREDE, AUT_TITEL, AUT_VNAME, AUT_NAME1, AUT_NAME2," +
                                               "AUT_STRASSE,AUT_LAND,AUT_PLZ,AUT_ORT,AUT_ORT2,AUT_TEL1,AUT_FAX,AUT_MOBIL,AUT_EMAIL," +
                                               "AUT_CHANGE_DATE,AUT_GEBURTSDATUM,AUT_DEL_DATE) values (" 
                                               + autor.ID + "," 
                                               + autor.GruppenID + ",'"                                
                                               + sqlText(autor.Nummer) + "','" 
                                               + sqlText(autor.Anrede) + "','" 
                                               + sqlText(autor.Titel) + "','"
                                               + sqlText(autor.Vorname) + "','"
                                               + sqlText(autor.Name1) + "','"
                                               + sqlText(autor.Name2) + "','"
                                               + sqlText(autor.Strasse) + "','"
                                               + sqlText(autor.Landcode) + "','"
                                               + sqlText(autor.Plz) + "','"
                                               + sqlText(autor.Ort) + "','"
                                               + sqlText(autor.Ort2) + "','"
                                               + sqlText(autor.Tel) + "','"
                                               + sqlText(autor.Fax) + "','"
                                               + sqlText(autor.Mobil) + "','"
                                               + sqlText(autor.Email) + "','"
                                               + autor.ChangeDateAsString + "','"
                                               + autor.GeburtstagAsDBString + "','')";
      sqlite.executeCommand(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }
    public void updateAutor(TALDENOAutor autor)
    {
      try
      {
        // Rewrites every column except AUT_ID and resets AUT_DEL_DATE to an empty string, the same
        // value a fresh insert by saveAutor writes.
        string sqlString = "update AUTOREN set AUT_GRP_ID=" + autor.GruppenID 
                                              + ",AUT_NR='" + sqlText(autor.Nummer) + "'"
                                              + ",AUT_ANREDE='" + sqlText(autor.Anrede) + "'"
                                              + ", AUT_TITEL='" + sqlText(autor.Titel) + "'"
                                              + ", AUT_VNAME='" + sqlText(autor.Vorname) + "'"
                                              + ", AUT_NAME1='" + sqlText(autor.Name1) + "'"
                                              + ", AUT_NAME2='" + sqlText(autor.Name2) + "'"
                                              + ", AUT_STRASSE='" + sqlText(autor.Strasse) + "'"
                                              + ", AUT_LAND='" + sqlText(autor.Landcode) + "'"
                                              + ", AUT_PLZ='" + sqlText(autor.Plz) + "'"
                                              + ", AUT_ORT='" + sqlText(autor.Ort) + "'"
                                              + ", AUT_ORT2='" + sqlText(autor.Ort2) + "'"
                                              + ", AUT_TEL1='" + sqlText(autor.Tel) + "'"
                                              + ", AUT_FAX='" + sqlText(autor.Fax) + "'"
                                              + ", AUT_MOBIL='" + sqlText(autor.Mobil) + "'"
                                              + ", AUT_EMAIL='" + sqlText(autor.Email) + "'"
                                              + ", AUT_CHANGE_DATE='" + autor.ChangeDateAsString + "'"
                                              + ", AUT_GEBURTSDATUM='" + autor.GeburtstagAsDBString + "'"
                                              + ", AUT_DEL_DATE=''"
                                              + " where AUT_ID=" + autor.ID;
        sqlite.executeCommand(sqlString);
      }
      catch(Exception e)
      {
        throw e;
      }
    }

    /// <summary>
    /// Loads the whole file into a DataTable first, then dispatches on tablenr: 1 is LAENDER, 2
    /// BEZIRKE, 3 GRUPPEN and 4 AUTOREN. Any other number reads the file and imports nothing. Each
    /// import maps XML columns by position, not by name.
    /// </summary>
    public void importXml(string xmlfilename, int tablenr)
    {
      try
      {
        DataTable dt = new DataTable();
        dt.ReadXml(xmlfilename);
        switch (tablenr)
        {
          case 1:
            this.importLaender(dt);
            break;
          case 2:
            this.importBezirke(dt);
            break;
          case 3:
            this.importGruppen(dt);
            break;
          case 4:
            this.importAutoren(dt);
            break;
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    private void importLaender(DataTable dt)
    {
      string sqlString;
      try
      {
        // Runs one insert or replace per XML row, so a row that conflicts with an existing key
        // overwrites it instead of failing. Columns 0 to 15 are copied in order; a table with
        // fewer than 16 columns throws IndexOutOfRangeException on the first row.
        foreach (DataRow dr in dt.Rows)
        {
          sqlString = "insert or replace into LAENDER values ('" + sqlText(dr.ItemArray[0]) + "','"
                                                        + sqlText(dr.ItemArray[1]) + "','"
                                                        + sqlText(dr.ItemArray[2]) + "','"
                                                        + sqlText(dr.ItemArray[3]) + "','"
                                                        + sqlText(dr.ItemArray[4]) + "','"
                                                        + sqlText(dr.ItemArray[5]) + "','"
                                                        + sqlText(dr.ItemArray[6]) + "','"
                                                        + sqlText(dr.ItemArray[7]) + "','"
                                                        + sqlText(dr.ItemArray[8]) + "','"
                                                        + sqlText(dr.ItemArray[9]) + "','"
                                                        + sqlText(dr.ItemArray[10]) + "','"
                                                        + sqlText(dr.ItemArray[11]) + "','"
                                                        + sqlText(dr.ItemArray[12]) + "','"
                                                        + sqlText(dr.ItemArray[13]) + "','"
                                                        + sqlText(dr.ItemArray[14]) + "','"
                                                        + sqlText(dr.ItemArray[15]) + "')";
          sqlite.executeCommand(sqlString);
          sqlite.close();
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    private void importBezirke(DataTable dt)
    {
      try
      {
        foreach (DataRow dr in dt.Rows)
        {
          // The ID in column 0 and the number in column 2 are parsed as long, and text that does
          // not parse leaves 0, e.g. an empty cell gives bezid 0. All 18 values, numbers included,
          // are written as quoted literals.
          long bezid = 0;
          long bezNr = 0;
          long.TryParse(dr.ItemArray[0].ToString(), out bezid);
          long.TryParse(dr.ItemArray[2].ToString(), out bezNr);
          string sqlString = "insert or replace into BEZIRKE values ('" + bezid + "','"
                                                        + sqlText(dr.ItemArray[1]) + "','"
                                                        + bezNr + "','"
                                                        + sqlText(dr.ItemArray[3]) + "','"
                                                        + sqlText(dr.ItemArray[4]) + "','"
                                                        + sqlText(dr.ItemArray[5]) + "','"
                                                        + sqlText(dr.ItemArray[6]) + "','"
                                                        + sqlText(dr.ItemArray[7]) + "','"
                                                        + sqlText(dr.ItemArray[8]) + "','"
                                                        + sqlText(dr.ItemArray[9]) + "','"
                                                        + sqlText(dr.ItemArray[10]) + "','"
                                                        + sqlText(dr.ItemArray[11]) + "','"
                                                        + sqlText(dr.ItemArray[12]) + "','"
                                                        + sqlText(dr.ItemArray[13]) + "','"
                                                        + sqlText(dr.ItemArray[14]) + "','"
                                                        + sqlText(dr.ItemArray[15]) + "','"
                                                        + sqlText(dr.ItemArray[16]) + "','"
                                                        + sqlText(dr.ItemArray[17]) + "')";
          sqlite.executeCommand(sqlString);
          sqlite.close();
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    private void importGruppen(DataTable dt)
    {
      try
      {
        foreach (DataRow dr in dt.Rows)
        {
          // Columns 0, 1 and 2 hold the group ID, district ID and number. Each is parsed with
          // TryParse and becomes 0 when it cannot be parsed, so a group with an unreadable
          // district reference is stored under district 0.
          long id = 0;
          long nr = 0;
          long bezid = 0;
          long.TryParse(dr.ItemArray[0].ToString(), out id);
          long.TryParse(dr.ItemArray[1].ToString(), out bezid);
          long.TryParse(dr.ItemArray[2].ToString(), out nr);
          string sqlString = "insert or replace into GRUPPEN values ('" + id + "','"
                                                        + bezid + "','"
                                                        + nr + "','"
                                                        + sqlText(dr.ItemArray[3]) + "','"
                                                        + sqlText(dr.ItemArray[4]) + "','"
                                                        + sqlText(dr.ItemArray[5]) + "','"
                                                        + sqlText(dr.ItemArray[6]) + "','"
                                                        + sqlText(dr.ItemArray[7]) + "','"
                                                        + sqlText(dr.ItemArray[8]) + "','"
                                                        + sqlText(dr.ItemArray[9]) + "','"
                                                        + sqlText(dr.ItemArray[10]) + "','"
                                                        + sqlText(dr.ItemArray[11]) + "','"
                                                        + sqlText(dr.ItemArray[12]) + "','"
                                                        + sqlText(dr.ItemArray[13]) + "','"
                                                        + sqlText(dr.ItemArray[14]) + "','"
                                                        + sqlText(dr.ItemArray[15]) + "','"
                                                        + sqlText(dr.ItemArray[16]) + "','"
                                                        + sqlText(dr.ItemArray[17]) + "')";
          sqlite.executeCommand(sqlString);
          sqlite.close();
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    private void importAutoren(DataTable dt)
    {
      try
      {
        foreach (DataRow dr in dt.Rows)
        {
          // Expects at least 19 XML columns: 0 to 2 are the numeric ID, group ID and number, 3 to
          // 16 are text, 17 is the change date and 18 is the birth date. Both dates are filtered
          // through checkdbdate, and the last value written is the literal '0'.
          long id = 0;
          long nr = 0;
          long grpid = 0;
          long.TryParse(dr.ItemArray[0].ToString(), out id);
          long.TryParse(dr.ItemArray[1].ToString(), out grpid);
          long.TryParse(dr.ItemArray[2].ToString(), out nr);
          string aut_change = this.checkdbdate(dr.ItemArray[17].ToString());
          string aut_geburt = this.checkdbdate(dr.ItemArray[18].ToString());
          string sqlString = "insert or replace into AUTOREN values ('" + id + "','"
                                                        + grpid + "','"
                                                        + nr + "','"
                                                        + sqlText(dr.ItemArray[3]) + "','"
                                                        + sqlText(dr.ItemArray[4]) + "','"
                                                        + sqlText(dr.ItemArray[5]) + "','"
                                                        + sqlText(dr.ItemArray[6]) + "','"
                                                        + sqlText(dr.ItemArray[7]) + "','"
                                                        + sqlText(dr.ItemArray[8]) + "','"
                                                        + sqlText(dr.ItemArray[9]) + "','"
                                                        + sqlText(dr.ItemArray[10]) + "','"
                                                        + sqlText(dr.ItemArray[11]) + "','"
                                                        + sqlText(dr.ItemArray[12]) + "','"
                                                        + sqlText(dr.ItemArray[13]) + "','"
                                                        + sqlText(dr.ItemArray[14]) + "','"
                                                        + sqlText(dr.ItemArray[15]) + "','"
                                                        + sqlText(dr.ItemArray[16]) + "','"
                                                        + aut_change + "','"
                                                        + aut_geburt + "','0')";
          sqlite.executeCommand(sqlString);
          sqlite.close();
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    /// <summary>
    /// Accepts only an 8-character yyyyMMdd date that lies strictly after 1 January 1900 and
    /// strictly before now, and returns it unchanged; anything else becomes an empty string.
    /// Examples: 19800215 passes, 19000101 fails the strict lower bound, 1980215 fails the length
    /// check, and 19800230 makes the DateTime constructor throw, which the catch turns into an
    /// empty string. Today's date passes, because it means midnight and now is later.
    /// </summary>
    private string checkdbdate(string xmldate)
    {
      if(xmldate.Length != 8)
      {
        return "";
      }
      try
      {
        int year = int.Parse(xmldate.Substring(0, 4));
        int month = int.Parse(xmldate.Substring(4, 2));
        int day = int.Parse(xmldate.Substring(6, 2));
        DateTime d = new DateTime(year, month, day);
        DateTime min = new DateTime(1900, 1, 1);
        DateTime max = DateTime.Now;
        if (d > min && d < max)
        {
          return xmldate;
        }
        else
        {
          return "";
        }
      }
      catch
      {
        return "";
      }
    }
    /// <summary>
    /// Empties all four tables, authors first and countries last. The deletes are not wrapped in a
    /// transaction, so each one that has run stays done if a later one throws.
    /// </summary>
    public void clear()
    {
      try
      {
        sqlite.executeCommand("delete from AUTOREN");
        sqlite.executeCommand("delete from GRUPPEN");
        sqlite.executeCommand("delete from BEZIRKE");
        sqlite.executeCommand("delete from LAENDER");
        sqlite.close();
      }
      catch(Exception e)
      {
        throw e;
      }
    }

    /// <summary>
    /// Closes the wrapper and discards any exception from close, so the call itself never fails.
    /// </summary>
    internal void CloseDB()
    {
      try
      {
        this.sqlite.close();
      }
      catch
      {}
    }
  }
}
