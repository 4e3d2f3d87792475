using System;
using System.Data;
using System.Drawing;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Ein Werk (Zeile der Tabelle BILDER) mit seinem Autor aus den Autorendaten
    /// </summary>
    public class WTBBild
    {
        public WTBBild(DataRow row, Wettbewerb wtb, EvvaTor.TALDENOData taldeno, bool mitThumbnail) { throw new NotImplementedException(); }

        public long ID { get { throw new NotImplementedException(); } }
        public long StartNr { get; set; }
        public long JuryID { get; set; }
        public int LangeKante { get; set; }
        public string Bildnummer { get { throw new NotImplementedException(); } }
        public string Titel { get { throw new NotImplementedException(); } }
        public string Autorvorname { get { throw new NotImplementedException(); } }
        public string Autorname { get { throw new NotImplementedException(); } }
        public string Bezirkname { get { throw new NotImplementedException(); } }
        public string TaldenoGruppenname { get { throw new NotImplementedException(); } }
        public string Datei { get { throw new NotImplementedException(); } }
        public string FullDateiname { get { throw new NotImplementedException(); } }
        public Image Thumbnail { get { throw new NotImplementedException(); } }
    }
}
