using System;
using MelleNor.data;

namespace MelleNor.forms
{
    /// <summary>
    /// Eingabegerät der Jury an der seriellen Schnittstelle
    /// </summary>
    internal class JurySerialGeraet
    {
        public JurySerialGeraet(string comportName) { throw new NotImplementedException(); }
        public void startWatch(WTBEingabeHandler handler) { throw new NotImplementedException(); }
        public void stopWatch() { throw new NotImplementedException(); }
    }
}
