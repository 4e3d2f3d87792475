/*
 * Comparers that fillTree passes to List.Sort. Bezirke and Gruppen are ordered by their
 * NummerAsString values and Laender by ID. No null checks are made on the compared items.
 */
using System.Collections.Generic;

namespace EvvaTor
{
  class SortBezirkTreenodes : IComparer<TALDENOBezirk>
  {
    public int Compare(TALDENOBezirk b1, TALDENOBezirk b2)
    {
      return b1.NummerAsString.CompareTo(b2.NummerAsString);
    }
  }
  class SortGruppenTreenodes : IComparer<TALDENOGruppe>
  {
    public int Compare(TALDENOGruppe g1, TALDENOGruppe g2)
    {
      return g1.NummerAsString.CompareTo(g2.NummerAsString);
    }
  }

  class SortLaenderTreenodes : IComparer<TALDENOLand>
  {
    public int Compare(TALDENOLand l1, TALDENOLand l2)
    {
    return l1.ID.CompareTo(l2.ID);
    }
  }

}
