/*
 * Exposes a list of TALDENOAutor as a BindingList that bound controls can sort, using
 * TALDENOAutorComparer, but cannot search.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace EvvaTor
{
    class TALDENOAutorBinding : BindingList<TALDENOAutor>
    {
        private bool isSorted;

        public TALDENOAutorBinding(List<TALDENOAutor> autorListe) : base(autorListe)
        {
            
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // The base constructor wraps the given list without copying, so sorting here reorders
            // the caller's list.
            List<TALDENOAutor> autorItems = this.Items as List<TALDENOAutor>;
            autorItems.Sort(
                new TALDENOAutorComparer(prop, direction.Equals(ListSortDirection.Descending)));
            isSorted = true;            
            // A Reset notification makes bound controls reload every row in the new order.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        protected override bool SupportsSearchingCore
        {
            get
            {
                return false;
            }
        }

        protected override bool IsSortedCore
        {
            get
            {
                return isSorted;
            }
        }

        protected override void RemoveSortCore()
        {
            // Only clears the flag. The current order is kept.
            isSorted = false;
        }
    }
}
