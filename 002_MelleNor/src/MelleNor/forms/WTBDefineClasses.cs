/*
 * Holds data classes for competition setup. These are a plain list wrapper of jury groups, a jury
 * group record with media flags, and three BindingList subclasses for awards, categories and
 * themes that can be bound to controls. The three lists share one pattern: sorting is switched on
 * for binding, and every sort request sorts the inner list by the items' own comparison. getListe
 * and IDs hand out copies for code that needs plain lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using TALDENOWettbewerb;
using TALDENOWettbewerb.data;


namespace MelleNor.forms
{
    /// <summary>
    /// Holds no state, and its constructor is empty.
    /// </summary>
    class WTBDefineClasses
    {

        public WTBDefineClasses()
        {
        }

    }

    /// <summary>
    /// Eine Liste für die Jurygruppen
    /// </summary>
    public class Jurygruppen
    {
        private List<Jurygruppe> liste;

        public Jurygruppen()
        {
            this.liste = new List<Jurygruppe>();
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so callers adding or removing through it
        /// change this collection.
        /// </summary>
        public List<Jurygruppe> Liste
        {
            get { return this.liste; }
        }
        public void Add(Jurygruppe jurygruppe)
        {
            this.liste.Add(jurygruppe);
        }

    }
    public class Jurygruppe
    {
        private string id;
        private string name;
        private string themaid;
        private Boolean sw;
        private Boolean farbe;
        private Boolean dia;
        private Boolean datei;
        private Boolean diap;

        /// <summary>
        /// themaid is not set here and stays null until ThemaID is assigned. ID and Name start as
        /// empty strings and every flag starts as false.
        /// </summary>
        public Jurygruppe()
        {
            this.id = "";
            this.name = "";
            this.sw = false;
            this.farbe = false;
            this.dia = false;
            this.datei = false;
            this.diap = false;
        }

        public string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }
        public string ThemaID
        {
            get { return this.themaid; }
            set { this.themaid = value; }
        }
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public Boolean SW
        {
            set { this.sw = value; }
            get { return this.sw; }
        }
        public Boolean Farbe
        {
            set { this.farbe = value; }
            get { return this.farbe; }
        }
        public Boolean Dia
        {
            set { this.dia = value; }
            get { return this.dia; }
        }

        public Boolean Datei
        {
            set { this.datei = value; }
            get { return this.datei; }
        }
        public Boolean Diaporama
        {
            set { this.diap = value; }
            get { return this.diap; }
        }
    }

    public class WTBPraemien : BindingList<WTBPraemie>
    {
        /// <summary>
        /// Starts as true, so IsSortedCore reports sorted before any sort has run; WTBKategorien
        /// starts false instead.
        /// </summary>
        private Boolean isSorted = true;

        public WTBPraemien()
        {
        }

        /// <summary>
        /// prop and direction are ignored. List.Sort uses the default comparison of WTBPraemie and
        /// throws InvalidOperationException if the type has no IComparable implementation. The cast
        /// works because the parameterless BindingList constructor wraps a List. The list is
        /// reordered in place without a ListChanged notification.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            System.Collections.Generic.List<WTBPraemie> items = this.Items as System.Collections.Generic.List<WTBPraemie>;
            items.Sort();
            this.isSorted = true;
        }
        /// <summary>
        /// Returning true lets bound controls such as a grid request a sort through
        /// IBindingList.ApplySort, which ends in ApplySortCore.
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get  { return true; }
        }
        protected override bool IsSortedCore
        {
            get {return this.isSorted;}
        }
        /// <summary>
        /// Only clears the flag; the current order of the items remains.
        /// </summary>
        protected override void RemoveSortCore()
        {
            this.isSorted = false;
        }

        /// <summary>
        /// The ID descriptor is looked up only to fill the parameter, so the result is the same as
        /// any other sort request.
        /// </summary>
        public void sort()
        {
            System.ComponentModel.PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(typeof(WTBPraemie));
            ApplySortCore(pdc["ID"], ListSortDirection.Ascending);
        }

        /// <summary>
        /// Returns a new List holding the same item references. Adding or removing in the result
        /// does not affect the bound list, but edits to the items do.
        /// </summary>
        public System.Collections.Generic.List<WTBPraemie> getListe()
        {
            System.Collections.Generic.List<WTBPraemie> liste = new System.Collections.Generic.List<WTBPraemie>();
            foreach (WTBPraemie item in this.Items)
            {
                liste.Add(item);
            }
            return liste;
        }
    }

    public class WTBKategorien : BindingList<WTBKategorie>
    {
        private Boolean isSorted;

        public WTBKategorien()
        {
        }

      
        /// <summary>
        /// Same in-place sort as in WTBPraemien, using the WTBKategorie comparison.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            System.Collections.Generic.List<WTBKategorie> items = this.Items as System.Collections.Generic.List<WTBKategorie>;
            items.Sort();
            this.isSorted = true;
        }
        protected override bool SupportsSortingCore
        {
            get  { return true; }
        }
        protected override bool IsSortedCore
        {
            get {return this.isSorted;}
        }
        protected override void RemoveSortCore()
        {
            this.isSorted = false;
        }

        public void sort()
        {
            System.ComponentModel.PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(typeof(WTBKategorie));
            ApplySortCore(pdc["ID"], ListSortDirection.Ascending);
        }

        public System.Collections.Generic.List<WTBKategorie> getListe()
        {
            System.Collections.Generic.List<WTBKategorie> liste = new System.Collections.Generic.List<WTBKategorie>();
            foreach (WTBKategorie item in this.Items)
            {
                liste.Add(item);
            }
            return liste;
        }
        /// <summary>
        /// Builds a new list on each access, with the IDs in the current item order.
        /// </summary>
        public List<string> IDs
        {
            get
            {
                List<string> liste = new List<string>();
                foreach (WTBKategorie item in this.Items)
                {
                    liste.Add(item.ID);
                }
                return liste;
            }
        }
    }
    public class WTBThemen : BindingList<WTBThema>
    {
        private Boolean isSorted = true;

        public WTBThemen()
        {
        }

             
        /// <summary>
        /// Same in-place sort, by the WTBThema comparison; the ThemaID descriptor passed by sort
        /// has no effect.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            System.Collections.Generic.List<WTBThema> items = this.Items as System.Collections.Generic.List<WTBThema>;
            
            items.Sort();
            this.isSorted = true;
        }
        protected override bool SupportsSortingCore
        {
            get  { return true; }
        }
        protected override bool IsSortedCore
        {
       		get {return this.isSorted;}
        }
        protected override void RemoveSortCore()
        {
            this.isSorted = false;
        }

        public void sort()
        {
            System.ComponentModel.PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(typeof(WTBThema));
            ApplySortCore(pdc["ThemaID"], ListSortDirection.Ascending);
        }

        public System.Collections.Generic.List<WTBThema> getListe()
        {
            System.Collections.Generic.List<WTBThema> liste = new System.Collections.Generic.List<WTBThema>();
            foreach (WTBThema item in this.Items)
            {
                liste.Add(item);
            }
            return liste;
        }
        /// <summary>
        /// Collects ThemaID rather than ID, building a new list on each access.
        /// </summary>
        public List<string> IDs
        {
            get
            {
                List<string> liste = new List<string>();
                foreach (WTBThema item in this.Items)
                {
                    liste.Add(item.ThemaID);
                }
                return liste;
            }
        }
    }
}
