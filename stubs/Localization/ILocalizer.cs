// Stand-in for the localization library (BusinessObjects.Localization): the interface of a class
// that gives the text for a label key.
namespace BusinessObjects.Localization
{
	/// <summary>
	/// Gives the localized text for a label key. A <see cref="BusinessObjects.Forms.TextLocalizer"/>
	/// creates one and asks it for the text of each control it was given.
	/// </summary>
	public interface ILocalizer
	{
		/// <summary>
		/// The text for the key.
		/// </summary>
		string GetLabel(string key);
	}
}
