/*
 * Extends a data-bindable list with sorting by any bound property, so a grid bound to it, such as
 * one showing ourDVDs, can sort on a column click. The sort uses an insertion sort when the
 * StableSort setting is on and a comb sort otherwise, comparing items through MediaComparator. The
 * list also records which property and direction it was last sorted by, and can compare itself
 * item by item with another list.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using NSort;

namespace MediaDB
{
    public class MediaList<T> : BindingList<T>
    {
        protected override void ApplySortCore(PropertyDescriptor prop,
                            ListSortDirection direction)
        {
            MediaComparator comp = new MediaComparator(prop, direction);
            NSort.ISorter sorter = null;

            // Insertion sort keeps equal items in their current order, so successive column sorts
            // build on each other. The comb sort is used otherwise.
            if (Properties.Settings.Default.StableSort)
            {
                sorter = new NSort.InsertionSort(comp,
                    new DefaultSwap());
            }
            else
            {
                sorter = new NSort.ComboSort11(comp,
                    new DefaultSwap());
            }
            sorter.Sort(this);
            // The sort is recorded, so a bound grid knows that a second sort on the column is
            // descending, and told as a reset of the list.
            mySortProperty = prop;
            mySortDirection = direction;
            myIsSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private bool myIsSorted;
        private PropertyDescriptor mySortProperty;
        private ListSortDirection mySortDirection;

        protected override bool IsSortedCore
        {
            get { return myIsSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return mySortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return mySortDirection; }
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        /// <summary>
        /// True only if both lists hold equal items in the same order, using each item's Equals.
        /// Two empty lists match.
        /// </summary>
        public bool matches(MediaList<T> otherList)
        {
            if (Count != otherList.Count)
            {
                return false;
            }
            for (int i = 0; i < Count; ++i)
            {
                if (!this[i].Equals(otherList[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
