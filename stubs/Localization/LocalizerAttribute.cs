// Stand-in for the localization library (BusinessObjects.Localization): the attribute that names a
// localizer class.
using System;

namespace BusinessObjects.Localization
{
	/// <summary>
	/// Gives an <see cref="ILocalizer"/> class the name a
	/// <see cref="BusinessObjects.Forms.TextLocalizer"/> knows it by (its LocalizerName).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class LocalizerAttribute : Attribute
	{
		#region Constructors

		/// <summary>
		/// Names the localizer class; the stand-in TextLocalizer finds it by its type name.
		/// </summary>
		public LocalizerAttribute(string name)
		{
		}

		#endregion
	}
}
