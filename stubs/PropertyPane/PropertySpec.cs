// Stand-in for the property grid library (BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid):
// the description of one row of a PropertyTable.
using System;
using System.Collections;

namespace BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid
{
	/// <summary>
	/// One property of a <see cref="PropertyTable"/>: its name (which is also its key in the
	/// table), type, category, description, and any further attributes such as
	/// ReadOnlyAttribute.Yes.
	/// </summary>
	public class PropertySpec
	{
		#region Member Variables

		private string m_name;
		private Type m_type;
		private string m_category;
		private string m_description;
		private Attribute[] m_attributes = new Attribute[0];

		#endregion

		#region Constructors

		/// <summary>
		/// A property of the given name, type, category and description.
		/// </summary>
		public PropertySpec(string name, Type type, string category, string description)
		{
			m_name = name;
			m_type = type;
			m_category = category;
			m_description = description;
		}

		#endregion

		#region Properties

		/// <summary>The name shown, and the key of the value in the table.</summary>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>The type of the value.</summary>
		public Type Type
		{
			get { return m_type; }
		}

		/// <summary>The group the property is shown in.</summary>
		public string Category
		{
			get { return m_category; }
		}

		/// <summary>The help text shown under the grid.</summary>
		public string Description
		{
			get { return m_description; }
		}

		/// <summary>Further attributes of the property, e.g. ReadOnlyAttribute.Yes.</summary>
		public Attribute[] Attributes
		{
			get { return m_attributes; }
			set { m_attributes = value; }
		}

		#endregion
	}

	/// <summary>
	/// The properties of a <see cref="PropertyTable"/>, in the order shown.
	/// </summary>
	public class PropertySpecCollection : CollectionBase
	{
		/// <summary>
		/// Adds the property at the end and returns its index.
		/// </summary>
		public int Add(PropertySpec spec)
		{
			return List.Add(spec);
		}

		/// <summary>
		/// The properties as an array.
		/// </summary>
		public PropertySpec[] ToArray()
		{
			return (PropertySpec[])InnerList.ToArray(typeof(PropertySpec));
		}
	}
}
