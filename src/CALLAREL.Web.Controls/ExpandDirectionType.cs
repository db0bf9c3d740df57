namespace CALLAREL.Web.Controls
{
	/// <summary>
	/// The way a submenu group opens from its parent item.
	/// </summary>
	public enum ExpandDirectionType
	{
        Down,
        Up,
        Left,
        Right
    }
}
