/*
 * Holds the text, link, style, image, icon, size and state settings of one entry in a multi-level
 * menu, and turns them into XML attributes and back. Every constructor first calls
 * InitializeProperties, which gives each field a default (empty strings, -1 sizes, fixed bool and
 * enum values) and builds the per-instance table of full attribute names and short codes; only
 * then are the constructor arguments applied. Serialize writes one element and leaves out any
 * attribute whose value is still at its default, naming attributes by short code or full name
 * according to the compress flag. DeserializeMenuItem goes through an element's attributes and
 * uses the same table to route each one to a property, so anything left out keeps the default set
 * at construction. The CreateMenuGroup overloads and the SubMenuGroup and ParentMenuGroup
 * references link items and groups into a tree.
 */
namespace CALLAREL.Web.UI.WebControls {
	using System;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.Design;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.SessionState;
	using System.Xml;
	using System.Xml.XPath;
	using CALLAREL.Web.Controls;

	/// <summary>
	/// Plain settings holder. String properties start out empty rather than null, and Serialize
	/// relies on that because it reads .Length on each one.
	/// </summary>
	public class MultiMenuItem {

		/// <summary>
		/// Every value stays at its default, so Serialize writes an element with no attributes for
		/// an item built this way.
		/// </summary>
		public MultiMenuItem() {
			InitializeProperties();
		}

		/// <summary>
		/// InitializeProperties has to run before Text is assigned, because it resets text to
		/// empty.
		/// </summary>
		public MultiMenuItem(string text) {
			InitializeProperties();
			Text = text;
		}

		public MultiMenuItem(string text, string url) {
			InitializeProperties();
			Text = text;
			Url  = url;
		}

		public MultiMenuItem(string text, string url, string image) 	{
			InitializeProperties();
			Text  = text;
			Url   = url;
			Image = image;
		}

		/// <summary>
		/// Arguments are assigned after InitializeProperties because that call overwrites every
		/// field. A null argument is stored as given, and Serialize later throws
		/// NullReferenceException when it reads that property's Length.
		/// </summary>
		public MultiMenuItem(string text, string url, string image, string tag) 	{
			InitializeProperties();
			Text  = text;
			Url   = url;
			Image = image;
			Tag   = tag;
		}

		/// <summary>
		/// Child group whose items open from this one. It stays null until a CreateMenuGroup
		/// overload or the setter assigns it.
		/// </summary>
		private MultiMenuGroup subMenuGroup;
		/// <summary>
		/// Group that contains this item. Nothing in this class assigns it except the setter.
		/// </summary>
		private MultiMenuGroup parentMenuGroup;
		/// <summary>
		/// Never serialized. Inside the assembly it is written only through ID_internal, and
		/// outside it can only be read through Id.
		/// </summary>
		private string id;
		private string tag;
		private string url;
		private string cssClass;
		private string cssClassOver;
		private string cssClassSelected;
		private string cssClassSelectedOver;
		private string cssClassDisabled;
		private string text;
		private string toolTip;
		private string leftIcon;
		private string leftIconOver;
		private string leftIconSelected;
		private string leftIconSelectedOver;
		private string leftIconDisabled;
		private string leftIconAltText;
		private string rightIcon;
		private string rightIconOver;
		private string rightIconSelected;
		private string rightIconSelectedOver;
		private string rightIconDisabled;
		private string rightIconAltText;
		private string image;
		private string imageOver;
		private string imageSelected;
		private string imageSelectedOver;
		private string imageAltText;
		private string onClickClientCode;
		/// <summary>
		/// Default None, set in InitializeProperties. Serialize writes the attribute only for any
		/// other member.
		/// </summary>
		private AccessKeyType accessKey;
		/// <summary>
		/// Default Alt, so only a different modifier is written out.
		/// </summary>
		private AccessKeyModifierType accessKeyModifier;
		/// <summary>
		/// The size fields use -1 to mean "not set". Serialize writes a size only when it is above
		/// -1, so 0 is written but -1 or any lower value is left out.
		/// </summary>
		private int width;
		private int height;
		private int leftIconWidth;
		private int leftIconHeight;
		private int rightIconWidth;
		private int rightIconHeight;
		private int imageHeight;
		private int imageWidth;
		/// <summary>
		/// Starts at -1 and is neither written by Serialize nor read by setProperty.
		/// </summary>
		private int tabIndex;
		private bool isDivider;
		/// <summary>
		/// Default true, so Serialize writes the attribute only when this is false.
		/// </summary>
		private bool postBack;
		private bool selected;
		private bool enabled;
		private bool visible;

		public MultiMenuGroup SubMenuGroup {
			get { return subMenuGroup; }
			set { subMenuGroup = value; }
		}

		public MultiMenuGroup ParentMenuGroup {
			get { return parentMenuGroup; }
			set { parentMenuGroup = value; }
		}

		/// <summary>
		/// Internal only and not part of the XML round trip.
		/// </summary>
		internal int TabIndex {
			get { return tabIndex; }
			set { tabIndex = value; }
		}

		/// <summary>
		/// The only way to write id; Id below exposes it read-only.
		/// </summary>
		internal string ID_internal {
			get { return id; }
			set { id = value; }
		}

		public string Id {
			get { return this.id; }
		}

		public string Tag {
			get { return tag; }
			set { tag = value; }
		}

		public string Url {
			get { return url; }
			set { url = value; }
		}

		/// <summary>
		/// Round-trips by member name: written with Enum.GetName and read back with a
		/// case-insensitive Enum.Parse.
		/// </summary>
		public AccessKeyType AccessKey {
			get { return accessKey; }
			set { accessKey = value; }
		}
		
		public AccessKeyModifierType AccessKeyModifier {
			get { return accessKeyModifier; }
			set { accessKeyModifier = value; }
		}

		/// <summary>
		/// Read back through ParseFlag, so the XML value may be "0"/"1" as well as "True"/"False".
		/// </summary>
		public bool PostBack {
			get { return postBack; }
			set { postBack = value; }
		}

		public string CssClass {
			get { return cssClass; }
			set { cssClass = value; }
		}

		public string CssClassOver {
			get { return cssClassOver; }
			set { cssClassOver = value; }
		}

		public string CssClassSelected {
			get { return cssClassSelected; }
			set { cssClassSelected = value; }
		}

		public string CssClassSelectedOver {
			get { return cssClassSelectedOver; }
			set { cssClassSelectedOver = value; }
		}

		public string CssClassDisabled {
			get { return cssClassDisabled; }
			set { cssClassDisabled = value; }
		}

		public string Text {
			get { return text;}
			set { text = value; }
		}

		public string ToolTip {
			get { return toolTip; }
			set { toolTip = value; }
		}

		public string LeftIcon {
			get { return leftIcon; }
			set { leftIcon = value; }
		}

		public string RightIcon {
			get { return rightIcon;}
			set { rightIcon = value; }
		}

		public string LeftIconOver {
			get { return leftIconOver; }
			set { leftIconOver = value; }
		}

		public string LeftIconSelected {
			get { return leftIconSelected;}
			set { leftIconSelected = value; }
		}

		public string LeftIconSelectedOver {
			get { return leftIconSelectedOver; }
			set { leftIconSelectedOver = value; }
		}


		public string LeftIconDisabled {
			get { return leftIconDisabled;}
			set { leftIconDisabled = value; }
		}

		public string RightIconOver {
			get { return rightIconOver;}
			set { rightIconOver = value; }
		}

		public string RightIconSelected {
			get { return rightIconSelected;}
			set { rightIconSelected = value; }
		}

		public string RightIconSelectedOver {
			get { return rightIconSelectedOver;}
			set { rightIconSelectedOver = value; }
		}

		public string RightIconDisabled {
			get { return rightIconDisabled;}
			set { rightIconDisabled = value; }
		}

		public string Image {
			get { return image; }
			set { image = value; }
		}

		public string ImageAltText {
			get { return imageAltText;}
			set { imageAltText = value; }
		}

		public string ImageOver {
			get { return imageOver; }
			set { imageOver = value; }
		}

		public string ImageSelected {
			get { return imageSelected; }
			set { imageSelected = value; }
		}

		public string ImageSelectedOver {
			get { return imageSelectedOver; }
			set { imageSelectedOver = value; }
		}

		/// <summary>
		/// Written as "True" by bool.ToString but read back with Boolean.Parse rather than
		/// ParseFlag, so "1" is rejected for this attribute.
		/// </summary>
		public bool IsDivider{
			get { return isDivider; }
			set { isDivider = value; }
		}

		/// <summary>
		/// 0 is a real width and is written as "0"; only values of -1 or less are left out.
		/// </summary>
		public int Width {
			get { return width; }
			set { width = value; }
		}

		public int Height {
			get { return height; }
			set { height = value; }
		}

		public int RightIconWidth {
			get { return rightIconWidth;}
			set { rightIconWidth = value; }
		}

		public int RightIconHeight {
			get { return rightIconHeight; }
			set { rightIconHeight = value; }
		}

		public string RightIconAltText {
			get { return rightIconAltText;}
			set { rightIconAltText = value; }
		}

		public string LeftIconAltText {
			get { return leftIconAltText;}
			set { leftIconAltText = value; }
		}

		/// <summary>
		/// Stored as raw text and written as an attribute value, so XmlTextWriter escapes
		/// characters such as quotes and angle brackets.
		/// </summary>
		public string OnClickClientCode {
			get { return onClickClientCode;}
			set { onClickClientCode = value; }
		}

		public int LeftIconWidth {
			get { return leftIconWidth;}
			set { leftIconWidth = value; }
		}

		public int LeftIconHeight{
			get { return leftIconHeight;}
			set { leftIconHeight = value; }
		}

		public int ImageWidth{
			get { return imageWidth;}
			set { imageWidth = value; }
		}

		public int ImageHeight {
			get { return imageHeight;}
			set { imageHeight = value; }
		}

		/// <summary>
		/// Default false, so only true is written, as "True".
		/// </summary>
		public bool Selected{
			get { return selected; }
			set { selected = value; }
		}

		/// <summary>
		/// Default true, so only false is written, as "False".
		/// </summary>
		public bool Enabled{
			get { return  enabled; }
			set { enabled = value; }
		}

		/// <summary>
		/// Default true. Serialize and setProperty use the visible field directly, which holds the
		/// same value this property exposes.
		/// </summary>
		public bool Visible{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// Rows pair a full name (column 0) with a short code (column 1). The table is built in
		/// InitializeProperties, so it exists before getNodeText can be called. Lookup returns the
		/// first matching code, so codes must be unique, and a new property needs a row here, a
		/// default, a Serialize branch and a setProperty branch.
		/// </summary>
		private string[, ] serializationMap;

		// Keeps client code from having to create MI mi = new MultiMenuItem("...") and then mi.CreateMenuGroup(...)
		public MultiMenuGroup CreateMenuGroup() {
			// Replaces any group already in SubMenuGroup instead of merging with it. The back-link
			// lets the new group reach this item.
			SubMenuGroup = new MultiMenuGroup();

			// give parent a handle on the child menu group
			SubMenuGroup.ParentMenuItem = this; 

			return SubMenuGroup;
		}

		// Keeps client code from having to create MI mi = new MultiMenuItem("...") and then mi.CreateMenuGroup(...)
		public MultiMenuGroup CreateMenuGroup(ExpandDirectionType expandDirection) {
			// Same as the parameterless overload, but passes the expand direction to the new
			// group.
			SubMenuGroup = new MultiMenuGroup(expandDirection);

			// give parent a handle on the child menu group
			SubMenuGroup.ParentMenuItem = this; 
			
			return SubMenuGroup;
		}

		// Keeps client code from having to create MI mi = new MultiMenuItem("...") and then mi.CreateMenuGroup(...)
		public MultiMenuGroup CreateMenuGroup(ExpandDirectionType expandDirection, int width) {
			// Same as above, with the width also passed through.
			SubMenuGroup = new MultiMenuGroup(expandDirection, width);

			// give parent a handle on the child menu group
			SubMenuGroup.ParentMenuItem = this; 
			
			return SubMenuGroup;
		}

		// Keeps client code from having to create MI mi = new MultiMenuItem("...") and then mi.CreateMenuGroup(...)
		public MultiMenuGroup CreateMenuGroup(ExpandDirectionType expandDirection, int width, int horizontalOffset, int verticalOffset) {
			// Same as above, with horizontal and vertical offsets also passed through to the
			// group's constructor.
			SubMenuGroup = new MultiMenuGroup(expandDirection, width, horizontalOffset, verticalOffset);

			// give parent a handle on the child menu group
			SubMenuGroup.ParentMenuItem = this; 
			
			return SubMenuGroup;
		}

		/// <summary>
		/// Maps a short code to the name that appears in the XML. In compressed mode the code
		/// itself is used; otherwise the table gives the full name. For example, ("W", false)
		/// returns "Width" and ("W", true) returns "W", while ("MI", false) returns "MultiMenu",
		/// the element name.
		/// </summary>
		private string getNodeText(string shortName, bool compress) {
			if (compress)
				return shortName;

			// Linear, case-sensitive scan of column 1; the first matching row wins.
			for (int loop=0; loop < serializationMap.GetLength(0); loop++) {
				if (serializationMap[loop, 1].Equals(shortName)) {
					return serializationMap[loop, 0];
				}
			}
			// A code with no row in the table comes back unchanged, so it would be written and
			// matched under its short form even in uncompressed mode.
			return shortName;
		}

		/// <summary>
		/// Writes the start element and then one attribute for each value that differs from its
		/// InitializeProperties default. Attributes are named by short code when compress is true
		/// and by full name otherwise. SubMenuGroup, ParentMenuGroup, Id and TabIndex are not
		/// written here. A null string property makes its Length check throw.
		/// </summary>
		internal void Serialize(XmlTextWriter writer, bool compress) {
			writer.WriteStartElement(getNodeText("MI", compress));

			if (Tag.Length > 0)
				writer.WriteAttributeString(getNodeText("TG", compress), Tag);
	
			if (IsDivider == true)
				writer.WriteAttributeString(getNodeText("D", compress), IsDivider.ToString());

			// Example: a width of 120 is written as W="120" (or Width="120"), while the default -1
			// writes nothing.
			if (Width > -1)
				writer.WriteAttributeString(getNodeText("W", compress), Width.ToString());

			if (Height > -1)			
				writer.WriteAttributeString(getNodeText("H", compress), Height.ToString());

			if (Text.Length > 0) 
				writer.WriteAttributeString(getNodeText("T", compress), Text);

			if (ToolTip.Length > 0) 
				writer.WriteAttributeString(getNodeText("TT", compress), ToolTip);

			if (Url.Length > 0)
				writer.WriteAttributeString(getNodeText("U", compress), Url);

			// The member name is written, not its number, so reading it back does not depend on
			// enum values.
			if (!AccessKey.Equals(AccessKeyType.None))
				writer.WriteAttributeString(getNodeText("A", compress), System.Enum.GetName(typeof(AccessKeyType), AccessKey));

			// Alt is the default, so only another modifier is written.
			if (! AccessKeyModifier.Equals(AccessKeyModifierType.Alt))
				writer.WriteAttributeString(getNodeText("AM", compress), System.Enum.GetName(typeof(AccessKeyModifierType), AccessKeyModifier));

			// Written only when false, as "False", because true is the default.
			if (PostBack == false)
				writer.WriteAttributeString(getNodeText("P", compress), PostBack.ToString());

			if (CssClass.Length > 0) 
				writer.WriteAttributeString(getNodeText("C", compress), CssClass);

			if (CssClassOver.Length > 0) 
				writer.WriteAttributeString(getNodeText("CO", compress), CssClassOver);

			if (CssClassSelected.Length > 0) 
				writer.WriteAttributeString(getNodeText("CS", compress), CssClassSelected);

			if (CssClassSelectedOver.Length > 0) 
				writer.WriteAttributeString(getNodeText("CSO", compress), CssClassSelectedOver);

			if (CssClassDisabled.Length > 0) 
				writer.WriteAttributeString(getNodeText("CD", compress), CssClassDisabled);
	
			if (Image.Length > 0) 
				writer.WriteAttributeString(getNodeText("I", compress), Image);

			if (ImageWidth > -1)
				writer.WriteAttributeString(getNodeText("IW", compress), ImageWidth.ToString());

			if (ImageHeight > -1)
				writer.WriteAttributeString(getNodeText("IH", compress), ImageHeight.ToString());

			if (ImageAltText.Length > 0) 
				writer.WriteAttributeString(getNodeText("IA", compress), ImageAltText);

			if (ImageOver.Length > 0) 
				writer.WriteAttributeString(getNodeText("IO", compress), ImageOver);

			if (ImageSelected.Length > 0) 
				writer.WriteAttributeString(getNodeText("IS", compress), ImageSelected);

			if (ImageSelectedOver.Length > 0) 
				writer.WriteAttributeString(getNodeText("ISO", compress), ImageSelectedOver);
	
			if (LeftIcon.Length > 0) 
				writer.WriteAttributeString(getNodeText("LI", compress), LeftIcon);

			if (LeftIconOver.Length > 0) 
				writer.WriteAttributeString(getNodeText("LIO", compress), LeftIconOver);

			if (LeftIconSelected.Length > 0) 
				writer.WriteAttributeString(getNodeText("LIS", compress), LeftIconSelected);

			if (LeftIconSelectedOver.Length > 0) 
				writer.WriteAttributeString(getNodeText("LISO", compress), LeftIconSelectedOver);

			if (LeftIconDisabled.Length > 0) 
				writer.WriteAttributeString(getNodeText("LID", compress), LeftIconDisabled);

			if (LeftIconAltText.Length > 0) 
				writer.WriteAttributeString(getNodeText("LIA", compress), LeftIconAltText);

			if (RightIcon.Length > 0) 
				writer.WriteAttributeString(getNodeText("RI", compress), RightIcon);

			if (RightIconOver.Length > 0) 
				writer.WriteAttributeString(getNodeText("RIO", compress), RightIconOver);

			if (RightIconSelected.Length > 0) 
				writer.WriteAttributeString(getNodeText("RIS", compress), RightIconSelected);

			if (RightIconSelectedOver.Length > 0) 
				writer.WriteAttributeString(getNodeText("RISO", compress), RightIconSelectedOver);

			if (RightIconDisabled.Length > 0) 
				writer.WriteAttributeString(getNodeText("RID", compress), RightIconDisabled);

			if (RightIconAltText.Length > 0)
				writer.WriteAttributeString(getNodeText("RIA", compress), RightIconAltText);

			if (RightIconWidth > -1)
				writer.WriteAttributeString(getNodeText("RIW", compress), RightIconWidth.ToString());

			if (RightIconHeight > -1)
				writer.WriteAttributeString(getNodeText("RIH", compress), RightIconHeight.ToString());

			if (LeftIconWidth > -1)
				writer.WriteAttributeString(getNodeText("LIW", compress), LeftIconWidth.ToString());

			if (LeftIconHeight > -1)
				writer.WriteAttributeString(getNodeText("LIH", compress), LeftIconHeight.ToString());

			// Written only when true, as "True".
			if (Selected == true)
				writer.WriteAttributeString(getNodeText("S", compress), Selected.ToString());

			// Written only when false, as "False".
			if (Enabled == false)
				writer.WriteAttributeString(getNodeText("E", compress), Enabled.ToString());

			if (visible == false)
				writer.WriteAttributeString(getNodeText("V", compress), Visible.ToString());

			// Reads the field directly; empty means there is no client code and no attribute is
			// written.
			if (onClickClientCode.Length > 0)
				writer.WriteAttributeString(getNodeText("CC", compress), OnClickClientCode);
		}

		// Called by MultMenu when reading xml file
		internal void DeserializeMenuItem(MultiMenuItem menuItem, XPathNavigator navigator, bool isCompressed) {
			// Expects the navigator on the item's element. The result of MoveToFirstAttribute is
			// ignored: if there are no attributes the navigator stays on the element, and
			// setProperty sees the element name, which no branch matches, so nothing is set. After
			// the loop the navigator is left on the last attribute, not on the element.
			// isCompressed must match the mode the XML was written in, or no names will match.
			navigator.MoveToFirstAttribute();
			setProperty(menuItem, navigator, isCompressed);
			while(navigator.MoveToNextAttribute())
				setProperty(menuItem, navigator, isCompressed);
		}

		// map read xml attribute to MenuItem properies
		private void setProperty(MultiMenuItem menuItem, XPathNavigator navigator, bool isCompressed) {
			// Compares the current attribute name against each expected name in turn and sets the
			// matching property on menuItem, which does not have to be this instance. An unknown
			// attribute matches no branch and is silently ignored.
			try {
				// This comparison is case-sensitive, while every other branch ignores case using
				// the invariant culture, so "tg" is ignored but "w" still sets Width.
				if (navigator.Name.Equals(getNodeText("TG", isCompressed))) {
					menuItem.Tag = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("W", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					// Int32.Parse throws on text such as "abc" or on values outside the int range;
					// the catch below wraps that exception.
					menuItem.Width = Int32.Parse(navigator.Value);
				} else if ( navigator.Name.Equals(getNodeText("H", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.Height = Int32.Parse(navigator.Value);
				} else if ( navigator.Name.Equals(getNodeText("D", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					// Boolean.Parse accepts "True"/"False" in any case but not "1" or "0".
					menuItem.IsDivider = Boolean.Parse(navigator.Value);
				} else if ( navigator.Name.Equals(getNodeText("T", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.Text = navigator.Value;
				} else if ( navigator.Name.Equals(getNodeText("TT", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.ToolTip = navigator.Value;
				} else if ( navigator.Name.Equals(getNodeText("U", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.Url = navigator.Value;
				} else if ( navigator.Name.Equals(getNodeText("A", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					// The third argument makes the name match case-insensitive. An unknown name
					// throws ArgumentException, while a numeric string is accepted by Enum.Parse
					// even if no member has that value.
					menuItem.AccessKey = (AccessKeyType)System.Enum.Parse(typeof(AccessKeyType), 
						navigator.Value, true);
				} else if ( navigator.Name.Equals(getNodeText("AM", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.AccessKeyModifier = (AccessKeyModifierType)System.Enum.Parse(typeof(AccessKeyModifierType), 
						navigator.Value, true);
				} else if ( navigator.Name.Equals(getNodeText("P", isCompressed), StringComparison.InvariantCultureIgnoreCase) ) {
					// ParseFlag also accepts single-character "1" and "0".
					menuItem.PostBack = ParseFlag(navigator.Value);
				} else if (navigator.Name.Equals(getNodeText("C", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.CssClass = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("CO", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.CssClassOver = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("CS", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.CssClassSelected = navigator.Value;
				} else if ( navigator.Name.Equals(getNodeText("CSO", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.CssClassSelectedOver = navigator.Value;
				} else if ( navigator.Name.Equals(getNodeText("CD", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.CssClassDisabled = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("I", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.Image = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("IA", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.ImageAltText = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("IO", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.ImageOver = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("IS", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.ImageSelected = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("ISO", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.ImageSelectedOver = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("LI", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.LeftIcon = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("LIO", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.LeftIconOver = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("LIS", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.LeftIconSelected = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("LISO", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.LeftIconSelectedOver = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("LID", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.LeftIconDisabled = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("LIA", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.LeftIconAltText = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("RI", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.RightIcon = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("RIO", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.RightIconOver = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("RIS", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.RightIconSelected = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("RISO", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.RightIconSelectedOver = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("RID", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.RightIconDisabled = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("RIA", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.RightIconAltText = navigator.Value;
				} else if (navigator.Name.Equals(getNodeText("IH", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.ImageHeight = Int32.Parse(navigator.Value);
				} else if (navigator.Name.Equals(getNodeText("IW", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.ImageWidth = Int32.Parse(navigator.Value);
				} else if (navigator.Name.Equals(getNodeText("LIH", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.LeftIconHeight = Int32.Parse(navigator.Value);
				} else if (navigator.Name.Equals(getNodeText("LIW", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.LeftIconWidth = Int32.Parse(navigator.Value);
				} else if (navigator.Name.Equals(getNodeText("RIH", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.RightIconHeight = Int32.Parse(navigator.Value);
				} else if (navigator.Name.Equals(getNodeText("RIW", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.RightIconWidth = Int32.Parse(navigator.Value);
				} else if (navigator.Name.Equals(getNodeText("S", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.Selected = ParseFlag(navigator.Value);
				} else  if (navigator.Name.Equals(getNodeText("E", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.Enabled = ParseFlag(navigator.Value);
				} else  if (navigator.Name.Equals(getNodeText("V", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					// Writes the fields directly, which is allowed because menuItem is the same
					// class.
					menuItem.visible = ParseFlag(navigator.Value);
				} else  if (navigator.Name.Equals(getNodeText("CC", isCompressed), StringComparison.InvariantCultureIgnoreCase)) {
					menuItem.onClickClientCode = navigator.Value;
				}
			} catch(Exception exception) {
				// Any failure while parsing, such as a format error, an overflow or an unknown
				// enum name, becomes one ApplicationException that names the attribute and its
				// value. The original exception is kept as InnerException. Example: D="1" gives
				// the message Unable to set D to "1" due to type mismatch.
				string message = string.Format("Unable to set {0} to \"{1}\" due to type mismatch.", 
												navigator.Name, navigator.Value);

				throw new ApplicationException(message, exception);
			}
		}

		// Called when MultiMenuItem is constructed
		private void  InitializeProperties() {
			// These defaults define what Serialize leaves out and what any attribute missing on
			// read falls back to, so changing a default here changes what existing XML means.
			subMenuGroup = null;
			parentMenuGroup = null;
			id					 = string.Empty;
			tag					 = string.Empty;
			url					 = string.Empty;
			cssClass			 = string.Empty;
			cssClassOver		 = string.Empty;
			cssClassSelected	 = string.Empty;
			cssClassSelectedOver = string.Empty;
			cssClassDisabled	 = string.Empty;
			text				 = string.Empty;
			toolTip				 = string.Empty;
			leftIcon			 = string.Empty;
			leftIconOver		 = string.Empty;
			leftIconSelected	 = string.Empty;
			leftIconSelectedOver = string.Empty;
			leftIconDisabled	 = string.Empty;
			leftIconAltText		 = string.Empty;
			rightIcon			 = string.Empty;
			rightIconOver		 = string.Empty;
			rightIconSelected	 = string.Empty;
			rightIconSelectedOver= string.Empty;
			rightIconDisabled	 = string.Empty;
			rightIconAltText	 = string.Empty;
			image				 = string.Empty;
			imageOver			 = string.Empty;
			imageSelected		 = string.Empty;
			imageSelectedOver	 = string.Empty;
			imageAltText		 = string.Empty;
			onClickClientCode    = string.Empty;
			accessKey			 = AccessKeyType.None;
			accessKeyModifier	 = AccessKeyModifierType.Alt;
			// -1 marks every size as unset; Serialize writes only values above -1.
			width				 = -1;
			height				 = -1;
			leftIconWidth		 = -1;
			leftIconHeight		 = -1;
			rightIconWidth		 = -1;
			rightIconHeight		 = -1;
			imageHeight			 = -1;
			imageWidth			 = -1;
			tabIndex			 = -1;
			isDivider			 = false;
			postBack			 = true;
			selected			 = false;
			enabled				 = true;
			visible				 = true;
	
			// Rebuilt for every instance. The first row names the element itself, and the rest
			// cover the serialized properties.
			serializationMap = new String[,] {
												 { "MultiMenu", "MI"},
												 { "IsDivider", "D"},
												 { "Width", "W"},
												 { "Height", "H"},
												 { "Text", "T"},
												 { "ToolTip", "TT"},
												 { "Url", "U"},
												 { "AccessKey", "A"},
												 { "AccessKeyModifier", "AM"},
												 { "PostBack", "P"},
												 { "CssClass", "C"},
												 { "CssClassOver", "CO"},
												 { "CssClassSelected", "CS"},
												 { "CssClassSelectedOver", "CSO"},
												 { "CssClassDisabled", "CD"},
												 { "Image", "I"},
												 { "ImageOver", "IO"},
												 { "ImageSelected", "IS"},
												 { "ImageSelectedOver", "ISO"},
												 { "ImageAltText", "IA"},
												 { "ImageWidth", "IW"},
												 { "ImageHeight", "IH"},
												 { "LeftIcon", "LI"},
												 { "LeftIconOver", "LIO"},
												 { "LeftIconSelected", "LIS"},
												 { "LeftIconSelectedOver", "LISO"},
												 { "LeftIconDisabled", "LID"},
												 { "LeftIconAltText", "LIA"},
												 { "LeftIconWidth", "LIW"},
												 { "LeftIconHeight", "LIH"},
												 { "RightIcon", "RI"},
												 { "RightIconOver", "RIO"},
												 { "RightIconSelected", "RIS"},
												 { "RightIconSelectedOver", "RISO"},
												 { "RightIconDisabled", "RID"},
												 { "RightIconAltText", "RIA"},
												 { "RightIconWidth", "RIW"},
												 { "RightIconHeight", "RIH"},
												 { "Tag", "TG"},
												 { "Selected", "S"},
												 { "Enabled", "E"},
												 { "Visible", "V"},
												 { "OnClickClientCode", "CC"}
			};
		}

		/// <summary>
		/// Accepts Boolean.Parse text and the single characters "1" and "0". Strings longer than
		/// one character go straight to Boolean.Parse, so "True" and "false" work but "10" throws
		/// FormatException.
		/// </summary>
		private bool ParseFlag(string s) {
			if (s.Length > 1) {
				return Boolean.Parse(s);
			}
	
			// A single character is turned into a word first: "1" becomes "true" and "0" becomes
			// "false". Any other single character, or the empty string, is passed through
			// unchanged and makes Boolean.Parse throw FormatException.
			return Boolean.Parse(s.Replace("0", "false").Replace("1", "true"));
		}
	}
}
