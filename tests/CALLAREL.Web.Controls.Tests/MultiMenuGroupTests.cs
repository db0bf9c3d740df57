/*
 * Checks, with xUnit, that CreateMenuGroup attaches a new submenu to an item in both the
 * CALLAREL.Web.Controls and CALLAREL.Web.UI.WebControls classes. It also checks that a group's
 * item collection reports indexes, membership, counts and its owning group.
 */
using System;
using System.Collections;
using CALLAREL.Web.Controls;
using Xunit;
using UIMultiMenuItem = CALLAREL.Web.UI.WebControls.MultiMenuItem;

public class MultiMenuGroupTests
{
    [Fact]
    public void CreateMenuGroupOpensASubmenuUnderAnItem()
    {
        MultiMenuItem item = new MultiMenuItem("File");
        // The four arguments must land unchanged in the group, and the group must point back to
        // the item that created it.
        MultiMenuGroup group = item.CreateMenuGroup(ExpandDirectionType.Right, 150, 4, 2);

        Assert.Same(group, item.SubMenuGroup);
        Assert.Equal(ExpandDirectionType.Right, group.ExpandDirection);
        Assert.Equal(150, group.Width);
        Assert.Equal(4, group.HorizontalOffset);
        Assert.Equal(2, group.VerticalOffset);
        Assert.Same(item, group.ParentMenuItem);

        // A second call replaces the submenu instead of reusing it, and the no-argument form gives
        // the defaults Down and width -1.
        MultiMenuGroup replacement = item.CreateMenuGroup();
        Assert.NotSame(group, replacement);
        Assert.Same(replacement, item.SubMenuGroup);
        Assert.Equal(ExpandDirectionType.Down, replacement.ExpandDirection);
        Assert.Equal(-1, replacement.Width);
    }

    [Fact]
    public void CreateMenuGroupOpensASubmenuUnderAWebControlsItem()
    {
        // Same checks on the web-controls item, whose group type is a different class but takes
        // the same ExpandDirectionType.
        UIMultiMenuItem item = new UIMultiMenuItem("File");
        CALLAREL.Web.UI.WebControls.MultiMenuGroup group = item.CreateMenuGroup(ExpandDirectionType.Right, 150, 4, 2);

        Assert.Same(group, item.SubMenuGroup);
        Assert.Equal(ExpandDirectionType.Right, group.ExpandDirection);
        Assert.Equal(150, group.Width);
        Assert.Equal(4, group.HorizontalOffset);
        Assert.Equal(2, group.VerticalOffset);
        Assert.Same(item, group.ParentMenuItem);

        CALLAREL.Web.UI.WebControls.MultiMenuGroup replacement = item.CreateMenuGroup();
        Assert.NotSame(group, replacement);
        Assert.Same(replacement, item.SubMenuGroup);
        Assert.Equal(ExpandDirectionType.Down, replacement.ExpandDirection);
        Assert.Equal(-1, replacement.Width);
    }

    [Fact]
    public void GroupKeepsItsItems()
    {
        MultiMenuGroup group = new MultiMenuGroup();
        MultiMenuItem first = new MultiMenuItem("One");
        MultiMenuItem hidden = new MultiMenuItem("Two");
        hidden.Visible = false;
        MultiMenuItem notAdded = new MultiMenuItem("Three");

        // Add returns the index the new item gets: 0, then 1 here.
        Assert.Equal(0, group.Items.Add(first));
        Assert.Equal(1, group.Items.Add(hidden));

        Assert.Same(group, group.Items.ParentMenuGroup);
        Assert.Equal(1, group.Items.IndexOf(hidden));
        Assert.Equal(-1, group.Items.IndexOf(notAdded));
        Assert.True(group.Items.Contains(first));
        Assert.False(group.Items.Contains(notAdded));
        Assert.Same(first, group.Items[0]);
        Assert.Equal(2, group.Items.Count);
        // Count includes the hidden item and VisibleCount leaves it out, giving 2 against 1.
        Assert.Equal(1, group.Items.VisibleCount);

        // Through the non-generic IList, an item of the web-controls type is refused with
        // ArgumentException, and the count stays 2.
        Assert.Throws<ArgumentException>(() => ((IList)group.Items).Add(new UIMultiMenuItem("Other")));
        Assert.Equal(2, group.Items.Count);
    }
}
