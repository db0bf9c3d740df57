namespace CALLAREL.Web.UI.WebControls {
	using CALLAREL.Web.Controls;

	/// <summary>
	/// The submenu group of a <see cref="MultiMenuItem"/>: the way it opens, its width and its
	/// offsets from the item.
	/// </summary>
	public class MultiMenuGroup {

		public MultiMenuGroup() {
			// Opens Down, the first ExpandDirectionType, with no width of its own (-1) and no offsets.
			width = -1;
		}

		public MultiMenuGroup(ExpandDirectionType expandDirection) {
			ExpandDirection = expandDirection;
			Width = -1;
		}

		public MultiMenuGroup(ExpandDirectionType expandDirection, int width) {
			ExpandDirection = expandDirection;
			Width = width;
		}

		public MultiMenuGroup(ExpandDirectionType expandDirection, int width, int horizontalOffset, int verticalOffset) {
			ExpandDirection  = expandDirection;
			Width            = width;
			HorizontalOffset = horizontalOffset;
			VerticalOffset   = verticalOffset;
		}

		private MultiMenuItem parentMenuItem;
		private ExpandDirectionType expandDirection;
		private int width;
		private int horizontalOffset;
		private int verticalOffset;

		public MultiMenuItem ParentMenuItem {
			get { return parentMenuItem; }
			set { parentMenuItem = value; }
		}

		public ExpandDirectionType ExpandDirection {
			get { return expandDirection; }
			set { expandDirection = value; }
		}

		public int Width {
			get { return width; }
			set { width = value; }
		}

		public int HorizontalOffset {
			get { return horizontalOffset; }
			set { horizontalOffset = value; }
		}

		public int VerticalOffset {
			get { return verticalOffset; }
			set { verticalOffset = value; }
		}
	}
}
