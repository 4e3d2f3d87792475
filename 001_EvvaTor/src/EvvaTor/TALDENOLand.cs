/*
 * Presents one LAENDER DataRow as a country object: each property reads its column by name and
 * returns it as a string. BezirkeIDs holds the IDs of the country's districts, which BSWdb's
 * delete methods walk through and count. The row is held by reference, so later changes to that
 * DataRow show through every property.
 */
using System.Collections.Generic;
using System.Data;

namespace EvvaTor
{
    public class TALDENOLand
    {
        /// <summary>
        /// Starts empty and is never filled by this class, so it stays empty until a caller assigns
        /// or adds IDs.
        /// </summary>
        private List<long> bezirkIDs = new List<long>();
        private DataRow row;
        public TALDENOLand(DataRow row)
        {
            this.row = row;
        }

        public string ID
        {
            // Reads the value from the row on every call. ToString turns DBNull into an empty
            // string, and a row without this column makes the indexer throw ArgumentException.
            get { return row["LND_ID"].ToString(); }
        }
        public string Landname
        {
            get { return row["LND_NAME"].ToString(); }
        }
        public string Anrede
        {
            get { return row["LND_ANREDE"].ToString(); }
        }
        public string Titel
        {
            get { return row["LND_TITEL"].ToString(); }
        }
        public string Vorname
        {
            get { return row["LND_VNAME"].ToString(); }
        }
        public string Name1
        {
            get { return row["LND_NAME1"].ToString(); }
        }
        public string Name2
        {
            get { return row["LND_NAME2"].ToString(); }
        }
        public string Strasse
        {
            get { return row["LND_STRASSE"].ToString(); }
        }
        public string Landcode
        {
            get { return row["LND_LAND"].ToString(); }
        }
        public string Plz
        {
            get { return row["LND_PLZ"].ToString(); }
        }
        public string Ort
        {
            get { return row["LND_ORT"].ToString(); }
        }
        public string Ort2
        {
            get { return row["LND_ORT2"].ToString(); }
        }
        public string Tel
        {
            get { return row["LND_TEL1"].ToString(); }
        }
        public string Mobil
        {
            get { return row["LND_MOBIL"].ToString(); }
        }
        public string Fax
        {
            get { return row["LND_FAX"].ToString(); }
        }
        public string Email
        {
            get { return row["LND_EMAIL"].ToString(); }
        }
        public DataRow Row
        {
            get
            {
                if (this.row != null)
                {
                    return this.row;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// The setter replaces the list object itself, so code still holding the old list no longer
        /// sees this country's IDs.
        /// </summary>
        public List<long> BezirkeIDs
        {
            get { return this.bezirkIDs; }
            set { this.bezirkIDs = value; }
        }
    }
}
