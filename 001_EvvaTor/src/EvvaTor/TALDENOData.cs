/*
 * Loads the Land, Bezirk, group and author tables through a BSWdb into four sorted lists keyed by
 * ID. It links each parent to its children through ID lists, so lookups by Land, Bezirk or group
 * walk down that tree. Every save, update or delete is written through BSWdb and followed by a
 * full reload, which replaces all objects in the lists with new ones built from fresh rows. The
 * Kennung methods split a compact TALDENO number into its parts, and TALDENOAutorNachTALDENONummer
 * orders authors by a chosen column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace EvvaTor 
{
	/// <summary>
	/// Zusammenfassung für TALDENOData.
	/// </summary>
	public class TALDENOData
	{
		//data definition
		internal SortedList<long, TALDENOAutor> autoren;
		/// <summary>
		/// Keyed by Land ID text; enumeration, as in getTaldenoLaender, follows key order.
		/// </summary>
		internal SortedList<String, TALDENOLand> laender;
		internal SortedList<long, TALDENOBezirk> bezirke;
		internal SortedList<long, TALDENOGruppe> gruppen;

		/// <summary>
		/// Database handle for every read and write in this class; CloseDB closes it.
		/// </summary>
		internal BSWdb bswdb;

		//holds the method wich is hooked on the event
		public OnDataChangedEventHandler DataChanged;

        /// <summary>
        /// When neu is set, a new database file is created at the path before it is opened. The
        /// data is then read once, so the lists are filled when construction returns.
        /// </summary>
        public TALDENOData(String autorenDbfile, bool neu)
        {
            try
            {
                autoren = new SortedList<long, TALDENOAutor>();
                gruppen = new SortedList<long, TALDENOGruppe>();
                bezirke = new SortedList<long, TALDENOBezirk>();
                laender = new SortedList<String, TALDENOLand>();
                if (neu)
                {
                    TALDENOAutorCreateDatabase creator = new TALDENOAutorCreateDatabase();
                    creator.createDatabase(autorenDbfile);        
                }
                bswdb = new BSWdb(autorenDbfile);
                readTALDENOData();
	        }
	        catch (Exception e) 
	        {
	            throw e;
	        }
        }

        public void resetDB()
        {
            try
            {
                // Unlike clear, this leaves the in-memory lists untouched until readTALDENOData
                // runs again.
                bswdb.clear();
            }
            catch
            {
                throw;
            }
        }

		//some helper function to update all data on database access
		public void readTALDENOData()
		{
            // Track the row being linked, so the KeyNotFoundException message can name it.
            long lastId=0;
            String lastTable = "";

			try 
			{
				// Because the lists are emptied first, a failed read leaves them holding only what
				// was added before the exception.
				autoren.Clear();
				bezirke.Clear();
				gruppen.Clear();
				laender.Clear();

				//Laender Lesen
				DataTable dt =  bswdb.getLaender();

				foreach(DataRow row in dt.Rows)
				{
					TALDENOLand land = new TALDENOLand(row);
                    // During the Land phase lastTable holds the Land ID itself, and lastId stays
                    // 0.
                    lastTable = land.ID;
					laender.Add(land.ID,land);
				}

				//Bezirke Lesen
				dt =  bswdb.getBezirke();
				// Bezirke are read after Länder because each one is appended to its Land's
				// BezirkeIDs.
				foreach(DataRow row in dt.Rows)
				{
					TALDENOBezirk bezirk = new TALDENOBezirk(row);
                    lastId = bezirk.ID;
                    lastTable = "Bezirk";
					// SortedList.Add throws ArgumentException on a duplicate ID, which goes to the
					// general catch.
					bezirke.Add(bezirk.ID, bezirk);
					laender[bezirk.LandID].BezirkeIDs.Add(bezirk.ID);
				}

				//Gruppen Lesen
				dt =  bswdb.getGruppen();
				// Groups need their Bezirk already loaded. A group whose BezirkID parses to 0
				// needs a Bezirk with ID 0.
				foreach(DataRow row in dt.Rows)
				{
					TALDENOGruppe gruppe = new TALDENOGruppe(row);
                    lastId = gruppe.ID;
                    lastTable = "Gruppe";
					gruppen.Add(gruppe.ID, gruppe);
					bezirke[gruppe.BezirkID].GruppenIDs.Add(gruppe.ID);
				}

				//Autoren Lesen
				dt =  bswdb.getAutoren();
				// Authors come last and are linked into their group's AutorenIDs, so each author's
				// group must already exist.
				foreach(DataRow row in dt.Rows)
				{
					TALDENOAutor autor = new TALDENOAutor(row);
                    lastId = autor.ID;
                    lastTable = "Autor";
					autoren.Add(autor.ID, autor);
					gruppen[autor.GruppenID].AutorenIDs.Add(autor.ID);
				}
			}
            catch (KeyNotFoundException ke)
            {
                // Shows which table and ID failed to link, then rethrows.
                MessageBox.Show(ke.Message + "\nTabelle" + lastTable + " ID " + lastId);
                throw ke;
            }
			catch (Exception e)
			{
				// Any other failure offers to clear the database. The exception is rethrown either
				// way.
				DialogResult res = System.Windows.Forms.MessageBox.Show(
					"Beim Einlesen der Autorendaten ist ein Fehler aufgetreten.\nSollen die Autorendaten gelöscht werden?" , "Fehler beim Einlesen der Autorendaten", 
					System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Hand);
				if(res == System.Windows.Forms.DialogResult.Yes)
				{
					bswdb.clear();
				}
				throw e;
			}
		}

		public List<TALDENOLand> getTaldenoLaender()
		{
			try 
			{
                List<TALDENOLand> taldenoLaender = new List<TALDENOLand>();
				// SortedList enumerates by key, so the Länder come back ordered by ID.
				foreach(KeyValuePair<String, TALDENOLand> pair in laender)
				{
					taldenoLaender.Add(pair.Value);
				}
				return taldenoLaender;
			}
			catch (Exception e) 
			{
				throw e;
			}
		}

		/*********************
         * AUTOREN FUNKTIONEN
         * ******************/
		public SortedList<long, TALDENOAutor> Autoren
		{
			get
			{
				return autoren;
			}
		}

		public List<TALDENOAutor> getAutorenByLandID(String id)
		{
            List<TALDENOAutor> autorenList = new List<TALDENOAutor>();
			// Walks Land, Bezirke, groups, then authors, so the result is grouped by Bezirk and
			// group in the order their rows were read. An unknown Land ID throws
			// KeyNotFoundException.
			TALDENOLand l = laender[id];
			foreach(long bezID in l.BezirkeIDs)
			{
				foreach(long gID in bezirke[bezID].GruppenIDs)
				{
					foreach(long autID in gruppen[gID].AutorenIDs)
					{
						autorenList.Add(autoren[autID]);
					}
				}
			}
			return autorenList;
		}

		public List<TALDENOAutor> getAutorenByBezirkID(long id)
		{
			List<TALDENOAutor> autorenList = new List<TALDENOAutor>();
			TALDENOBezirk b = bezirke[id];
			foreach(long gID in b.GruppenIDs)
			{
				foreach(long autID in gruppen[gID].AutorenIDs)
				{
					autorenList.Add(autoren[autID]);
				}
			}
			return autorenList;
		}

		public List<TALDENOAutor> getAutorenByGruppenID(long id)
		{
            List<TALDENOAutor> autorenList = new List<TALDENOAutor>();
			TALDENOGruppe g = gruppen[id];
			foreach(long autID in g.AutorenIDs)
			{
				autorenList.Add(autoren[autID]);
			}
			return autorenList;
		}

		public TALDENOAutor getAutorByID(long id) 
		{
			try 
			{
				// Any failure, including a missing key, is replaced by a plain Exception with a
				// fixed message.
				return autoren[id];
			}
			catch 
			{
                throw new Exception("Autor nicht gefunden!");
			}
		}
        /// <summary>
        /// Sucht einen TALDENO Autor über Land, Bezirks-, Gruppen- und Mitgliedsnummer.
        /// </summary>
        /// <param name="lndid"></param>
        /// <param name="beznr"></param>
        /// <param name="grpnr"></param>
        /// <param name="autnr"></param>
        /// <returns></returns>
        public TALDENOAutor getAutorByNr(String lndid, long beznr, long grpnr, long autnr)
        {
            // Matches numbers, not IDs, level by level and returns the first author found. It
            // returns null when nothing matches, but an unknown Land ID throws
            // KeyNotFoundException.
            TALDENOLand l = laender[lndid];
            foreach (long bezID in l.BezirkeIDs)
            {
                if (bezirke[bezID].Nummer == beznr)
                {
                    foreach (long gID in bezirke[bezID].GruppenIDs)
                    {
                        if (gruppen[gID].Nummer == grpnr)
                        {
                            foreach (long autID in gruppen[gID].AutorenIDs)
                            {
                                if (autoren[autID].Nummer == autnr)
                                    return autoren[autID];
                            }
                        }
                    }
                }
            }
            return null;
        }

		public void deleteAutorByID(long id)
		{
			try
			{
				bswdb.deleteAutorByID(id);
                // Every write is followed by a full reload. Objects obtained before the call are
                // no longer in the lists, so callers must fetch them again.
                readTALDENOData();
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public void saveAutor(TALDENOAutor autor)
		{
			try
			{
				bswdb.saveAutor(autor);
				readTALDENOData();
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
				bswdb.updateAutor(autor);
				readTALDENOData();
			} 
			catch(Exception e)
			{						
				throw e;
			}
		}

		/******************
         * GRUPPEN FUNKTIONEN
         * ******************/
		public SortedList<long, TALDENOGruppe> Gruppen
		{
			get
			{
				return gruppen;
			}
		}
        /// <summary>
        /// Holt eine Gruppe über ihre ID.
        /// </summary>
        /// <param name="id">ID der Gruppe</param>
        /// <returns></returns>
		public TALDENOGruppe getGruppeByID(long id)
		{
			return gruppen[id];
		}
        /// <summary>
        /// Holt die Gruppe über die TALDENO-Kennung.
        /// </summary>
        /// <param name="gruppenKennung"></param>
        /// <returns></returns>
        public TALDENOGruppe getGruppeByTALDENOKennung(String gruppenKennung)
        {
            try
            {
                // Expects two Land characters, two Bezirk digits and two group digits: "AB0412"
                // gives Land "AB", Bezirk 4 and group 12. Extra trailing characters are ignored,
                // so a full author number also finds its group. Fewer than six characters or
                // non-digits throw.
                String landKey = gruppenKennung.Substring(0, 2);
                String bezirkNrAsStr = gruppenKennung.Substring(2, 2);
                String gruppenNrAsStr = gruppenKennung.Substring(4, 2);
                long bezirkNr = Int64.Parse(bezirkNrAsStr);
                long gruppenNr = Int64.Parse(gruppenNrAsStr);
                return this.getGruppeByNr(landKey, bezirkNr, gruppenNr);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Holt die Gruppen aus einem Bezirk über die ID des Bezirks
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<TALDENOGruppe> getGruppenByBezirkID(long id)
        {
            List<TALDENOGruppe> groups = new List<TALDENOGruppe>();
            TALDENOBezirk b = bezirke[id];
            foreach (long gID in b.GruppenIDs)
            {
                groups.Add(gruppen[gID]);
            }
            return groups;
        }

        /// <summary>
        /// Holt alle Gruppen aus einem Land
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<TALDENOGruppe> getGruppenByLandID(String id)
        {
            List<TALDENOGruppe> groups = new List<TALDENOGruppe>();
            TALDENOLand l = laender[id];
            foreach (long bezID in l.BezirkeIDs)
            {
                foreach (long gID in bezirke[bezID].GruppenIDs)
                {
                    groups.Add(gruppen[gID]);
                }
            }
            return groups;
        }

        /// <summary>
        /// Sucht eine TALDENO Gruppe über Land, Bezirks- und Gruppennummer.
        /// </summary>
        /// <param name="lndid"></param>
        /// <param name="beznr"></param>
        /// <param name="grpnr"></param>
        /// <returns></returns>
        public TALDENOGruppe getGruppeByNr(String lndid, long beznr, long grpnr)
        {
            // Returns the first group with these numbers inside a matching Bezirk. An unknown Land
            // ID throws KeyNotFoundException instead of returning null.
            TALDENOLand l = laender[lndid];
            foreach (long bezID in l.BezirkeIDs)
            {
                if (bezirke[bezID].Nummer == beznr)
                {
                    foreach (long gID in bezirke[bezID].GruppenIDs)
                    {
                        if (gruppen[gID].Nummer == grpnr)
                        {
                            return gruppen[gID];
                        }
                    }
                }
            }
            return null;
        }

        public void saveGruppe(TALDENOGruppe gruppe)
		{
			try
			{
				bswdb.saveGruppe(gruppe);
				readTALDENOData();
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
				bswdb.updateGruppe(gruppe);
				readTALDENOData();
			} 
			catch(Exception e)
			{						
				throw e;
			}
		}

		public void deleteGruppe(TALDENOGruppe gruppe)
		{
			try
			{
				//pre check
				TALDENOBezirk bezirk = getBezirkByID(gruppe.BezirkID);
				// These two lookups throw KeyNotFoundException before anything is removed when the
				// group's Bezirk, or that Bezirk's Land, is not loaded.
				TALDENOLand land = getLandByID(bezirk.LandID);
				bswdb.removeGruppe(gruppe, this);
                this.readTALDENOData();
			} 
			catch(Exception e)
			{						
				throw e;
			}
		}

		/*********************
         * BEZIRKS FUNKTIONEN
         * ********************/
		public SortedList<long, TALDENOBezirk> Bezirke
		{
			get
			{
				return bezirke;
			}
		}

		public TALDENOBezirk getBezirkByID(long id)
		{
			return bezirke[id];
		}

        public List<TALDENOBezirk> getBezirkeByLandID(String id)
		{
			List<TALDENOBezirk> list = new List<TALDENOBezirk>();
			TALDENOLand l = laender[id];
			foreach(long bezID in l.BezirkeIDs)
			{
				list.Add(bezirke[bezID]);
			}
			return list;
		}

        public TALDENOBezirk getBezirkByNr(string lndid, long beznr)
        {
            TALDENOLand l = laender[lndid];
            foreach (long bezID in l.BezirkeIDs)
            {
                if (bezirke[bezID].Nummer == beznr)
                {
                    return bezirke[bezID];
                }
            }
            return null;
        }

        public TALDENOBezirk getBezirkByTALDENOKennung(String bezirkKennung)
        {
            try
            {
                // "AB04" gives Land "AB" and Bezirk 4. Shorter text or non-digit numbers throw,
                // and extra characters are ignored.
                String landKey = bezirkKennung.Substring(0, 2);
                String bezirkNrAsStr = bezirkKennung.Substring(2, 2);
                long bezirkNr = Int64.Parse(bezirkNrAsStr);
                return this.getBezirkByNr(landKey, bezirkNr);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

		public void saveBezirk(TALDENOBezirk bezirk)
		{
			try
			{
				bswdb.saveBezirk(bezirk);
				readTALDENOData();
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
				bswdb.updateBezirk(bezirk);
				readTALDENOData();
			} 
			catch(Exception e)
			{						
				throw e;
			}
		}

		public void deleteBezirk(TALDENOBezirk bezirk)
		{
			try
			{
				//pre check
				TALDENOLand land = bswdb.getLandByID(bezirk.LandID);
				// The Land lookup runs first, so if it throws, removeBezirk is not called.
				bswdb.removeBezirk(bezirk, this);
                readTALDENOData();
			} 
			catch(Exception e)
			{						
				throw e;
			}
		}

		/******************
         * LAND FUNKTIONEN
         * ****************/

		public SortedList<String, TALDENOLand> Laender
		{
			get
			{
				return laender;
			}
		}

		public TALDENOLand getLandByID(string id)
		{
			return laender[id];
		}

		public void saveLand(TALDENOLand land)
		{
			try
			{
				bswdb.saveLand(land);
				readTALDENOData();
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
				bswdb.updateLand(land);
				readTALDENOData();
			} 
			catch(Exception e)
			{						
				throw e;
			}
		}

		public void deleteLand(TALDENOLand land)
		{
			try
			{
				bswdb.removeLand(land, this);
				readTALDENOData();
			} 
			catch(Exception e)
			{						
				throw e;
			}
		}

		public enum SortColumn{Nr, Name};
		/*helper*/
		public void createIDListen()
		{
			//sammle alle IDs aller Ebenen ein
			foreach(TALDENOLand l in laender.Values)
			{
				// Rebuilds the parent-to-child ID lists on the existing objects without touching
				// the database. Each level is cleared before the level below is appended to it.
				l.BezirkeIDs.Clear();
			}
			foreach(TALDENOBezirk b in bezirke.Values)
			{
				// A Bezirk's group list is cleared in this loop, before the group loop refills it,
				// so the loop order matters.
				b.GruppenIDs.Clear();
				this.Laender[b.LandID].BezirkeIDs.Add(b.ID);
			}
			foreach(TALDENOGruppe g in gruppen.Values)
			{
				g.AutorenIDs.Clear();
				bezirke[g.BezirkID].GruppenIDs.Add(g.ID);
			}
			foreach(TALDENOAutor a in autoren.Values)
			{
				// Author lists were cleared in the group loop. An author whose group is not loaded
				// throws KeyNotFoundException.
				gruppen[a.GruppenID].AutorenIDs.Add(a.ID);
			}
		}

		public void clear()
		{
			try
			{
				// Unlike resetDB, this reloads afterwards so the lists match the database.
				bswdb.clear();
                this.readTALDENOData();
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		public void CloseDB()
		{
			try
			{
				bswdb.CloseDB();
			}
			catch (Exception e) 
			{
				throw e;
			}
		}
	}

	class TALDENODataComparer
	{
		public TALDENODataComparer()
		{
		}
	}

    public class TALDENOAutorNachTALDENONummer : System.Collections.Generic.IComparer<TALDENOAutor>
    {
        private bool sortDescending = false;
        /// <summary>
        /// Matched case-insensitively in Compare; an unknown name makes every pair compare as
        /// equal.
        /// </summary>
        private string spalte = "";
        public TALDENOAutorNachTALDENONummer(string spalte, bool desc)
        {
            this.spalte = spalte;
            this.sortDescending = desc;
        }
        public int Compare(TALDENOAutor a1, TALDENOAutor a2)
        {
            try
            {
                // All four number columns sort by the full compact number. Choosing the Bezirk or
                // group column still orders by Land, Bezirk, group and author.
                switch (spalte.ToLower())
                {
                    case "bswnummer":
                        return (this.compareTALDENONr(a1, a2));
                    case "nummerasstring":
                        return (this.compareTALDENONr(a1, a2));
                    case "gruppenrasstring":
                        return (this.compareTALDENONr(a1, a2));
                    case "bezirknrasstring":
                        return (this.compareTALDENONr(a1, a2));
                    case "name1":
                        return this.CompareItem<string>(a1.Name1, a2.Name1);
                    case "plz":
                        return this.CompareItem<string>(a1.Plz, a2.Plz);
                    case "ort":
                        return this.CompareItem<string>(a1.Ort, a2.Ort);
                    case "geburtstagasstring":
                        // Authors without a parsed birth date carry 1900-01-01 and sort together.
                        return this.CompareItem<DateTime>(a1.Geburtsdatum, a2.Geburtsdatum);
                    case "bswnummerlesbar":
                    case "taldenonummerlesbar":
                        // Both readable-number columns compare the compact TALDENONummer, giving
                        // the same order as compareTALDENONr.
                        return this.CompareItem<string>(a1.TALDENONummer, a2.TALDENONummer);
                    default:
                        return 0;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private int compareTALDENONr(TALDENOAutor a1, TALDENOAutor a2)
        {
            string nr1 = a1.LandID + a1.BezirkNrAsString + a1.GruppeNrAsString + a1.NummerAsString;
            string nr2 = a2.LandID + a2.BezirkNrAsString + a2.GruppeNrAsString + a2.NummerAsString;
            // String.CompareTo is culture-sensitive. Thanks to the fixed padding, numbers within
            // the padded widths compare like numbers: "AB0412007" sorts before "AB0412010".
            // Descending order flips the sign.
            int sortresult = nr1.CompareTo(nr2);
            if (this.sortDescending == false)
                return sortresult;
            else
                return sortresult * -1;
        }

        private int CompareItem<T>(T firstItem, T secondItem) where T : System.IComparable
        {
            // Same sign flip for descending order as compareTALDENONr.
            int sortresult = firstItem.CompareTo(secondItem);
            if (this.sortDescending == false)
                return sortresult;
            else
                return sortresult * -1;
        }

    }

	/// <summary>
	/// Zusammenfassung für TALDENOGruppe.
	/// </summary>
	public class TALDENOGruppe : System.Object
	{
		/// <summary>
		/// All column properties read this row on each access.
		/// </summary>
		private DataRow row;
		//IDs of child objects
        private List<long> autorenIDs = new List<long>();
		
		public TALDENOGruppe(DataRow row)
		{
			this.row = row;
		}

		public long ID
		{
			get
			{
				long val = 0;
				// Unparsable GRP_ID gives 0.
				long.TryParse(row["GRP_ID"].ToString(),out val);
				return val;
			}
		}

		public long Nummer
		{
			get
			{
				long val;
				long.TryParse(row["GRP_NR"].ToString(),out val);
				return val;
			}
		}

		public string NummerAsString
		{
			get
			{
				return Nummer.ToString().PadLeft(2, '0');
			}
		}

		public string Name
		{
			get
			{
				return row["GRP_NAME"].ToString();
			}
		}

		public long BezirkID
		{
			get
			{
				long val = 0;
				// An empty or DBNull GRP_BEZ_ID parses to 0, which readTALDENOData then looks up
				// as a Bezirk ID.
				if(row["GRP_BEZ_ID"] != typeof(System.DBNull))
					long.TryParse(row["GRP_BEZ_ID"].ToString(), out val);
				return val;
			}
		}

		public string Anrede
		{
			get
			{
				return row["GRP_ANREDE"].ToString();
			}
		}

		public string Titel
		{
			get
			{
				return row["GRP_TITEL"].ToString();
			}
		}

		public string Vorname
		{
			get
			{
				return row["GRP_VNAME"].ToString();
			}
		}

		public string Name1
		{
			get
			{
				return row["GRP_NAME1"].ToString();
			}
		}

		public string Name2
		{
			get
			{
				return row["GRP_NAME2"].ToString();
			}
		}

		public string Strasse
		{
			get
			{
				return row["GRP_STRASSE"].ToString();
			}
		}

		public string Landcode
		{
			get
			{
				return row["GRP_LAND"].ToString();
			}
		}

		public string Plz
		{
			get
			{
				return row["GRP_PLZ"].ToString();
			}
		}

		public string Ort
		{
			get
			{
				return row["GRP_ORT"].ToString();
			}
		}

		public string Ort2
		{
			get
			{
				return row["GRP_ORT2"].ToString();
			}
		}

		public string Tel
		{
			get
			{
				return row["GRP_TEL1"].ToString();
			}
		}

		public string Mobil
		{
			get
			{
				return row["GRP_MOBIL"].ToString();
			}
		}

		public string Fax
		{
			get
			{
				return row["GRP_FAX"].ToString();
			}
		}

		public string Email
		{
			get
			{
				return row["GRP_EMAIL"].ToString();
			}
		}

		public DataRow Row
		{
			get
			{
				return row;
			}
		}

		/// <summary>
		/// Filled by TALDENOData while loading authors. The setter replaces the whole list, and
		/// each reload builds new TALDENOGruppe objects with fresh lists.
		/// </summary>
		public List<long> AutorenIDs
		{
			get
			{
				return autorenIDs;
			}
			set
			{
				autorenIDs = value;
			}
		}
	}

}
