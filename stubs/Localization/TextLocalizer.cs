// Stand-in for the localization library (BusinessObjects.Forms.TextLocalizer): the designer
// component that sets the Text of controls from a localizer class when initialization ends.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using BusinessObjects.Localization;

namespace BusinessObjects.Forms
{
	/// <summary>
	/// Holds a label key for each control given to <see cref="SetTextID"/>. At EndInit it creates
	/// the localizer class (the type named <see cref="LocalizerType"/> in the assembly of the
	/// hosting control's type) and sets each control's Text to the localizer's label for its key.
	/// </summary>
	public class TextLocalizer : Component, ISupportInitialize
	{
		#region Member Variables

		private Control m_hostingControl;
		private string m_localizerType;
		private Dictionary<Control, string> m_textIDs = new Dictionary<Control, string>();

		#endregion

		#region Constructors

		/// <summary>
		/// Adds the localizer to the container, which disposes it.
		/// </summary>
		public TextLocalizer(IContainer container)
		{
			container.Add(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The form or control whose controls are localized; its type tells where the localizer
		/// class is.
		/// </summary>
		public Control HostingControl
		{
			get { return m_hostingControl; }
			set { m_hostingControl = value; }
		}

		/// <summary>
		/// The name the localizer class gives itself with [Localizer(name)]; the stand-in finds
		/// the class by <see cref="LocalizerType"/> and does not keep the name.
		/// </summary>
		public string LocalizerName
		{
			set { }
		}

		/// <summary>
		/// The full name of the localizer class (it may be internal).
		/// </summary>
		public string LocalizerType
		{
			get { return m_localizerType; }
			set { m_localizerType = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets the label key whose text the control gets at EndInit.
		/// </summary>
		public void SetTextID(Control control, string id)
		{
			m_textIDs[control] = id;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>
		/// Creates the localizer and sets the Text of every control given to SetTextID.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			ILocalizer localizer = createLocalizer();
			foreach (KeyValuePair<Control, string> textID in m_textIDs)
			{
				textID.Key.Text = localizer.GetLabel(textID.Value);
			}
		}

		/// <summary>
		/// The LocalizerType class of the hosting control's assembly; it may be internal.
		/// </summary>
		private ILocalizer createLocalizer()
		{
			Type type = m_hostingControl.GetType().Assembly.GetType(m_localizerType, true);
			return (ILocalizer)Activator.CreateInstance(type, true);
		}

		#endregion
	}
}
