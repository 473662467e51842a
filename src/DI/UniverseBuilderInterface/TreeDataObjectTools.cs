namespace BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface
{
	/// <summary>
	/// Moves new CWM elements into the BO tree of an update, and takes them back out.
	/// </summary>
	public class TreeDataObjectTools
	{
		#region Methods

		/// <summary>
		/// Adds a new CWM element to the BO tree: under the BO twin of its parent (added first
		/// when it is new too), as an ADDED, checked element linked both ways to it. A detail
		/// brings its new dimension column along. With bRecursive, the new elements below it are
		/// added as well; this also holds for an element already in the universe. Returns whether
		/// anything was added.
		/// </summary>
		public static bool addTreeData(TreeDataObject obj, bool bRecursive)
		{
			bool bAdded = false;

			if (obj.isNewData())
			{
				TreeDataObject parent = obj.Parent;
				if (parent == null)
				{
					return false;
				}
				if (parent.LinkedNode == null && !addTreeData(parent, false))
				{
					return false;
				}

				TreeDataObject added = parent.LinkedNode.addChild(new TreeDataObject(obj.Name, obj.Type));
				added.Status = TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED;
				added.Checked = true;
				added.LinkedNode = obj;
				obj.LinkedNode = added;
				bAdded = true;

				foreach (TreeDataObject associated in obj.AssociatedNodes)
				{
					addTreeData(associated, true);
				}
			}

			if (bRecursive && obj.LinkedNode != null)
			{
				foreach (TreeDataObject child in obj.ChildNodes)
				{
					if (child.isNewData() || child.containsDataNotAdded())
					{
						bAdded |= addTreeData(child, true);
					}
				}
			}

			return bAdded;
		}

		/// <summary>
		/// Takes an added BO element, with all that is below it, out of the BO tree and unlinks
		/// its CWM twins, which become new again. For an element that was not added, does so for
		/// each added element below it.
		/// </summary>
		public static void removeTreeData(TreeDataObject obj)
		{
			if (obj.Status == TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED)
			{
				unlink(obj);
				obj.Parent.ChildNodes.Remove(obj);
				return;
			}
			foreach (TreeDataObject child in obj.ChildNodes.ToArray())
			{
				removeTreeData(child);
			}
		}

		#endregion

		#region Internals

		private static void unlink(TreeDataObject obj)
		{
			if (obj.LinkedNode != null)
			{
				obj.LinkedNode.LinkedNode = null;
				obj.LinkedNode = null;
			}
			foreach (TreeDataObject child in obj.ChildNodes)
			{
				unlink(child);
			}
		}

		#endregion
	}
}
