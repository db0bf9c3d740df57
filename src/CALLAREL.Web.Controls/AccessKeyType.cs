namespace CALLAREL.Web.Controls
{
	/// <summary>
	/// Access key of a <see cref="MultiMenuItem"/>: none, or a letter from A to Z.
	/// </summary>
	public enum AccessKeyType
	{
        None,
        A, B, C, D, E, F, G, H, I, J, K, L, M,
        N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}
