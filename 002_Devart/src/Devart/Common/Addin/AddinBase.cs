namespace Devart.Common.Addin
{
	/// <summary>
	/// The add-in side of a provider's package; the package creates it on first use.
	/// </summary>
	public abstract class AddinBase
	{
	}
}
