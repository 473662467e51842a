// Stand-in for the provider list library (BusinessObjects.Bridges.Common.Windows.Forms.ProviderList):
// a list of providers.
using System.Collections;

namespace BusinessObjects.Bridges.Common.Windows.Forms.ProviderList
{
	/// <summary>
	/// Providers, in the order added.
	/// </summary>
	public class ProviderCollection : CollectionBase
	{
		/// <summary>
		/// The provider at the index.
		/// </summary>
		public Provider this[int index]
		{
			get { return (Provider)List[index]; }
		}

		/// <summary>
		/// Adds the provider at the end and returns its index.
		/// </summary>
		public int Add(Provider provider)
		{
			return List.Add(provider);
		}
	}
}
