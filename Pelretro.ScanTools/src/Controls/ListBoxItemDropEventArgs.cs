namespace Pelretro.ScanTools.Controls
{
	using System;

	public class ListBoxItemDropEventArgs : EventArgs
	{
		public ListBoxItemDropEventArgs(object dragItem, int dragIndex, int dropIndex, InsertionMode insertionMode)
		{
			this.DragItem = dragItem;
			this.DragIndex = dragIndex;
			this.DropIndex = dropIndex;
            this.InsertionMode = insertionMode;
		}

		/// <summary>
		/// The object that was dragged to a new location.
		/// </summary>
		public object DragItem { get; private set; }

        /// <summary>
		/// The index of the item to drag. 
		/// </summary>
		public int DragIndex { get; private set; }

        /// <summary>
		/// The index denoting the new location to place the dragged item.
		/// </summary>
		public int DropIndex { get; private set; }

		public InsertionMode InsertionMode { get; private set; }
	}
}
