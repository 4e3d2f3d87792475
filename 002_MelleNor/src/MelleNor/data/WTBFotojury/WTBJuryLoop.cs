using System;
using System.Collections.Generic;
using System.Data;
using TALDENOWettbewerb;

namespace MelleNor.data
{
    /// <summary>
    /// Ein Durchgang (Runde) einer Jurygruppe mit den Wertungen der Werke
    /// </summary>
    public class WTBJuryLoop
    {
        public enum LoopStatus
        {
            neu = 0,
            started = 1,
            ended = 2
        }

        public WTBJuryLoop(WTBJuryGroup group, DataRow row) { throw new NotImplementedException(); }
        public WTBJuryLoop(WTBJuryGroup group, long minsumme, long minwertung) { throw new NotImplementedException(); }

        public LoopStatus Loopstatus { get; set; }
        public long ID { get { throw new NotImplementedException(); } }
        public int Nr { get { throw new NotImplementedException(); } }
        public long Minsumme { get { throw new NotImplementedException(); } }
        public long Minwertung { get { throw new NotImplementedException(); } }
        public WTBJuryGroup Jurygroup { get { throw new NotImplementedException(); } }
        public SortedList<int, WTBWertung> Werteliste { get { throw new NotImplementedException(); } }

        public void save(WTBSQLite sqlite) { throw new NotImplementedException(); }
        public void delete(WTBSQLite sqlite) { throw new NotImplementedException(); }
        public void createWertungen() { throw new NotImplementedException(); }
        public void readWertungen() { throw new NotImplementedException(); }
        public WTBWertung getWertung(long bildid) { throw new NotImplementedException(); }
    }
}
