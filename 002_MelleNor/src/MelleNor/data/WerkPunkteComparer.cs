using System;
using System.Collections.Generic;

namespace MelleNor.data
{
    /// <summary>
    /// Sortiert die Werke nach ihrer Wertung: Punkte der Prämie, bei gleichen Punkten die Summe der Jury
    /// </summary>
    class WerkPunkteComparer : IComparer<WTBStatistikWerk>
    {
        private bool absteigend = false;

        public WerkPunkteComparer(bool absteigend)
        {
            this.absteigend = absteigend;
        }

        /// <summary>
        /// The prize value decides first, and the jury sum only breaks ties, so (3, 25) sorts
        /// before (3, 27) in ascending order. Descending just flips the sign. Both works need at
        /// least one scoring for Summe.
        /// </summary>
        public int Compare(WTBStatistikWerk w1, WTBStatistikWerk w2)
        {
            int ret = w1.PraemienWert.CompareTo(w2.PraemienWert);
            if (ret == 0)
                ret = w1.Summe.CompareTo(w2.Summe);
            return absteigend ? -ret : ret;
        }
    }
}
