/*
 * Holds a competition theme with its ID, its title, the number of works allowed per author and a
 * list of categories. CompareTo orders themes by ID.
 */
using System;
using System.Collections.Generic;

namespace TALDENOWettbewerb.data
{
    /// <summary>
    /// Thema eines Wettbewerbs (Spalten der Thementabelle: ID, Thema, Anzahl der Werke je Autor)
    /// </summary>
    public class WTBThema : IComparable<WTBThema>
    {
        private string themaID = "";
        private string thema = "";
        private int anzahl;
        private List<WTBKategorie> kategorien = new List<WTBKategorie>();

        public WTBThema()
        {
        }

        public WTBThema(string themaID, string thema, int anzahl, List<WTBKategorie> kategorien)
        {
            this.themaID = themaID;
            this.thema = thema;
            this.anzahl = anzahl;
            // The given list is stored as a reference, not copied, so later changes the caller
            // makes to that list show up in this theme.
            this.kategorien = kategorien;
        }

        public string ThemaID
        {
            get { return themaID; }
            set { themaID = value; }
        }

        public string Thema
        {
            get { return thema; }
            set { thema = value; }
        }

        public int Anzahl
        {
            get { return anzahl; }
            set { anzahl = value; }
        }

        public int CompareTo(WTBThema other)
        {
            // As with categories, the comparison is ordinal, so "B2" sorts after "B10" and
            // uppercase IDs come before lowercase ones.
            return string.Compare(this.themaID, other.themaID, StringComparison.Ordinal);
        }
    }
}
