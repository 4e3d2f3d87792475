/*
 * Holds one competition category with its ID, its name and a flag for works submitted as a file.
 * CompareTo orders categories by ID, so a List of them can be sorted with Sort().
 */
using System;

namespace TALDENOWettbewerb.data
{
    /// <summary>
    /// Kategorie eines Wettbewerbs (Spalten: ID, Kategorie, Datei = Werke werden als Datei eingereicht)
    /// </summary>
    public class WTBKategorie : IComparable<WTBKategorie>
    {
        private string id = "";
        private string kategorie = "";
        private bool datei;

        public WTBKategorie()
        {
        }

        public WTBKategorie(string id, string kategorie, bool datei)
        {
            this.id = id;
            this.kategorie = kategorie;
            this.datei = datei;
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Kategorie
        {
            get { return kategorie; }
            set { kategorie = value; }
        }

        public bool Datei
        {
            get { return datei; }
            set { datei = value; }
        }

        public int CompareTo(WTBKategorie other)
        {
            // An ordinal comparison looks only at character codes: "A10" sorts before "A2" because
            // '1' precedes '2', and uppercase IDs come before lowercase ones.
            return string.Compare(this.id, other.id, StringComparison.Ordinal);
        }
    }
}
