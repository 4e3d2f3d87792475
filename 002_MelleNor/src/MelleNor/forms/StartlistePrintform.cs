using System;
using MelleNor.data;

namespace MelleNor.forms
{
    /// <summary>
    /// Druck(vorschau) der Startliste einer Jurygruppe
    /// </summary>
    internal class StartlistePrintform
    {
        public StartlistePrintform(WTBJuryGroup group, EvvaTor.TALDENOData taldeno) { throw new NotImplementedException(); }
        public void preview() { throw new NotImplementedException(); }
    }
}
