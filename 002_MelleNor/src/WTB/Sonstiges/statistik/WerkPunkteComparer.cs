using System;
using System.Collections.Generic;

namespace MelleNor.data
{
    /// <summary>
    /// Sortiert die Werke nach ihrer Wertung
    /// </summary>
    class WerkPunkteComparer : IComparer<WTBStatistikWerk>
    {
        public WerkPunkteComparer(bool absteigend) { throw new NotImplementedException(); }
        public int Compare(WTBStatistikWerk w1, WTBStatistikWerk w2) { throw new NotImplementedException(); }
    }
}
