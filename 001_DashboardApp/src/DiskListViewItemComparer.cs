/*
 * Sorts the rows of a disk ListView by the column in Column and the direction in Order, so a
 * ListView can use it as its item sorter. Each row's Tag holds an int row number. That number
 * gives the default order and breaks ties. Columns 0, 1 and 4 compare int values stored in their
 * sub-item Tags, columns 3 and 5 compare double values stored there, and column 2 compares the
 * sub-item text.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DashboardApp
{
    /// <summary>
    ///  LV表示項目のソートを行います
    /// </summary>
    internal class DiskListViewItemComparer : IComparer
    {
        /// <summary>
        /// Column index to sort by. A value below 0 or above 5 falls back to row-number order.
        /// </summary>
        public int Column { get; set; }
        public SortOrder Order { get; set; }
        /// <summary>
        /// LV表示項目のソートを行います
        /// </summary>
        /// <param name="x, y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            int ret = 0;
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;

            // Rows without a Tag always sort after tagged rows. This early return skips the
            // descending flip at the end, so those rows stay last in both directions. Two untagged
            // rows compare as equal.
            if (itemX.Tag == null || itemY.Tag == null)
            {
                if (itemX.Tag != null)
                {
                    ret = -1;
                }
                else if (itemY.Tag != null)
                {
                    ret = 1;
                }

                return ret;
            }

            // NOのためであれば、昇順・降順判定実施
            if (Column < 0 || Column > 5 || Order == SortOrder.None)
            {
                if ((int)itemX.Tag < (int)itemY.Tag)
                {
                    ret = -1;
                }
                else if ((int)itemX.Tag > (int)itemY.Tag)
                {
                    ret = 1;
                }

                return ret;
            }
            // IDのためであれば、Tagを使用した数値ソートを使用
            else if (Column == 0 || Column == 1 || Column == 4)
            {
                if ((int)itemX.SubItems[Column].Tag < (int)itemY.SubItems[Column].Tag)
                {
                    ret = -1;
                }
                else if ((int)itemX.SubItems[Column].Tag > (int)itemY.SubItems[Column].Tag)
                {
                    ret = 1;
                }
            }
            // Queのためであれば、Textを使用した文字列ソートを使用
            else if (Column == 2)
            {
                // In ascending order, non-empty text sorts before empty text. The flip at the end
                // negates this result too, so empty cells come first when descending.
                if (!string.IsNullOrEmpty(itemX.SubItems[Column].Text) && string.IsNullOrEmpty(itemY.SubItems[Column].Text))
                {
                    ret = -1;
                }
                else if (string.IsNullOrEmpty(itemX.SubItems[Column].Text) && !string.IsNullOrEmpty(itemY.SubItems[Column].Text))
                {
                    ret = 1;
                }
                else
                {
                    ret = string.Compare(itemX.SubItems[Column].Text, itemY.SubItems[Column].Text, StringComparison.CurrentCulture);
                }
            }
            // それ以外
            else
            {
                // Unboxing from object needs the exact type, so these casts only work when columns
                // 3 and 5 hold boxed doubles in their sub-item Tags.
                double xData = (double)itemX.SubItems[Column].Tag;
                double yData = (double)itemY.SubItems[Column].Tag;

                // Positive values come first in ascending order, then zero, then negatives. Two
                // zeros or two negatives fall through to the item Tag. Example: 2.5, -1, 0, 1
                // sorts as 1, 2.5, 0, -1.
                if (xData > 0 && yData > 0)
                {
                    if (xData < yData)
                    {
                        ret = -1;
                    }
                    else if (xData > yData)
                    {
                        ret = 1;
                    }
                }
                else if (xData > 0)
                {
                    ret = -1;
                }
                else if (yData > 0)
                {
                    ret = 1;
                }
                else if (xData >= 0 && yData < 0)
                {
                    ret = -1;
                }
                else if (yData >= 0 && xData < 0)
                {
                    ret = 1;
                }
            }

            // 数値ソートが終わっても一致しなかった場合はNO順にする
            if (ret == 0)
            {
                if ((int)itemX.Tag < (int)itemY.Tag)
                {
                    ret = -1;
                }
                else if ((int)itemX.Tag > (int)itemY.Tag)
                {
                    ret = 1;
                }
            }

            // 降順の場合は値を正負反転
            if (Order == SortOrder.Descending)
            {
                ret = -ret;
            }

            return ret;
        }
    }
}
