/*
 * Round-trip tests for the XML form of MultiMenu. A menu with a submenu, including an item whose
 * every writable string and int property is set, is written in both name forms. The output is
 * checked for the expected elements, read back and compared property by property through the
 * recursive AssertSameGroup. Other tests serialize a single web-controls item by hand and read
 * hand-written short-form files, including one whose bad number must fail with a set message.
 * Temporary files are deleted in finally blocks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using CALLAREL.Web.Controls;
using Xunit;
using UIMultiMenuItem = CALLAREL.Web.UI.WebControls.MultiMenuItem;

public class MultiMenuTests
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SavedMenuReadsBackTheSame(bool compress)
    {
        MultiMenu menu = new MultiMenu();
        menu.MenuGroup.Width = 200;
        MultiMenuItem home = new MultiMenuItem("Home", "default.aspx");
        home.Tag = "h";
        home.ToolTip = "Start page";
        home.PostBack = false;
        home.Selected = true;
        home.AccessKey = AccessKeyType.H;
        home.AccessKeyModifier = AccessKeyModifierType.Shift;
        menu.MenuGroup.Items.Add(home);
        MultiMenuItem file = new MultiMenuItem("File");
        menu.MenuGroup.Items.Add(file);
        // Direction Right, width 150 and offsets 4 and 2 all differ from the group defaults, so
        // all four group attributes must appear.
        MultiMenuGroup sub = file.CreateMenuGroup(ExpandDirectionType.Right, 150, 4, 2);
        MultiMenuItem open = new MultiMenuItem("Open", "open.aspx");
        open.Enabled = false;
        sub.Items.Add(open);
        MultiMenuItem hidden = new MultiMenuItem("Hidden");
        hidden.Visible = false;
        sub.Items.Add(hidden);
        MultiMenuItem full = new MultiMenuItem();
        // Filling every writable string and int property makes the comparison cover properties
        // that the hand-set items leave at their defaults.
        SetEveryProperty(full);
        sub.Items.Add(full);

        string path = Path.GetTempFileName();
        try
        {
            menu.WriteXml(path, compress);
            string xml = File.ReadAllText(path);
            if (compress)
            {
                Assert.Contains("<MG W=\"200\">", xml);
                Assert.Contains("<MI TG=\"h\" T=\"Home\" TT=\"Start page\" U=\"default.aspx\" A=\"H\" AM=\"Shift\" P=\"False\" S=\"True\"", xml);
                Assert.Contains("<MG ED=\"Right\" W=\"150\" HO=\"4\" VO=\"2\">", xml);
                // This substring also matches MultiMenuGroup, so no full element name may remain
                // in the short form.
                Assert.DoesNotContain("MultiMenu", xml);
            }
            else
            {
                Assert.Contains("<MultiMenuGroup Width=\"200\">", xml);
                Assert.Contains("<MultiMenu Tag=\"h\" Text=\"Home\" ToolTip=\"Start page\" Url=\"default.aspx\" AccessKey=\"H\" AccessKeyModifier=\"Shift\" PostBack=\"False\" Selected=\"True\"", xml);
                Assert.Contains("<MultiMenuGroup ExpandDirection=\"Right\" Width=\"150\" HorizontalOffset=\"4\" VerticalOffset=\"2\">", xml);
            }

            MultiMenu read = new MultiMenu();
            read.ReadXml(path);
            // Reading into a new menu keeps anything from carrying over from the written one.
            AssertSameGroup(menu.MenuGroup, read.MenuGroup);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SavedWebControlsItemReadsBackTheSame(bool compress)
    {
        UIMultiMenuItem item = new UIMultiMenuItem();
        SetEveryProperty(item);
        StringWriter text = new StringWriter();
        XmlTextWriter writer = new XmlTextWriter(text);
        item.Serialize(writer, compress);
        // Serialize leaves the item element open, so the test closes it and flushes before the
        // text is parsed.
        writer.WriteEndElement();
        writer.Flush();

        XPathNavigator navigator = new XPathDocument(new StringReader(text.ToString())).CreateNavigator();
        // Moves from the document root onto the item element, the same position readGroup hands to
        // DeserializeMenuItem.
        navigator.MoveToFirstChild();
        UIMultiMenuItem read = new UIMultiMenuItem();
        read.DeserializeMenuItem(read, navigator, compress);
        foreach (PropertyInfo property in typeof(UIMultiMenuItem).GetProperties())
            Assert.Equal(property.GetValue(item, null), property.GetValue(read, null));
    }

    [Fact]
    public void HandMadeFileIsRead()
    {
        // The root name MG selects short names, and booleans written as 0 and 1 must read as false
        // and true.
        MultiMenu menu = ReadText("<MG><MI T=\"a\" P=\"0\" S=\"1\" E=\"0\" V=\"0\" /><MI T=\"b\" P=\"1\" S=\"0\" E=\"1\" V=\"1\" /></MG>");
        MultiMenuItem a = menu.MenuGroup.Items[0];
        MultiMenuItem b = menu.MenuGroup.Items[1];
        Assert.Equal(new bool[] { false, true, false, false }, new bool[] { a.PostBack, a.Selected, a.Enabled, a.Visible });
        Assert.Equal(new bool[] { true, false, true, true }, new bool[] { b.PostBack, b.Selected, b.Enabled, b.Visible });
        // A Width left out of the element reads as -1, and an item without a child group has no
        // submenu.
        Assert.Equal(-1, a.Width);
        Assert.Null(a.SubMenuGroup);

        // A non-numeric W must raise ApplicationException naming the short attribute and the raw
        // value.
        ApplicationException error = Assert.Throws<ApplicationException>(() => ReadText("<MG><MI T=\"a\" W=\"abc\" /></MG>"));
        Assert.Equal("Unable to set W to \"abc\" due to type mismatch.", error.Message);
    }

    // Every string property holds its own name with a quote and an ampersand, every size a number
    // of its own.
    static void SetEveryProperty(object item)
    {
        // Each int property gets the next number from 0, in the order GetProperties returns them,
        // so no two share a value; read-only properties are skipped.
        int size = 0;
        foreach (PropertyInfo property in item.GetType().GetProperties())
        {
            if (property.CanWrite && property.PropertyType == typeof(string))
                property.SetValue(item, property.Name + " \"&", null);
            else if (property.CanWrite && property.PropertyType == typeof(int))
                property.SetValue(item, size++, null);
        }
    }

    static MultiMenu ReadText(string xml)
    {
        // The finally block deletes the file even when ReadXml throws, as in the bad-width case.
        string path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path, xml);
            MultiMenu menu = new MultiMenu();
            menu.ReadXml(path);
            return menu;
        }
        finally
        {
            File.Delete(path);
        }
    }

    static void AssertSameGroup(MultiMenuGroup expected, MultiMenuGroup actual)
    {
        Assert.Equal(expected.ExpandDirection, actual.ExpandDirection);
        Assert.Equal(expected.Width, actual.Width);
        Assert.Equal(expected.HorizontalOffset, actual.HorizontalOffset);
        Assert.Equal(expected.VerticalOffset, actual.VerticalOffset);
        Assert.Equal(expected.Items.Count, actual.Items.Count);
        for (int i = 0; i < expected.Items.Count; i++)
        {
            foreach (PropertyInfo property in typeof(MultiMenuItem).GetProperties())
            {
                // SubMenuGroup is checked below by recursion instead of by comparing the group
                // objects.
                if (property.Name != "SubMenuGroup")
                    Assert.Equal(property.GetValue(expected.Items[i], null), property.GetValue(actual.Items[i], null));
            }
            Assert.Equal(expected.Items[i].SubMenuGroup == null, actual.Items[i].SubMenuGroup == null);
            if (expected.Items[i].SubMenuGroup != null)
            {
                // readGroup builds each submenu through the read item, so the group must point
                // back to that exact item.
                Assert.Same(actual.Items[i], actual.Items[i].SubMenuGroup.ParentMenuItem);
                AssertSameGroup(expected.Items[i].SubMenuGroup, actual.Items[i].SubMenuGroup);
            }
        }
    }
}
