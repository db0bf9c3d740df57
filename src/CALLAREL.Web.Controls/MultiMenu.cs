using System;
using System.Xml;
using System.Xml.XPath;

namespace CALLAREL.Web.Controls
{
	/// <summary>
	/// A whole menu: its root <see cref="MultiMenuGroup"/>, saved to and read from an XML file.
	/// </summary>
	public class MultiMenu
	{
        private MultiMenuGroup    menuGroup;

        /// <summary>
        /// Default constructor: an empty root group.
        /// </summary>
        public MultiMenu()
        {
            menuGroup              = new MultiMenuGroup();
        }

        /// <summary>
        /// Root group of this menu.
        /// </summary>
        public MultiMenuGroup MenuGroup
        {
            get
            {
                return menuGroup;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Writes this menu to an XML file, with short names ("MG", "MI", "T", ...) when
        /// compress is true and full names ("MultiMenuGroup", "MultiMenu", "Text", ...) otherwise.
        /// </summary>
        public void WriteXml(string fileName
                           , bool   compress)
        {
            XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writeGroup(writer, menuGroup, compress);
                writer.WriteEndDocument();
            }
            finally
            {
                writer.Close();
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Rebuilds this menu from an XML file written by <see cref="WriteXml"/>. The name of the
        /// root element tells the form: "MG" for short names.
        /// </summary>
        public void ReadXml(string fileName)
        {
            XPathNavigator navigator = new XPathDocument(fileName).CreateNavigator();
            navigator.MoveToChild(XPathNodeType.Element);
            menuGroup = readGroup(navigator, null, navigator.Name.Equals("MG"));
        }

        //-----------------------------------------------------------
        private void writeGroup(XmlTextWriter  writer
                              , MultiMenuGroup group
                              , bool           compress)
        {
            // Like the items, a group writes only what differs from its defaults.
            writer.WriteStartElement(compress ? "MG" : "MultiMenuGroup");
            if (group.ExpandDirection  != ExpandDirectionType.Down) writer.WriteAttributeString(compress ? "ED" : "ExpandDirection",  group.ExpandDirection.ToString());
            if (group.Width            != -1)                       writer.WriteAttributeString(compress ? "W"  : "Width",            group.Width.ToString());
            if (group.HorizontalOffset != 0)                        writer.WriteAttributeString(compress ? "HO" : "HorizontalOffset", group.HorizontalOffset.ToString());
            if (group.VerticalOffset   != 0)                        writer.WriteAttributeString(compress ? "VO" : "VerticalOffset",   group.VerticalOffset.ToString());

            for (int i = 0; i < group.Items.Count; i++)
            {
                MultiMenuItem item = group.Items[i];
                // Serialize leaves the item's element open, so its submenu goes inside it.
                item.Serialize(writer, compress);
                if (item.SubMenuGroup != null)
                    writeGroup(writer, item.SubMenuGroup, compress);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        //-----------------------------------------------------------
        private MultiMenuGroup readGroup(XPathNavigator navigator
                                       , MultiMenuItem  parentMenuItem
                                       , bool           isCompressed)
        {
            // What the element leaves out keeps the group's default.
            ExpandDirectionType expandDirection  = ExpandDirectionType.Down;
            int                 width            = -1;
            int                 horizontalOffset = 0;
            int                 verticalOffset   = 0;
            string              value;

            value = navigator.GetAttribute(isCompressed ? "ED" : "ExpandDirection", String.Empty);
            if (value.Length > 0) expandDirection  = (ExpandDirectionType)Enum.Parse(typeof(ExpandDirectionType), value, true);
            value = navigator.GetAttribute(isCompressed ? "W" : "Width", String.Empty);
            if (value.Length > 0) width            = Int32.Parse(value);
            value = navigator.GetAttribute(isCompressed ? "HO" : "HorizontalOffset", String.Empty);
            if (value.Length > 0) horizontalOffset = Int32.Parse(value);
            value = navigator.GetAttribute(isCompressed ? "VO" : "VerticalOffset", String.Empty);
            if (value.Length > 0) verticalOffset   = Int32.Parse(value);

            MultiMenuGroup group;
            if (parentMenuItem == null)
                group = new MultiMenuGroup(expandDirection, width, horizontalOffset, verticalOffset);
            else
                group = parentMenuItem.CreateMenuGroup(expandDirection, width, horizontalOffset, verticalOffset);

            XPathNodeIterator itemNodes = navigator.SelectChildren(isCompressed ? "MI" : "MultiMenu", String.Empty);
            while (itemNodes.MoveNext())
            {
                MultiMenuItem item = new MultiMenuItem();
                // DeserializeMenuItem moves the navigator it is given onto the attributes.
                item.DeserializeMenuItem(item, itemNodes.Current.Clone(), isCompressed);
                group.Items.Add(item);

                XPathNodeIterator groupNodes = itemNodes.Current.SelectChildren(isCompressed ? "MG" : "MultiMenuGroup", String.Empty);
                if (groupNodes.MoveNext())
                    readGroup(groupNodes.Current, item, isCompressed);
            }
            return group;
        }
    }
}
