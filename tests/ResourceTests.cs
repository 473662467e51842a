/*
 * Checks the ResourceMgr string table. GetKeys gives one key per eKeys member, and each key has a
 * non-blank text that is not the ??? returned for an unknown key. A page built the way the connect
 * wizard builds it shows these texts in its title and subtitle labels instead of the designer's.
 */
using System;
using BusinessObjects.Bridges.Plugin.DI;
using BusinessObjects.Bridges.Plugin.DI.GUI;
using BusinessObjects.Bridges.PluginInterface;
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

		[Fact]
		public void PageShowsItsTextsFromResourceMgr()
		{
			// Created as the connect wizard creates it: its localizer replaces the designer texts.
			XMLFileChooserPage page = new XMLFileChooserPage(new PluginImplementation().Builder, tModePluginBuilder.UMBUI);

			Assert.Equal(ResourceMgr.ID_XMLFCP_TITLE, Ui.Find(page, "m_titleLabel").Text);
			Assert.Equal(ResourceMgr.ID_XMLFCP_SUBTITLE, Ui.Find(page, "m_subtitleLabel").Text);
			Assert.NotEqual("Select a Xml source file, then click Finish.", ResourceMgr.ID_XMLFCP_SUBTITLE);
		}
	}
}
