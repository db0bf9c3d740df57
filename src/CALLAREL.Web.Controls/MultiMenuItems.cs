using System;
namespace CALLAREL.Web.Controls
{
	/// <summary>
	/// A collection of <see cref="MultiMenuItem"/> elements
	/// </summary>
	public class MultiMenuItems : System.Collections.CollectionBase
	{

        /// <summary>
        /// Stays null until ParentMenuGroup is set, so items added before that get a null parent.
        /// </summary>
        MultiMenuGroup parentMenuGroup;
        internal MultiMenuItems()
        {
        }

        /// <summary>
        /// Gets or sets the <see cref="MultiMenuItem"/> at the spcified index.
        /// </summary>
        /// <param name="index">Zero based index.</param>
        /// <seealso cref="List"/>
        public MultiMenuItem this[int index]
        {
            // The cast holds because the type check admits only exact MultiMenuItem values.
            get { return (MultiMenuItem)List[index]; }
            set { value.ParentMenuGroup = parentMenuGroup; List[index] = value; }
        }
        ///<summary>
        /// Adds a <see cref="MultiMenuItem"/> to this collection
        /// </summary>
        /// <param name="value"><see cref="MultiMenuItem"/> to add</param>
        ///<returns>Index at which the item was added</returns>
        public int Add(MultiMenuItem value)
        {
            // Add, Insert and the indexer tie the item to the parent group. The parent is assigned
            // before the list check runs.
            value.ParentMenuGroup = parentMenuGroup;
            return (List.Add(value));
        }
        /// <summary>
        /// Finds the index of a specified <see cref="MultiMenuItem"/> object
        /// </summary>
        /// <param name="value"><see cref="MultiMenuItem"/> whose index is to be determined</param>
        /// <returns>Index of the specified item</returns>
        public int IndexOf(MultiMenuItem value)
        {
            return (List.IndexOf(value));
        }
        /// <summary>
        /// Inserts a new <see cref="MultiMenuItem"/> to this collection at the specified <c>index</c>
        /// </summary>
        /// <param name="index">Zero based index at which a new item has to be added.</param>
        /// <param name="value">The <see cref="MultiMenuItem"/> to add</param>
        public void Insert(int index, MultiMenuItem value)
        {
            value.ParentMenuGroup = parentMenuGroup;
            List.Insert(index, value);
        }
        /// <summary>
        /// Removes the specified <see cref="MultiMenuItem"/> from this collection
        /// </summary>
        /// <param name="value">The <see cref="MultiMenuItem"/> to remove</param>
        public void Remove(MultiMenuItem value)
        {

            // The underlying list throws ArgumentException when the item is not in the collection.
            List.Remove(value);
        }
        /// <summary>
        /// Checksif this collection contains the specified  <see cref="MultiMenuItem"/>
        /// </summary>
        /// <param name="value">The <see cref="MultiMenuItem"/> to check for</param>
        /// <returns><c>true</c> if this colelction contains the specified value</returns>
        public bool Contains(MultiMenuItem value)
        {
            return (List.Contains(value));
        }

        /// <summary>
        /// Gets the count of visible items in this collection
        /// </summary>
        public int VisibleCount
        {
            get
            {
                int ret = 0;
                // An empty collection yields 0. Each read goes through the typed indexer.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Visible) ret++;
                }
                return ret;
            }
        }

        protected override void OnInsert(int index, Object value)
        {
        }

        protected override void OnRemove(int index, Object value)
        {
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
        }

        // Performs additional custom processes when validating a value.
        protected override void OnValidate(Object value)
        {
            // The type must match exactly, so subclasses of MultiMenuItem are rejected. The
            // collection calls this check before every add, insert, set and remove.
            if (value.GetType() != Type.GetType("CALLAREL.Web.Controls.MultiMenuItem"))
                throw new ArgumentException("value must be of type MultiMenuItem.", "value");
        }

        /// <summary>
        /// Gets or sets the parent menu group for this collection of items
        /// </summary>
        public MultiMenuGroup ParentMenuGroup
        {
            get
            {
                return this.parentMenuGroup;
            }
            set
            {
                this.parentMenuGroup = value;
            }
        }
    }
}
