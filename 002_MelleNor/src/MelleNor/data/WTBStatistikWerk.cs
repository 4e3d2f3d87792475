/*
 * Holds one picture entry of a competition for statistics and listings, along with the ratings
 * collected for it. The row constructor reads the picture columns and looks up the prize value and
 * text in the competition's prize table. It then resolves author, group, district and country in
 * that order, because each lookup needs the ID from the object before it. The second constructor
 * fills only the picture ID, start number, number and a single rating, so properties that read the
 * author chain need an instance built from a row. addWertung appends further ratings. Summe reads
 * the last added rating, while getLastWertung picks the one with the highest loop number.
 */
using System;
using System.Collections.Generic;
using TALDENOWettbewerb;
using EvvaTor;
using System.Data;

namespace MelleNor.data
{
    public class WTBStatistikWerk
	{
		#region Felder
        private long jury_id;
        private long startnr;
        private long bildid;
        private int pr_wert;
        private int pr_id;
		private String bildnummer;
        private String dateiname;
        private String wtbgruppeid;
        private String wtbthemaid;
        private String wtbkatid;
		private String bildtitel;
		private String jugend_string;
		private String bswlandid;
        private String pr_text;
        private TALDENOAutor bswautor;
        private TALDENOGruppe bswgruppe;
        private TALDENOBezirk bswbezirk;
        private TALDENOLand bswland;
		private List<WTBWertung> wertungen;
        private String bildgruppeid = "";

		#endregion
		#region public
        /// <summary>
        /// zum Erzeugen von WTBBildern aus einer Datenbankzeile  
        /// </summary>
        public WTBStatistikWerk(TALDENOWettbewerb.Wettbewerb wtb, EvvaTor.TALDENOData taldeno, DataRow row)
        {

            try
            {
                // Daten aus der Bildtabelle
                bildid = (long)row["BILD_ID"];
                // The (long) casts unbox, so these columns must arrive as Int64 values, as SQLite
                // integer columns do; any other boxed type throws InvalidCastException.
                startnr = (long)row["BILD_STARTNR"];
                long autid = (long)row["AUT_ID"];
                bildnummer = row["BILD_NUMMER"].ToString();
                wtbgruppeid = row["BILD_GRUPPE_ID"].ToString();
                wtbthemaid =row["BILD_THEMA_ID"].ToString();
                wtbkatid = row["BILD_KAT_ID"].ToString();
                bildtitel = row["BILD_TITEL"].ToString();
                dateiname = row["BILD_DATEI"].ToString();
							
                // Starts out equal to wtbgruppeid from the same column, but only this copy can be
                // replaced later through the BildgruppeID setter.
                bildgruppeid = row["BILD_GRUPPE_ID"].ToString();
					
                // Unboxes to long first and then narrows to int, because a boxed Int64 cannot be
                // cast straight to int.
                this.pr_id = (int)(long)row["PRAEMIE_ID"];
                // The prize table is read for every ID, including 0; only the text is guarded, so
                // ID 0 gives an empty Praemie but whatever Wert the table holds under 0.
                this.pr_wert =wtb.WtbPraemien[this.pr_id].Wert;
                if (this.pr_id > 0)
                {
                    pr_text = wtb.WtbPraemien[pr_id].Praemierung;
                }
                else
                {
                    pr_text = "";
                }
                this.jugend_string = row["BILD_JUGEND"].ToString();
                jury_id = (long)row["JURY_ID"];


					
                // Chain lookup: author gives the group ID, group gives the district ID, district
                // gives the country ID.
                bswautor = taldeno.getAutorByID(autid);
                bswgruppe = taldeno.getGruppeByID(bswautor.GruppenID);
                bswbezirk = taldeno.getBezirkByID(bswgruppe.BezirkID);
                bswland = taldeno.getLandByID(bswbezirk.LandID);
                wertungen = new List<WTBWertung>();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Zum Erzeugen Wertungsstatistik aus altem Wertungsformat 
        /// noch ziemlich fehlerhaft 
        /// besser als alte Daten in neue Datenbank konvertieren
        /// </summary>
        public WTBStatistikWerk(TALDENOWettbewerb.Wettbewerb wtb, EvvaTor.TALDENOData taldeno,WTBWertung wertung)
        {
            // Only these fields and the rating list are set; prize, jury, youth flag and the
            // author chain keep their defaults.
            bildid = wertung.bildid;
            startnr = wertung.Startnr;
            bildnummer = wertung.Bildnummer;
            wertungen = new List<WTBWertung> { wertung };
        }



		public String TALDENONummer
		{
		    get { return bswautor.TALDENONummer; }
		}
		public String TALDENOBezirk
		{
		    get { return bswautor.BezirkName; }
		}
		public String TALDENOGruppe 
		{
		    get { return bswautor.GruppenName; }
		}
		public String Autorname
		{
		    // Surname first, for example "Muster Anna", while AutorVornameNachname gives "Anna
		    // Muster".
		    get { return bswautor.Name1 + " " + bswautor.Vorname; }
		}
        public String AutorVornameNachname
        {
            get { return bswautor.Vorname+" "+bswautor.Name1; }
        }
		
		public String BildgruppeID
		{
		    set { bildgruppeid = value; }
		    get { return bildgruppeid; }
		}
		public String Bildtitel
		{
			get { return bildtitel;}
		}

		public int Summe
		{
			get
			{
                // Uses the most recently added rating, not the highest loop, so the result depends
                // on the order of addWertung calls; with no ratings, index -1 throws
                // ArgumentOutOfRangeException.
                return wertungen[wertungen.Count - 1].Summe;
			}
		}

        public String Praemie
        {
            get { return pr_text; }
        }
        public String Jugend
        {
            get
            {
                // "J" only when the stored column text is exactly "1".
                if (this.isJugend == true)
				{
					return "J";
				}
				else
				{
					return "";
				}
            }
        }
        public String Dateiname
        {
            get { return dateiname; }
        }
        public int PraemienWert
        {
            get { return pr_wert; }
        }
        public bool isJugend
        {
            get
            {
                // Exact string comparison, so values such as "true" or " 1" count as not youth.
                if (jugend_string == "1")
                { return true; }
                else
                {
                    return false;
                }

            }
        }
		public String TaldenoLandID
		{
		    set { bswlandid = value; }
		    // A value set from outside takes precedence; while it is null, the ID of the country
		    // resolved in the row constructor is returned.
		    get { return bswlandid ?? bswland.ID; }
			
		}
		public long TaldenoAutorID
		{
			get { return bswautor.ID; }
		}
        public EvvaTor.TALDENOAutor Autor
        {
            get { return bswautor; }
        }
        public int PraemieID
        {
            get { return pr_id; }
        }
        public long TaldenoBezirkID
        {
            get { return bswbezirk.ID; }
        }
        public long TaldenoGruppeID
        {
            get { return bswgruppe.ID; }
        }
        public long BildID
        {
            get { return bildid; }
        }
        public String JugendAsString
        {
            get { return jugend_string; }
        }
        public int JugendAsInt
        {
            get
            {
                if (jugend_string == "1")
                    return 1;
                else
                    return 0;
            }
        }
        public long JuryID
        {
            get { return jury_id; }
        }
        public String WtbGruppeID
        {
            get
            {
                return wtbgruppeid;
            }
        }
        public String WtbThemaID
        {
            get
            {
                return wtbthemaid;
            }
        }
        public String WTBKatID
        {
            get
            {
                return wtbkatid;
            }
        }
        public String Bildnummer
        {
            get
            {
                    return bildnummer;
            }
        }
        public long Startnr
        {
            get
            {
                    return startnr;
            }
        }
		public void addWertung(WTBWertung wertung) 
		{ 
			// Duplicates, as judged by WTBWertung's Equals, are skipped, so adding the same rating
			// twice leaves one entry.
			if (wertungen.Contains(wertung) == false) 
			{ 
				wertungen.Add(wertung); 
			} 
		}
		public WTBWertung getLastWertung()
		{
			if (wertungen.Count == 0)
			{
				return null; // Werk einer Jurygruppe ohne Durchgang
			}
			int idx= 0;
            int loop = 0;
			// Keeps the first entry with a strictly higher LoopNr; for loops [2, 3, 1] it returns
			// index 1, ties keep the earlier entry, and if every LoopNr is 0 or below it returns
			// index 0.
			for (int i= 0;i < wertungen.Count;i++)
			{
				if (loop < wertungen[i].LoopNr)
				{
					loop = wertungen[i].LoopNr;
					idx = i;
				}
			}
			return wertungen[idx];
		}
		#endregion
		#region private


		#endregion
	}
}
