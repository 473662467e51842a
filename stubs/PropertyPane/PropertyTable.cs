// Stand-in for the property grid library (BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid):
// a bag of named values that System.Windows.Forms.PropertyGrid shows as properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid
{
	/// <summary>
	/// Values keyed by property name. Selected into a System.Windows.Forms.PropertyGrid, it shows
	/// one row per <see cref="PropertySpec"/> in <see cref="Properties"/>, with the spec's
	/// category, description and attributes, and the value set through the indexer.
	/// </summary>
	public class PropertyTable : ICustomTypeDescriptor
	{
		#region Member Variables

		private PropertySpecCollection m_properties = new PropertySpecCollection();
		private Hashtable m_values = new Hashtable();

		#endregion

		#region Properties

		/// <summary>The properties shown.</summary>
		public PropertySpecCollection Properties
		{
			get { return m_properties; }
		}

		/// <summary>The value of the property with that name; null when it has none.</summary>
		public object this[string name]
		{
			get { return m_values[name]; }
			set { m_values[name] = value; }
		}

		#endregion

		#region ICustomTypeDescriptor

		/// <summary>The descriptors of the properties in <see cref="Properties"/>.</summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();
			foreach (PropertySpec spec in m_properties.ToArray())
			{
				descriptors.Add(new PropertySpecDescriptor(spec));
			}
			return new PropertyDescriptorCollection(descriptors.ToArray());
		}

		/// <summary>The descriptors of the properties in <see cref="Properties"/>.</summary>
		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(new Attribute[0]);
		}

		/// <summary>The table itself owns every property.</summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		/// <summary>As for the class.</summary>
		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		/// <summary>As for the class.</summary>
		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		/// <summary>As for the class.</summary>
		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		/// <summary>As for the class.</summary>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		/// <summary>As for the class.</summary>
		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		/// <summary>None.</summary>
		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		/// <summary>As for the class.</summary>
		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		/// <summary>As for the class.</summary>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		/// <summary>As for the class.</summary>
		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		#endregion

		#region PropertySpecDescriptor

		/// <summary>
		/// A row of the grid: reads and writes the table's value for the spec's name.
		/// </summary>
		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private PropertySpec m_spec;

			public PropertySpecDescriptor(PropertySpec spec)
				: base(spec.Name, attributesOf(spec))
			{
				m_spec = spec;
			}

			private static Attribute[] attributesOf(PropertySpec spec)
			{
				List<Attribute> attributes = new List<Attribute>(spec.Attributes);
				attributes.Add(new CategoryAttribute(spec.Category));
				attributes.Add(new DescriptionAttribute(spec.Description));
				return attributes.ToArray();
			}

			public override Type ComponentType
			{
				get { return typeof(PropertyTable); }
			}

			public override bool IsReadOnly
			{
				get { return ((ReadOnlyAttribute)Attributes[typeof(ReadOnlyAttribute)]).IsReadOnly; }
			}

			public override Type PropertyType
			{
				get { return m_spec.Type; }
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override object GetValue(object component)
			{
				return ((PropertyTable)component)[m_spec.Name];
			}

			public override void ResetValue(object component)
			{
			}

			public override void SetValue(object component, object value)
			{
				((PropertyTable)component)[m_spec.Name] = value;
				OnValueChanged(component, EventArgs.Empty);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}

		#endregion
	}
}
