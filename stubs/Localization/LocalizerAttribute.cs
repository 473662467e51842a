// Stand-in for the localization library (BusinessObjects.Localization): the attribute that names a
// localizer class.
using System;

namespace BusinessObjects.Localization
{
	/// <summary>
	/// Gives an <see cref="ILocalizer"/> class a name. The stand-in
	/// <see cref="BusinessObjects.Forms.TextLocalizer"/> finds the class by its type name
	/// (LocalizerType), so the name is not kept.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class LocalizerAttribute : Attribute
	{
		#region Constructors

		/// <summary>
		/// Names the localizer class; the stand-in ignores the name.
		/// </summary>
		public LocalizerAttribute(string name)
		{
		}

		#endregion
	}
}
