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
		#region Member Variables

		private string m_name;

		#endregion

		#region Constructors

		/// <summary>
		/// Names the localizer class.
		/// </summary>
		public LocalizerAttribute(string name)
		{
			m_name = name;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The localizer's name.
		/// </summary>
		public string Name
		{
			get { return m_name; }
		}

		#endregion
	}
}
