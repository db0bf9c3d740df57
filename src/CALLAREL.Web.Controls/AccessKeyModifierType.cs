namespace CALLAREL.Web.Controls
{
	/// <summary>
	/// Key held down with the access key of a <see cref="MultiMenuItem"/>.
	/// </summary>
	public enum AccessKeyModifierType
	{
        Alt,
        Ctrl,
        Shift
    }
}
