/*
 * Command-line demo of the menu classes. When FILE exists, the menu is loaded from that XML file.
 * Otherwise the demo builds a three-item root with one submenu under Products and saves it, using
 * short names only when the second argument is exactly -c. Either way, the resulting tree is then
 * printed recursively.
 */
using System;
using System.IO;
using CALLAREL.Web.Controls;

// MenuExample FILE [-c]: reads FILE when it exists, else builds a small menu and writes it to
// FILE (with short names when -c is given); then prints the menu.
class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: MenuExample FILE [-c]");
            // Exit code 2 marks a missing FILE argument; success returns 0.
            return 2;
        }
        MultiMenu menu = new MultiMenu();
        // An existing file is only read, so -c has no effect in that case.
        if (File.Exists(args[0]))
        {
            menu.ReadXml(args[0]);
            Console.WriteLine("Read " + args[0]);
        }
        else
        {
            menu.MenuGroup.Items.Add(new MultiMenuItem("Home", "default.aspx"));
            MultiMenuItem products = new MultiMenuItem("Products", "products.aspx");
            menu.MenuGroup.Items.Add(products);
            MultiMenuGroup sub = products.CreateMenuGroup(ExpandDirectionType.Right, 150);
            sub.Items.Add(new MultiMenuItem("Menus", "menus.aspx"));
            MultiMenuItem divider = new MultiMenuItem();
            divider.IsDivider = true;
            sub.Items.Add(divider);
            MultiMenuItem hidden = new MultiMenuItem("Drafts", "drafts.aspx");
            hidden.Visible = false;
            sub.Items.Add(hidden);
            menu.MenuGroup.Items.Add(new MultiMenuItem("Contact", "contact.aspx"));
            // A second argument other than exactly -c, or no second argument, writes full names.
            bool compress = args.Length > 1 && args[1] == "-c";
            menu.WriteXml(args[0], compress);
            Console.WriteLine("Wrote " + args[0] + (compress ? " (short names)" : " (full names)"));
        }
        Print(menu.MenuGroup, "");
        return 0;
    }

    static void Print(MultiMenuGroup group, string indent)
    {
        Console.WriteLine(indent + "group " + group.ExpandDirection + ", " + group.Items.VisibleCount + " of " + group.Items.Count + " visible");
        for (int i = 0; i < group.Items.Count; i++)
        {
            MultiMenuItem item = group.Items[i];
            Console.WriteLine(indent + "  " + (item.IsDivider ? "----" : item.Text + " " + item.Url));
            // Each submenu is printed under its item with four more spaces of indent.
            if (item.SubMenuGroup != null)
                Print(item.SubMenuGroup, indent + "    ");
        }
    }
}
