/*
 * Wraps one Bezirk row and exposes its columns as properties read from the row on each access.
 * Besides the row, it holds a list of group IDs that starts empty and is filled by TALDENOData
 * while loading groups. Only Bezirke taken from loaded data therefore carry their groups.
 */
using System.Data;
using System.Collections.Generic;

namespace EvvaTor
{
	/// <summary>
	/// Zusammenfassung für TALDENOBezirk.
	/// </summary>
	public class TALDENOBezirk
	{
		private DataRow row;
        /// <summary>
        /// Child group IDs in the order the groups were read; readTALDENOData and createIDListen
        /// append to this list, and createIDListen clears it first.
        /// </summary>
        private List<long> gruppenIDs = new List<long>();
		public TALDENOBezirk(DataRow row)
		{
			this.row = row;
		}

		public string LandID
		{
			get
			{
				// Key into TALDENOData's Land list; loading throws KeyNotFoundException if no Land
				// has this ID.
				return row["BEZ_LND_ID"].ToString();
			}
		}

		public long ID
		{
			get
			{
				long val = -1;
				// TryParse sets val to 0 on failure, so an unparsable BEZ_ID gives 0.
				long.TryParse(row["BEZ_ID"].ToString(),out val);
				return val;
			}
		}

		public long Nummer
		{
			get
			{
				long val = -1;
				long.TryParse(row["BEZ_NR"].ToString(),out val);
				return val;
			}
		}
		public string NummerAsString
		{
			get
			{
				// Two-digit form used inside TALDENO numbers: 4 becomes "04".
				return Nummer.ToString().PadLeft(2, '0');
			}
		}

		public string Name
		{
			get
			{
				return row["BEZ_NAME"].ToString();
			}
		}

		public string Anrede
		{
			get
			{
				return row["BEZ_ANREDE"].ToString();
			}
		}

		public string Titel
		{
			get
			{
				return row["BEZ_TITEL"].ToString();
			}
		}

		public string Vorname
		{
			get
			{
				return row["BEZ_VNAME"].ToString();
			}
		}

		public string Name1
		{
			get
			{
				return row["BEZ_NAME1"].ToString();
			}
		}

		public string Name2
		{
			get
			{
				return row["BEZ_NAME2"].ToString();
			}
		}

		public string Strasse
		{
			get
			{
				return row["BEZ_STRASSE"].ToString();
			}
		}

		public string Landcode
		{
			get
			{
				return row["BEZ_LAND"].ToString();
			}
		}

		public string Plz
		{
			get
			{
				return row["BEZ_PLZ"].ToString();
			}
		}

		public string Ort
		{
			get
			{
				return row["BEZ_ORT"].ToString();
			}
		}

		public string Ort2
		{
			get
			{
				return row["BEZ_ORT2"].ToString();
			}
		}

		public string Tel
		{
			get
			{
				return row["BEZ_TEL1"].ToString();
			}
		}

		public string Mobil
		{
			get
			{
				return row["BEZ_MOBIL"].ToString();
			}
		}

		public string Fax
		{
			get
			{
				return row["BEZ_FAX"].ToString();
			}
		}

		public string Email
		{
			get
			{
				return row["BEZ_EMAIL"].ToString();
			}
		}

		public DataRow Row
		{
			get
			{
				return row;
			}
		}

		public List<long> GruppenIDs
		{
			get
			{
				return gruppenIDs;
			}
			set
			{
				gruppenIDs = value;
			}
		}
	}
}
