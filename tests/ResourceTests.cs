using System;
using BusinessObjects.Bridges.Plugin.DI;
using Xunit;

namespace PluginTests
{
	public class ResourceTests
	{
		[Fact]
		public void EveryKeyHasAText()
		{
			string[] keys = ResourceMgr.GetKeys();

			Assert.Equal(Enum.GetValues(typeof(ResourceMgr.eKeys)).Length, keys.Length);
			foreach (string key in keys)
			{
				string text = ResourceMgr.GetLabel(key);
				Assert.False(text == "???" || text.Trim().Length == 0, key);
			}
		}

		[Fact]
		public void UnknownKeyGivesQuestionMarks()
		{
			Assert.Equal("???", ResourceMgr.GetLabel("ID_NOT_A_KEY"));
		}
	}
}
