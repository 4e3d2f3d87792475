using System;
using MelleNor.data;
using MelleNor.ausgaben;

namespace MelleNor.forms
{
    /// <summary>
    /// Druck(vorschau) der Startliste einer Jurygruppe: der erste Durchgang enthält alle Werke der Gruppe
    /// mit ihren Startnummern, gedruckt wird er mit JuryLoopStartlistePrint
    /// </summary>
    internal class StartlistePrintform
    {
        private JuryLoopStartlistePrint print;

        public StartlistePrintform(WTBJuryGroup group, EvvaTor.TALDENOData taldeno)
        {
            if (group.Loops.Count == 0)
            {
                group.readLoops();
            }
            print = new JuryLoopStartlistePrint(group.Loops[0]);
        }

        public void preview()
        {
            print.preview();
        }
    }
}
