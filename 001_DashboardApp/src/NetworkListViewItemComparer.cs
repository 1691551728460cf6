/*
 * Sorts the rows of a network ListView by the column in Column and the direction in Order. Columns
 * 0 and 1 compare int values stored in their sub-item Tags. Columns 2 to 6 compare sub-item text,
 * with empty cells placed after filled ones. Each row's own int Tag gives the default order and
 * breaks ties.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DashboardApp
{
    /// <summary>
    ///  LV表示項目のソートを行います
    /// </summary>
    internal class NetworkListViewItemComparer : IComparer
    {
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

            // Untagged rows go after tagged ones. This return skips the descending flip, so they
            // stay at the bottom in either direction.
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
            if (Column < 0 || Column > 6 || Order == SortOrder.None)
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
            else if (Column == 0 || Column == 1)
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
            // それ以外
            else
            {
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
                    // Compared with the current culture's rules, so the same data can sort
                    // differently under another culture.
                    ret = string.Compare(itemX.SubItems[Column].Text, itemY.SubItems[Column].Text, StringComparison.CurrentCulture);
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
