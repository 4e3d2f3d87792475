using System;

namespace TALDENOWettbewerb.data
{
    /// <summary>
    /// Auszeichnung (Prämie) eines Wettbewerbs. Die ID ist zugleich die Position in der Prämienliste.
    /// Spalten: Nr., Auszeichnung, Wert (Punkte für die Statistik)
    /// </summary>
    public class WTBPraemie : IComparable<WTBPraemie>
    {
        private int id;
        private string praemierung = "";
        private int wert;

        public WTBPraemie()
        {
        }

        public WTBPraemie(int id, string praemierung, int wert)
        {
            this.id = id;
            this.praemierung = praemierung;
            this.wert = wert;
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Praemierung
        {
            get { return praemierung; }
            set { praemierung = value; }
        }

        public int Wert
        {
            get { return wert; }
            set { wert = value; }
        }

        public int CompareTo(WTBPraemie other)
        {
            return this.id.CompareTo(other.id);
        }
    }
}
