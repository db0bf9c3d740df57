using System;
namespace CALLAREL.Web.Controls
{
	/// <summary>
	/// A group of <see cref="MultiMenuItem"/> elements: the root of a menu, or the submenu of an item.
	/// </summary>
	public class MultiMenuGroup
	{
        private MultiMenuItems      items;
        private MultiMenuItem       parentMenuItem;
        private ExpandDirectionType expandDirection;
        private int                 width;
        private int                 horizontalOffset;
        private int                 verticalOffset;

        /// <summary>
        /// Default constructor: opens Down, no width of its own (-1), no offsets.
        /// </summary>
        public MultiMenuGroup()
        {
            items                  = new MultiMenuItems();
            items.ParentMenuGroup  = this;
            parentMenuItem         = null;
            expandDirection        = ExpandDirectionType.Down;
            width                  = -1;
            horizontalOffset       = 0;
            verticalOffset         = 0;
        }

        /// <summary>
        /// Constructor with expand direction.
        /// </summary>
        public MultiMenuGroup(ExpandDirectionType expandDirection) : this()
        {
            this.expandDirection   = expandDirection;
        }

        /// <summary>
        /// Constructor with expand direction and width.
        /// </summary>
        public MultiMenuGroup(ExpandDirectionType expandDirection
                            , int width) : this(expandDirection)
        {
            this.width             = width;
        }

        /// <summary>
        /// Constructor with expand direction, width and offsets.
        /// </summary>
        public MultiMenuGroup(ExpandDirectionType expandDirection
                            , int width
                            , int horizontalOffset
                            , int verticalOffset) : this(expandDirection, width)
        {
            this.horizontalOffset  = horizontalOffset;
            this.verticalOffset    = verticalOffset;
        }

        /// <summary>
        /// Items of this group.
        /// </summary>
        public MultiMenuItems Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Item this group is the submenu of; null for a root group.
        /// </summary>
        public MultiMenuItem ParentMenuItem
        {
            get
            {
                return parentMenuItem;
            }
            set
            {
                parentMenuItem     = value;
            }
        }

        /// <summary>
        /// The way this group opens.
        /// </summary>
        public ExpandDirectionType ExpandDirection
        {
            get
            {
                return expandDirection;
            }
            set
            {
                expandDirection    = value;
            }
        }

        /// <summary>
        /// Width of this group; -1 when unset.
        /// </summary>
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width              = value;
            }
        }

        /// <summary>
        /// Horizontal offset of this group from its parent item.
        /// </summary>
        public int HorizontalOffset
        {
            get
            {
                return horizontalOffset;
            }
            set
            {
                horizontalOffset   = value;
            }
        }

        /// <summary>
        /// Vertical offset of this group from its parent item.
        /// </summary>
        public int VerticalOffset
        {
            get
            {
                return verticalOffset;
            }
            set
            {
                verticalOffset     = value;
            }
        }
    }
}
