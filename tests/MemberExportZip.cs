using System;
using System.Data;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Tests
{
    /// <summary>
    /// Baut einen Mitgliederexport, wie ImportTALDENODataForm ihn liest: ein Zip mit den Dateien
    /// *land.xml, *bezirk.xml, *gruppe.xml, *autor.xml (DataTable-XML mit Schema), die Spalten
    /// in der Reihenfolge, in der BSWdb.import* sie liest (Datumswerte als Text JJJJMMTT).
    /// </summary>
    internal static class MemberExportZip
    {
        const string Adresse = "ANREDE,TITEL,VNAME,NAME1,NAME2,STRASSE,LAND,PLZ,ORT,ORT2,TEL1,FAX,MOBIL,EMAIL";

        public static DataTable Tabelle(string art)
        {
            string praefix, spalten;
            switch (art)
            {
                case "land": praefix = "LND_"; spalten = "ID,NAME," + Adresse; break;
                case "bezirk": praefix = "BEZ_"; spalten = "ID,LND_ID,NR,NAME," + Adresse; break;
                case "gruppe": praefix = "GRP_"; spalten = "ID,BEZ_ID,NR,NAME," + Adresse; break;
                // Any other name is treated as "autor".
                default: praefix = "AUT_"; spalten = "ID,GRP_ID,NR," + Adresse + ",CHANGE_DATE,GEBURTSDATUM"; break;
            }
            DataTable t = new DataTable(art);
            foreach (string s in spalten.Split(','))
            {
                // Columns without a type are strings, so numbers are written as text, for example
                // 11 as "11".
                t.Columns.Add(praefix + s);
            }
            return t;
        }

        /// <summary>Hängt eine Zeile an, Werte als Paare Spaltenname, Wert; übrige Spalten bleiben leer.</summary>
        public static DataRow Zeile(DataTable t, params object[] nameWert)
        {
            DataRow r = Setzen(t.NewRow(), nameWert);
            t.Rows.Add(r);
            return r;
        }

        public static DataRow Setzen(DataRow r, object[] nameWert)
        {
            // Values come in name/value pairs. An odd count fails at nameWert[i + 1], and an
            // unknown column name throws.
            for (int i = 0; i < nameWert.Length; i += 2)
            {
                r[(string)nameWert[i]] = nameWert[i + 1];
            }
            return r;
        }

        /// <summary>Schreibt die Tabellen als &lt;Tabellenname&gt;.xml mit Präfix in ein neues Zip im Ordner.</summary>
        public static string Schreiben(string dir, params DataTable[] tabellen)
        {
            // Every call gets a new file name, so separate exports never overwrite each other.
            string zip = Path.Combine(dir, "export" + Guid.NewGuid().ToString("N") + ".zip");
            // The zip is complete only after the using block: disposing writes its directory and
            // closes the file.
            using (ZipOutputStream zs = new ZipOutputStream(File.Create(zip)))
            {
                foreach (DataTable t in tabellen)
                {
                    MemoryStream ms = new MemoryStream();
                    // The schema is written too, so the reader gets the table and column
                    // definitions along with the rows.
                    t.WriteXml(ms, XmlWriteMode.WriteSchema);
                    // The entry name ends in <table name>.xml, the pattern the import looks for.
                    zs.PutNextEntry(new ZipEntry("TALDENO_" + t.TableName + ".xml"));
                    zs.Write(ms.ToArray(), 0, (int)ms.Length);
                }
            }
            return zip;
        }
    }
}
