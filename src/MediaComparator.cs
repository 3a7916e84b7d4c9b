/*
 * Orders objects for a sort by reading, through reflection, the property whose name is the
 * descriptor's DisplayName. "RankString" values are compared as integers, and any other value goes
 * to the default comparer. The sign of the result is flipped for descending order.
 */
namespace MediaDB {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;
    
    public class MediaComparator : IComparer {
        private PropertyDescriptor mySortProperty;
        private ListSortDirection mySortDirection;
        /// <summary>
        /// Filled on the first Compare call and reused afterwards, so every object compared must
        /// have this property.
        /// </summary>
        private PropertyInfo myPropInfo;
    
        public MediaComparator(PropertyDescriptor property, ListSortDirection direction) {
            this.mySortDirection = direction;
            this.mySortProperty = property;
        }
        
        public int Compare(object x, object y) {
            if ((myPropInfo == null)) {
                // The lookup uses the first x's runtime type.
                this.myPropInfo = x.GetType().GetProperty(this.mySortProperty.DisplayName);
            }
            int c = 0;
            if (this.mySortProperty.DisplayName.Equals("RankString")) {
                int xi = 0;
                int yi = 0;
                if (!int.TryParse(((string)(this.myPropInfo.GetValue(x, null))), out xi)) {
                    // A rank that does not parse compares as the largest integer.
                    xi = int.MaxValue;
                }
                if (!int.TryParse(((string)(this.myPropInfo.GetValue(y, null))), out yi)) {
                    yi = int.MaxValue;
                }
                c = xi - yi;
            }
            else {
                // Comparer orders a null value before any other instead of failing on it.
                c = Comparer.Default.Compare(this.myPropInfo.GetValue(x, null), this.myPropInfo.GetValue(y, null));
            }
            if ((this.mySortDirection == ListSortDirection.Ascending)) {
                return c;
            }
            else {
                // Descending order reverses the ascending result.
                return (-1 * c);
            }
        }
    }
}
