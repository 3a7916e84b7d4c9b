// Stand-in for the NSort sorting library, which no package registry serves here. It holds only
// the members MediaList uses: ISorter, InsertionSort, ComboSort11 and DefaultSwap.
using System.Collections;

namespace NSort
{
    public interface ISorter
    {
        void Sort(IList list);
    }

    public interface ISwap
    {
        void Swap(IList array, int left, int right);
        void Set(IList array, int left, object obj);
    }

    /// <summary>
    /// Swaps and sets through the list's indexer.
    /// </summary>
    public class DefaultSwap : ISwap
    {
        public void Swap(IList array, int left, int right)
        {
            object swap = array[left];
            array[left] = array[right];
            array[right] = swap;
        }

        public void Set(IList array, int left, object obj)
        {
            array[left] = obj;
        }
    }

    /// <summary>
    /// Stable: an item moves left only past items that compare greater than it.
    /// </summary>
    public class InsertionSort : ISorter
    {
        private IComparer myComparer;
        private ISwap mySwapper;

        public InsertionSort(IComparer comparer, ISwap swapper)
        {
            myComparer = comparer;
            mySwapper = swapper;
        }

        public void Sort(IList list)
        {
            for (int i = 1; i < list.Count; i++)
            {
                object item = list[i];
                int j = i;
                while (j > 0 && myComparer.Compare(list[j - 1], item) > 0)
                {
                    mySwapper.Set(list, j, list[j - 1]);
                    j--;
                }
                mySwapper.Set(list, j, item);
            }
        }
    }

    /// <summary>
    /// Comb sort with the gap shrunk by 1.3 each pass, and 11 used in place of 9 and 10. Not
    /// stable.
    /// </summary>
    public class ComboSort11 : ISorter
    {
        private IComparer myComparer;
        private ISwap mySwapper;

        public ComboSort11(IComparer comparer, ISwap swapper)
        {
            myComparer = comparer;
            mySwapper = swapper;
        }

        public void Sort(IList list)
        {
            int gap = list.Count;
            bool swapped = true;
            while (gap > 1 || swapped)
            {
                gap = (int)(gap / 1.3);
                if (gap == 9 || gap == 10)
                    gap = 11;
                if (gap < 1)
                    gap = 1;
                swapped = false;
                for (int i = 0; i + gap < list.Count; i++)
                {
                    if (myComparer.Compare(list[i], list[i + gap]) > 0)
                    {
                        mySwapper.Swap(list, i, i + gap);
                        swapped = true;
                    }
                }
            }
        }
    }
}
