/*
 * Wraps one author row from a DataTable and exposes its columns as properties that read the row on
 * every access instead of caching values. The one exception is the birth date, which the DataRow
 * constructor parses once into three fields. Number properties parse the column text and fall back
 * to 0 when parsing fails. The padded Bezirk, group and author numbers are joined after the Land
 * ID to form the compact and spaced TALDENO numbers. isJugend uses the parsed birth date to decide
 * whether the author is still under 18 before a reference date.
 */
using System;
using System.Data;

namespace EvvaTor
{
    /// <summary>
    /// Zusammenfassung für TALDENOAutor.
    /// </summary>
    public class TALDENOAutor : System.Object
    {
        /// <summary>
        /// Only the DataRow constructor sets this, and every column property reads from it on each
        /// access.
        /// </summary>
        private DataRow row;
        /// <summary>
        /// True only after the birth-date text parsed into a valid DateTime; isJugend returns false
        /// while it is false.
        /// </summary>
        private bool hasgeburtstag = false;
        /// <summary>
        /// Keeps 1900-01-01 when no valid birth date was parsed, so Geburtsdatum returns that value
        /// and the comparer sorts such authors together.
        /// </summary>
        private DateTime geburtstag = new DateTime(1900, 1, 1);
        /// <summary>
        /// Raw column text, set only on a successful parse, which requires exactly eight
        /// characters; empty otherwise.
        /// </summary>
        private String dbbirthdatestring = "";
        /// <summary>
        /// Short date in the current culture's format, set only on a successful parse.
        /// </summary>
        private String birthdatestring = "";
        
        public TALDENOAutor()
        {

        }
        public TALDENOAutor(DataRow row)
        {
            String birthsdate = row["AUT_GEBURTSDATUM"].ToString();
            // Empty or longer than eight characters means no birth date; the other branch expects
            // four year digits, then two month digits, then two day digits.
            if (birthsdate.Length == 0 || birthsdate.Length > 8)
            {
                this.hasgeburtstag = false;
                birthsdate = "";
                this.dbbirthdatestring = "";
            }
            else
            {
                // Text of 1 to 7 characters makes a Substring call throw. A non-numeric part
                // leaves its TryParse result at 0, which the DateTime constructor rejects, as it
                // does month 13 or a 31st in a 30-day month. All of these land in the catch.
                // Example: "19850312" gives 1985, 3, 12.
                try
                {
                    int year = 1900;
                    int month = 1;
                    int day = 1;
                    int.TryParse(birthsdate.Substring(0, 4), out year);
                    int.TryParse(birthsdate.Substring(4, 2), out month);
                    int.TryParse(birthsdate.Substring(6, 2), out day);
                    this.geburtstag = new DateTime(year, month, day);
                    this.birthdatestring = this.geburtstag.ToShortDateString();
                    this.hasgeburtstag = true;
                    dbbirthdatestring = birthsdate;
                }
                catch (Exception)
                {
                    // Both date strings stay empty here, because they are only set after the
                    // DateTime construction succeeded.
                    this.geburtstag = new DateTime(1900, 1, 1);
                    this.hasgeburtstag = false;
                }
            }
            this.row = row;
        }
		/// <summary>
		/// Liefert die Primärschlüssel ID
		/// </summary>
		public long ID
        {
            get
            {
                // TryParse overwrites val with 0 on failure, so an unparsable or DBNull AUT_ID
                // yields 0 rather than -1.
                long val = -1;
                long.TryParse(this.row["AUT_ID"].ToString(), out val);
                return val;
            }
        }

        public long GruppenID
        {
            get
            {
                // An empty or DBNull column gives empty text, and TryParse then yields 0;
                // readTALDENOData looks this value up as a group ID.
                long val = 0;
                if (row["AUT_GRP_ID"] != typeof(System.DBNull))
                    long.TryParse(row["AUT_GRP_ID"].ToString(), out val);
                return val;
            }
        }

        public long Nummer
        {
            get
            {
                long val;
                long.TryParse(row["AUT_NR"].ToString(), out val);
                return val;
            }
        }

        public string NummerAsString
        {
            get
            {
                // Pads to at least three digits, so 7 becomes "007"; numbers above 999 keep all
                // their digits and widen the TALDENO number.
                return Nummer.ToString().PadLeft(3, '0');
            }
        }

        public string Anrede
        {
            get
            {
                return row["AUT_ANREDE"].ToString();
            }
        }

        public string Titel
        {
            get
            {
                return row["AUT_TITEL"].ToString();
            }
        }

        public string Vorname
        {
            get
            {
                return row["AUT_VNAME"].ToString();
            }
        }

        public string Name1
        {
            get
            {
                return row["AUT_NAME1"].ToString();
            }
        }

        public string Name2
        {
            get
            {
                return row["AUT_NAME2"].ToString();
            }
        }

        public string Strasse
        {
            get
            {
                return row["AUT_STRASSE"].ToString();
            }
        }

        public string Landcode
        {
            get
            {
                return row["AUT_LAND"].ToString();
            }
        }

        public string Plz
        {
            get
            {
                return row["AUT_PLZ"].ToString();
            }
        }

        public string Ort
        {
            get
            {
                return row["AUT_ORT"].ToString();
            }
        }

        public string Ort2
        {
            get
            {
                return row["AUT_ORT2"].ToString();
            }
        }

        public string Tel
        {
            get
            {
                return row["AUT_TEL1"].ToString();
            }
        }

        public string Mobil
        {
            get
            {
                return row["AUT_MOBIL"].ToString();
            }
        }

        public string Fax
        {
            get
            {
                return row["AUT_FAX"].ToString();
            }
        }

        public string Email
        {
            get
            {
                return row["AUT_EMAIL"].ToString();
            }
        }

        public string BezirkNrAsString
        {
            get
            {
                // Pads the raw column text, not a parsed number, to two characters: 4 becomes "04"
                // and an empty value becomes "00".
                return row["BEZ_NR"].ToString().PadLeft(2,'0');
            }
        }

        public string GruppeNrAsString
        {
            get
            {
                return row["GRP_NR"].ToString().PadLeft(2, '0');
            }
        }

        public string LandID
        {
            get
            {
                return row["LND_ID"].ToString();
            }
        }

        public string TALDENONummer
        {
            get
            {
                // Compact key: the Land ID, then the two-digit Bezirk, two-digit group and
                // three-digit author numbers. For example, Land ID "AB", BEZ_NR 4, GRP_NR 12 and
                // AUT_NR 7 give "AB0412007".
                return (this.LandID + this.BezirkNrAsString + this.GruppeNrAsString + this.NummerAsString);
            }
        }

        public string TALDENONummerLesbar
        {
            get
            {
                // Same parts as TALDENONummer, separated by single spaces: "AB 04 12 007".
                return (this.LandID + " " + this.BezirkNrAsString +  " " + this.GruppeNrAsString + " " + this.NummerAsString);
            }
        }

        public DateTime Geburtsdatum
        {
            get
            {
                return this.geburtstag;
            }
        }

        public string GeburtstagAsDBString
        {
            get
            {
                return this.dbbirthdatestring;
            }
        }

        public string GeburtstagAsString
        {
            get
            {
                return this.birthdatestring;
            }
        }

        public bool hasGeburtstag
        {
            get
            {
                return hasgeburtstag;
            }
        }

        public String ChangeDateAsString
        {
            get
            {
                return this.row["AUT_CHANGE_DATE"].ToString();
            }
        }

        public DateTime ChangeDate
        {
            get
            {
                // Empty text, including DBNull, yields DateTime.MinValue through new DateTime().
                // Any other text goes through DateTime.Parse with the current culture, which
                // throws FormatException when it cannot read the text.
                String changeTime = this.row["AUT_CHANGE_DATE"].ToString();
                if (changeTime.Length == 0)
                    return new DateTime();
                else
                    return DateTime.Parse(changeTime);
            }
        }

        public long GruppenNummer
        {
            get
            {
                long val = 0;
                // Reads the same GRP_NR column as GruppeNrAsString, but parses it; unparsable text
                // yields 0.
                long.TryParse(row["GRP_NR"].ToString(), out val);
                return val;
            }
        }

        public String GruppenName
        {
            get
            {
                return row["GRP_NAME"].ToString();
            }
        }

        public long BezirkNummer
        {
            get
            {
                long val = 0;
                long.TryParse(row["BEZ_NR"].ToString(), out val);
                return val;
            }
        }

        public String BezirkName
        {
            get
            {
                return row["BEZ_NAME"].ToString();
            }
        }

        public String Landname
        {
            get
            {
                return "";
            }
        }

        public DataRow Row
        {
            get
            {
                return this.row;
            }
        }

        /// <summary>
        /// Überprüft, ob Autor/Mitglied vor(!) dem angegebenen Stichtag noch unter 18 Jahren ist.
        /// </summary>
        /// <param name="stichtag">Stichtag</param>
        /// <returns>true wenn vor dem Stichtag noch unter 18</returns>
        public bool isJugend(DateTime stichtag) {
            // Adds 18 years and compares strictly. For a birth date of 2000-06-15 the 18th
            // birthday is 2018-06-15, so a reference date of 2018-06-14 gives true and 2018-06-15
            // gives false.
            if (this.hasGeburtstag)
            {
                DateTime achtzehnterGeburtstag = this.Geburtsdatum.AddYears(18);
                if (achtzehnterGeburtstag > stichtag)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
    }
}
