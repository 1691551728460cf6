/*
 * Builds ListView rows with chosen row and sub-item Tags and checks the signs that the disk and
 * network row comparers return for each column kind and sort order. The comparer's Column and
 * Order are changed between assertions, so each assertion depends on the settings made before it.
 */
using System.Windows.Forms;
using DashboardApp;
using Xunit;

namespace Tests
{
    public class ComparerTests
    {
        /// <summary>
        /// Row also copies subTag1 to sub-item 4 and subTag3 to sub-item 5, so columns 4 and 5
        /// carry the same Tags as columns 1 and 3. Only sub-item 2 gets text.
        /// </summary>
        private static ListViewItem Row(int? tag, object subTag0, object subTag1, string text2, object subTag3)
        {
            ListViewItem item = new ListViewItem(new[] { "", "", text2, "", "", "" });
            item.Tag = tag;
            item.SubItems[0].Tag = subTag0;
            item.SubItems[1].Tag = subTag1;
            item.SubItems[3].Tag = subTag3;
            item.SubItems[4].Tag = subTag1;
            item.SubItems[5].Tag = subTag3;
            return item;
        }

        [Fact]
        public void DiskComparerOrdersByColumnKindThenByTag()
        {
            // Column 3 compares the double in sub-item 3's Tag.
            DiskListViewItemComparer comparer = new DiskListViewItemComparer { Column = 3, Order = SortOrder.Ascending };
            ListViewItem untagged = Row(null, 0, 1, "a", 1.0);
            ListViewItem first = Row(0, 4, 1, "b", 2.5);
            ListViewItem second = Row(1, 0, 2, "", -1.0);
            ListViewItem third = Row(2, 0, 3, "a", 0.0);
            ListViewItem fourth = Row(3, 0, 4, "a", 1.0);

            // Untagged rows stay last in both orders.
            Assert.Equal(1, comparer.Compare(untagged, first));
            // Capacities: positive ascending, then zero, then negative.
            Assert.Equal(-1, comparer.Compare(fourth, first));
            // 2.5 against 0.0 gives -1, because a positive capacity sorts ahead of a zero one.
            Assert.Equal(-1, comparer.Compare(first, third));
            // 0.0 against -1.0 gives -1, because zero sorts ahead of a negative value.
            Assert.Equal(-1, comparer.Compare(third, second));
            // Two zeros fall back to the Tag, and a row equals itself.
            Assert.Equal(1, comparer.Compare(Row(4, 0, 5, "a", 0.0), third));
            Assert.Equal(0, comparer.Compare(third, third));
            comparer.Order = SortOrder.Descending;
            // The same pair as above, zero against -1.0, now gives 1 because descending flips the
            // sign.
            Assert.Equal(1, comparer.Compare(third, second));
            Assert.Equal(1, comparer.Compare(untagged, first));

            // Text: non-empty before empty, equal text falls back to the Tag, flipped when descending.
            comparer.Column = 2;
            // Column 2 descending: "b" against "" gives 1.
            Assert.Equal(1, comparer.Compare(first, second));
            // "a" and "a" fall back to the row Tags 2 and 3, and descending makes that 1.
            Assert.Equal(1, comparer.Compare(third, fourth));
            comparer.Order = SortOrder.Ascending;
            Assert.Equal(-1, comparer.Compare(third, fourth));

            // Integer columns compare SubItem Tags; no order or another column compares the row Tag.
            comparer.Column = 0;
            // Column 0 ascending compares the sub-item 0 Tags, 4 against 0, and gives 1.
            Assert.Equal(1, comparer.Compare(first, second));
            comparer.Order = SortOrder.None;
            // With SortOrder.None the row Tags 0 and 1 decide, giving -1.
            Assert.Equal(-1, comparer.Compare(first, second));
            comparer.Order = SortOrder.Descending;
            comparer.Column = 6;
            // Column 6 descending still gives -1 from the row Tags 0 and 1, so the order is not
            // flipped here.
            Assert.Equal(-1, comparer.Compare(first, second));
        }

        [Fact]
        public void NetworkComparerOrdersByColumnKindThenByTag()
        {
            NetworkListViewItemComparer comparer = new NetworkListViewItemComparer { Column = 1, Order = SortOrder.Ascending };
            ListViewItem untagged = Row(null, 0, 1, "a", null);
            ListViewItem first = Row(0, 1, 2, "eth1", null);
            ListViewItem second = Row(1, 0, 1, "", null);
            ListViewItem third = Row(2, 0, 3, "eth1", null);

            // Column 1 compares the sub-item 1 Tags 2 and 1, giving 1.
            Assert.Equal(1, comparer.Compare(first, second));
            Assert.Equal(1, comparer.Compare(untagged, first));
            comparer.Column = 2;
            Assert.Equal(-1, comparer.Compare(first, second));
            // Equal text "eth1" falls back to the row Tags 0 and 2, giving -1.
            Assert.Equal(-1, comparer.Compare(first, third));
            comparer.Order = SortOrder.Descending;
            Assert.Equal(1, comparer.Compare(first, third));
            Assert.Equal(1, comparer.Compare(untagged, first));
            comparer.Column = 7;
            // Column 7 uses the row Tags 0 and 1.
            Assert.Equal(-1, comparer.Compare(first, second));
        }
    }
}
