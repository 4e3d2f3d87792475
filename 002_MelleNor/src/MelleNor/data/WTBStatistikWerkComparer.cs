/*
 * Compares two WTBStatistikWerk items for list sorting. The column is picked by the lower-cased
 * name of a PropertyDescriptor, and a flag chooses the sort direction. Each column has a fixed
 * chain of tie-breakers. Unknown property names compare as equal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MelleNor.data
{
    /// <summary>
    /// ListenSorter.
    /// </summary>
    class WTBStatistikWerkComparer : IComparer<WTBStatistikWerk>
    {
        private bool sortDescending = false;
        private PropertyDescriptor sortProperty;
        public WTBStatistikWerkComparer(PropertyDescriptor prop, bool desc)
        {
            sortDescending = desc;
            sortProperty = prop;
        }

        public int Compare(WTBStatistikWerk w1, WTBStatistikWerk w2)
        {
            int ret = 0;
            int i = 1;
            
            // The factor i reverses only the first key in the multi-key cases. Most tie-breakers
            // stay in their fixed order whatever the direction.
            if (sortDescending)
                i = -1;
            
            // Single-key columns go through CompareItem, which reverses the whole result when
            // sorting descending.
            switch (this.sortProperty.Name.ToLower())
            {
                case "bildnummer":
                    return CompareItem(w1.Bildnummer, w2.Bildnummer);
                case "bswnummer":
                    return CompareItem(w1.TALDENONummer, w2.TALDENONummer);
                case "bswbezirk":
                    // Within a district, ties are broken by group, then surname, then first name,
                    // all ascending.
                    ret = w1.TALDENOBezirk.CompareTo(w2.TALDENOBezirk) * i;
                    if (ret == 0)
                        ret = w1.TALDENOGruppe.CompareTo(w2.TALDENOGruppe);
                    if (ret == 0) 
                        ret = w1.Autor.Name1.CompareTo(w2.Autor.Name1);
                    if (ret == 0) 
                        ret = w1.Autor.Vorname.CompareTo(w2.Autor.Vorname);
                    break;
                case "bswgruppe":
                    ret = w1.TALDENOGruppe.CompareTo(w2.TALDENOGruppe) * i;
                    if (ret == 0)
                        ret = w1.Autor.Name1.CompareTo(w2.Autor.Name1);
                    if (ret == 0)
                        ret = w1.Autor.Vorname.CompareTo(w2.Autor.Vorname);
                    break;
                case "autorname":
                    string name1 = w1.Autor.Name1+w1.Autor.Vorname;
                    string name2 = w2.Autor.Name1+w2.Autor.Vorname;
                    // Surname and first name are joined without a separator before comparing, and
                    // the image number settles equal names.
                    ret = name1.CompareTo(name2) * i;
                    if (ret == 0)
                        ret = w1.Bildnummer.CompareTo(w2.Bildnummer);
                    break;
                case "dateiname":
                    return CompareItem(w1.Dateiname, w2.Dateiname);
            
                case "praemie":
                    // w2 is compared with w1, so ascending order puts higher PraemieID first.
                    // Example: IDs 3 and 1 give 1.CompareTo(3) = -1, so the work with ID 3 sorts
                    // ahead. Here the Summe tie-breaker follows the direction flag too.
                    ret = w2.PraemieID.CompareTo(w1.PraemieID) * i;
                    if (ret == 0)
                        ret = w2.Summe.CompareTo(w1.Summe) * i;
                    if (ret == 0)
                        ret = w1.Autorname.CompareTo(w2.Autorname);
                    break;
                case "jugend":
                    // The Jugend value must implement IComparable to pass CompareItem's
                    // constraint. Ties fall back to the member number, ascending.
                    ret = CompareItem(w1.Jugend, w2.Jugend);
                    if (ret == 0)
                        ret = w1.TALDENONummer.CompareTo(w2.TALDENONummer);
                    break;
                case "bildtitel":
                    return CompareItem(w1.Bildtitel, w2.Bildtitel);
                case "summe":
                    // Sum follows the direction flag. Equal sums put the higher PraemieID first,
                    // then order by first name.
                    ret = CompareItem(w1.Summe, w2.Summe);
                    if (ret == 0)
                        ret = w2.PraemieID.CompareTo(w1.PraemieID);
                    if (ret == 0)
                        ret = w1.Autor.Vorname.CompareTo(w2.Autor.Vorname);
                    break;
                  case "bildgruppeid":
                    // Equal image groups rank by higher award, then higher sum, then district,
                    // group, surname and first name.
                    ret = w1.BildgruppeID.CompareTo(w2.BildgruppeID) * i;
                    if (ret == 0)
                        ret = w2.PraemieID.CompareTo(w1.PraemieID);
                    if (ret == 0)
                        ret = w2.Summe.CompareTo(w1.Summe);
                    if (ret == 0)
                        ret = w1.TALDENOBezirk.CompareTo(w2.TALDENOBezirk);
                    if (ret == 0)
                        ret = w1.TALDENOGruppe.CompareTo(w2.TALDENOGruppe);
                    if (ret == 0)
                        ret = w1.Autor.Name1.CompareTo(w2.Autor.Name1);
                    if (ret == 0)
                        ret = w1.Autor.Vorname.CompareTo(w2.Autor.Vorname);
                    break;                
            }
            return ret;
        }

        /// <summary>
        /// Orders by land, district number, group number, then author number, each compared as
        /// text.
        /// </summary>
        private int bswsort(WTBStatistikWerk w1, WTBStatistikWerk w2)
        {
            int ret = 0;
            ret = w1.TaldenoLandID.CompareTo(w2.TaldenoLandID);
            if (ret == 0)
                {
            ret = w1.Autor.BezirkNrAsString.CompareTo(w2.Autor.BezirkNrAsString);
            if (ret == 0)
            {
                ret = w1.Autor.GruppeNrAsString.CompareTo(w2.Autor.GruppeNrAsString);
                if (ret == 0)
                {
                    ret = w1.Autor.NummerAsString.CompareTo(w2.Autor.NummerAsString);
                }
            }
                }
            return ret;
        }

        private int compareBonuspunkte(WTBStatistikWerk w1, WTBStatistikWerk w2)
        {
            double i = w1.PraemieID;
            double j = w2.PraemieID;

            // PraemieID 6 is ranked as 0.5, which places it between IDs 0 and 1. All other IDs
            // compare by their own value.
            if (i == 6)
                i = 0.50;
            if (j == 6)
                j = 0.50;

            return i.CompareTo(j);
        }
        private int CompareItem<T>(T firstItem, T secondItem) where T:IComparable
        {
            int i = firstItem.CompareTo(secondItem);
            // Descending order negates the natural comparison. Example: 2.CompareTo(5) = -1
            // becomes 1.
            return sortDescending ? i *= -1 : i;
        }

     
    }
}
