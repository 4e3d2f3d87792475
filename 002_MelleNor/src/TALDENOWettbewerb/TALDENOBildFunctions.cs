using System;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Bildfunktionen der Ausgaben (Web-Präsentation)
    /// </summary>
    public class TALDENOBildFunctions
    {
        public static void CopyWebPicture(string quelle, string ziel, string thumbZiel, bool ueberschreiben, int breite, int hoehe, int thumbBreite, int thumbHoehe, long qualitaet) { throw new NotImplementedException(); }
    }
}
