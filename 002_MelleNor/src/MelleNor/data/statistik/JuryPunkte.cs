/*
 * Holds point totals for the jury statistics: a shared base with the points, plus a group entry
 * and an author entry. Both entries sort by points, highest first, through IComparable. Ties are
 * broken by district name for groups and by author name for authors. A group entry can also
 * collect author entries in its own list.
 */
using System;
using System.Collections.Generic;

namespace MelleNor.data.statistik
{
    public class JuryPunkte
    {
        private int punkte;

        public int Punkte
        {
            get { return punkte; }
            set { punkte = value; }
        }
    }

    public class JuryGruppenPunkte : JuryPunkte , IComparable
    { 
        private string gruppenkennung;
        private string bezirkname;
        private string landid;
        private string gruppenname;
        private List<JuryAutorenPunkte> autorenpunkte;

        public JuryGruppenPunkte(int punkte, string gruppenkennung, string gruppenname,string bezirkname, string landid)
        {
            this.Punkte = punkte;
            this.bezirkname = bezirkname;
            this.gruppenname = gruppenname;
            this.landid = landid;
            this.gruppenkennung = gruppenkennung;
            autorenpunkte = new List<JuryAutorenPunkte>();
        }

        public string TALDENOKennung { get { return gruppenkennung; } }
        public string Land { get { return landid; } }
        public string Bezirk { get { return bezirkname; } }
        public string Gruppe { get { return gruppenname; } }

        /// <summary>
        /// A set-only property that works like a method: assigning an author entry appends it to
        /// the list, and duplicates are kept.
        /// </summary>
        public JuryAutorenPunkte AddAutorPunkte
        {
            set { autorenpunkte.Add(value); }
        }

        public JuryAutorenPunkte RemoveAutorPunkte
        {
            // List.Remove deletes only the first matching entry and does nothing if there is none;
            // JuryAutorenPunkte defines no Equals here, so matching is by reference.
            set { autorenpunkte.Remove(value); }
        }

        public List<JuryAutorenPunkte> Autorenpunkte
        {
            get { return autorenpunkte; }
            set { autorenpunkte = value; }
        }

        public int CompareTo(object obj)
        {
            int cmp = 0;
            JuryGruppenPunkte jp = obj as JuryGruppenPunkte;
            if (jp != null)
            {
                // The sign is flipped so higher points sort first: 30 against 25 gives 1, turned
                // into -1. A null or an object of another type compares as equal (0).
                cmp = this.Punkte.CompareTo(jp.Punkte) * -1;
                if (cmp == 0)
                {
                    // On equal points, the district names are compared in ascending order; this
                    // object's district name must not be null here.
                    cmp = this.bezirkname.CompareTo(jp.bezirkname);
                }
            }
            return cmp;

        }
    }

    public class JuryAutorenPunkte : JuryPunkte ,IComparable
    {
        private string autorkennung;
        private string bezirkname;
        private string landid;
        private string gruppenname;
        private string autorname;
        private long autorid;
        private bool jugend;

        public JuryAutorenPunkte(int punkte, long autorid,string autorkennung, string autorname, bool jugend, string gruppenname, string bezirkname, string landid)
        {
            this.Punkte = punkte;
            this.autorkennung = autorkennung;
            this.bezirkname = bezirkname;
            this.gruppenname = gruppenname;
            this.landid = landid;
            this.autorname = autorname;
            this.jugend = jugend;
            this.autorid = autorid;
        }

        public string TALDENOKennung { get { return autorkennung; } }
        public string Autor { get { return autorname; } }
        public long AutorID { get { return autorid; } }
        public bool Jugend { get { return jugend; } }
        public string Gruppe { get { return gruppenname; } }
        public string Bezirk { get { return bezirkname; } }
        public string Land { get { return landid; } }

       

        public int CompareTo(object obj)
        {
            int cmp=0;
            JuryAutorenPunkte jp = obj as JuryAutorenPunkte;
            if (jp != null)
            {
                // Same descending order by points as for groups: an author with 12 points sorts
                // before one with 9.
                cmp = this.Punkte.CompareTo(jp.Punkte) * -1;
                if (cmp == 0)
                {
                    // On equal points, the author names are compared in ascending order with the
                    // culture-sensitive string comparison.
                    cmp = this.autorname.CompareTo(jp.autorname);  
                }
            }
            return cmp;
        }


    }
}
