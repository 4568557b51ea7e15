/*
 * A ListView whose rows can be reordered by dragging them within the list, when AllowRowReorder
 * is on. The selected rows dropped on a row move before it, or to the end when dropped below the
 * last row; a drag that did not start in this list is refused. The rows are moved before the
 * DragDrop event is raised, so its handlers see the new order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OnyxCE
{
    public class ListViewEx : ListView
    {
        private bool allowRowReorder = true;

        public bool AllowRowReorder
        {
            get { return allowRowReorder; }
            set { allowRowReorder = value; }
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (allowRowReorder)
            {
                DoDragDrop(this, DragDropEffects.Move);
            }
        }

        // Only a drag carrying this very list is taken.
        private bool FromThisList(DragEventArgs e)
        {
            return allowRowReorder && e.Data.GetData(typeof(ListViewEx)) == this;
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            e.Effect = FromThisList(e) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = FromThisList(e) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            if (!FromThisList(e) || SelectedItems.Count == 0)
            {
                return;
            }
            Point p = PointToClient(new Point(e.X, e.Y));
            ListViewItem dropItem = GetItemAt(p.X, p.Y);
            if (dropItem != null && dropItem.Selected)
            {
                return;
            }

            ListViewItem[] moved = new ListViewItem[SelectedItems.Count];
            SelectedItems.CopyTo(moved, 0);
            foreach (ListViewItem item in moved)
            {
                Items.Remove(item);
            }
            int index = (dropItem != null) ? dropItem.Index : Items.Count;
            foreach (ListViewItem item in moved)
            {
                Items.Insert(index++, item);
            }
            base.OnDragDrop(e);
        }
    }
}
