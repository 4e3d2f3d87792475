using System;
using System.Collections.Generic;
using System.Data;

namespace MelleNor.data
{
    /// <summary>
    /// Die Wertungen (Werte der Juroren und Summe) eines Werkes in einem Durchgang (Tabelle WERTE)
    /// </summary>
    public class WTBWertung
    {
        public WTBWertung(WTBJuryLoop loop, DataRow row) { throw new NotImplementedException(); }

        public long bildid;
        public long Startnr { get { throw new NotImplementedException(); } }
        public string Bildnummer { get { throw new NotImplementedException(); } }
        public string Bildtitel { get { throw new NotImplementedException(); } }
        public int PraemieID { get; set; }
        public int Summe { get { throw new NotImplementedException(); } }
        public int LoopNr { get { throw new NotImplementedException(); } }
        public List<int> Werte { get { throw new NotImplementedException(); } }
        public bool hasValidValues { get { throw new NotImplementedException(); } }
        public int getWertAtPosition(int position) { throw new NotImplementedException(); }
        public void setWert(int wert, int position) { throw new NotImplementedException(); }
        public string saveSQL() { throw new NotImplementedException(); }
    }
}
