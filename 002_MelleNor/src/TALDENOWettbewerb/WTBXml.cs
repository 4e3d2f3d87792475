using System;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Lesen und Schreiben der Wettbewerbsdefinition (.wtb, XML)
    /// </summary>
    public class WTBXml
    {
        public WTBXml()
        {
        }

        public void writeDefinition(string filename, Wettbewerb wtb) { throw new NotImplementedException(); }
        public Wettbewerb readDefinition(string filename) { throw new NotImplementedException(); }
    }
}
