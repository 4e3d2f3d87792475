using System;
using MelleNor.data;

namespace MelleNor.ausgaben
{
    /// <summary>
    /// Liste der angenommenen Werke als CSV
    /// </summary>
    class ExportAnnahmeliste
    {
        public ExportAnnahmeliste(WTBStatistik data, string filename) { throw new NotImplementedException(); }
    }
}
