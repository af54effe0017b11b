/*
 * Reads a CheckedListBox's check states into a list, one bool per item in item order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace FPUpdater
{
    class Util
    {

        public static List<bool> CheckedListBoxToList(CheckedListBox box)
        {

            List<bool> vals = new List<bool>();
            for (int i = 0; i < box.Items.Count; i++)
            {
                vals.Add(box.GetItemChecked(i));
            }
            return vals;
        }
    }
}
