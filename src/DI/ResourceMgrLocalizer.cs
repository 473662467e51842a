/*
 * Exposes the static ResourceMgr label lookups through an ILocalizer instance tagged with the
 * "ResourceMgr" localizer attribute, and each member forwards straight to the matching ResourceMgr
 * call.
 */
namespace BusinessObjects.Bridges.Plugin.DI {
	using BusinessObjects.Localization;
	
	
	[LocalizerAttribute ("ResourceMgr")]
	internal sealed class ResourceMgrLocalizer : ILocalizer {

        public string GetLabel(ResourceMgr.eKeys key) 
		{
            return ResourceMgr.GetLabel(key);
        }

        public string GetLabel(int key)
        {
            return ResourceMgr.GetLabel(key);
        }

        public int Count
        {
            // The count is a fixed constant; it is not computed from the array that GetKeys()
            // returns.
            get { return 194; }
        }

        public string[] GetKeys()
        {
            return ResourceMgr.GetKeys();
        }
		
        public string GetLabel(string key) 
		{
            return ResourceMgr.GetLabel(key);
        }
		
        public string GetLabelKey(ResourceMgr.eKeys key) 
		{
            return ResourceMgr.GetLabelKey(key);
        }
    }
}
