/*
 * Orders TALDENOAutor objects by the property of a PropertyDescriptor, as used by
 * TALDENOAutorBinding.ApplySortCore. The property name is matched in lowercase. Four names sort by
 * a full number built from several parts, and the others compare one value. Descending order
 * negates every result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvvaTor
{
    public class TALDENOAutorComparer : IComparer<TALDENOAutor>
    {
        private bool sortDescending;
        private PropertyDescriptor sortProperty;

        public TALDENOAutorComparer(PropertyDescriptor prop, bool desc)
        {
            this.sortDescending = desc;
            this.sortProperty = prop;
        }

        #region IComparer<TALDENOAutor> Members

        public int Compare(TALDENOAutor a1, TALDENOAutor a2)
        {                                    
            // Lowercasing makes "NummerAsString" and "nummerasstring" select the same case.
            switch(sortProperty.Name.ToLower())
            {
			case "nummerasstring":
                return compareTALDENONummer(a1,a2);
            case "gruppenrasstring":
                return compareTALDENONummer (a1, a2);
            case "bezirknrasstring":
                return compareTALDENONummer (a1, a2);
            case "name1":
                return this.CompareItem(a1.Name1, a2.Name1);
            case "plz":
                return this.CompareItem(a1.Plz, a2.Plz);
            case "ort":
                return this.CompareItem(a1.Ort, a2.Ort);
            case "geburtstagasstring":
                return this.CompareItem(a1.Geburtsdatum, a2.Geburtsdatum);
            case "taldenonummerlesbar":
                return compareTALDENONummer(a1, a2);
            // For any other property every pair counts as equal.
            default:
                return 0;
            }
        }

        private int compareTALDENONummer(TALDENOAutor a1, TALDENOAutor a2) {
            // The whole concatenated string is compared. This orders by Land, then Bezirk, Gruppe
            // and Nummer only when each part has the same length for all Autoren.
            string taldeno1 = a1.LandID + a1.BezirkNrAsString + a1.GruppeNrAsString + a1.NummerAsString;
            string taldeno2 = a2.LandID + a2.BezirkNrAsString + a2.GruppeNrAsString + a2.NummerAsString;
            int result = taldeno1.CompareTo (taldeno2);
            if (!this.sortDescending) {
                return result;
            } else {
                // Negating flips the order. For example, 1 becomes -1.
                return result * -1;
            }
        }

        private int CompareItem<T>(T firstItem, T secondItem) where T:IComparable
        {
            // The comparison is on the value's own IComparable.CompareTo. Both Geburtsdatum and
            // the text fields go through this path.
            int result = firstItem.CompareTo(secondItem);
            if (!this.sortDescending)
            {
                return result;
            }
            else
            {
                return result * -1;
            }
        }


        #endregion
    }
}
