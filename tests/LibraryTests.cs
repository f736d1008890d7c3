/*
 * xUnit tests that cover several pieces. They check that RuntimeTemplate fills repeater items,
 * that settings survive a view-state round-trip, that a missing control is named in the error, and
 * that InvalidPropertyCombinationException survives binary serialization. The last test drives a
 * live page over HTTP through a GET and a postback. Handler builds the expected attribute markup,
 * and Field scrapes hidden form values.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrineRix.WebControls;
using Xunit;

public class LibraryTests
{
	[Fact]
	public void RuntimeTemplateFillsEachRepeaterItem()
	{
		RuntimeTemplate template = new RuntimeTemplate();
		Repeater repeater = new Repeater { ItemTemplate = template, DataSource = new[] { "a", "b" } };
		repeater.DataBind();
		// With no CreateTemplate handler attached, binding leaves item 1 with no child controls.
		Assert.Empty(repeater.Items[1].Controls);
		template.CreateTemplate += (sender, e) => e.Container.Controls.Add(new LiteralControl("item " + ((RepeaterItem)e.Container).ItemIndex));
		// Rebinding rebuilds the items, so the new handler runs for each one and item 1 receives
		// "item 1".
		repeater.DataBind();
		Assert.Equal("item 1", ((LiteralControl)repeater.Items[1].Controls[0]).Text);
	}

	[Fact]
	public void DefaultButtonSettingsComeBackFromViewState()
	{
		DefaultButtonSettingCollection saved = new DefaultButtons().Settings;
		saved.Add(new DefaultButtonSetting { ControlID = "Query", ButtonID = "Search" });
		((IStateManager)saved).TrackViewState();
		// The setting added before tracking counts as unchanged, so the test expects nothing to be
		// saved.
		Assert.Null(((IStateManager)saved).SaveViewState());
		saved.Add(new DefaultButtonSetting { ControlID = "Name", ButtonID = "Save" });
		// Forces the next save to include both settings, so both come back in their original
		// order.
		saved.SetDirty();
		DefaultButtonSettingCollection loaded = new DefaultButtons().Settings;
		((IStateManager)loaded).LoadViewState(((IStateManager)saved).SaveViewState());
		Assert.Equal(2, loaded.Count);
		Assert.Equal("Query", loaded[0].ControlID);
		Assert.Equal("Save", loaded[1].ButtonID);
	}

	/// <summary>
	/// Makes the protected OnPreRender callable from a test.
	/// </summary>
	class PreRenderedButtons : DefaultButtons
	{
		public void RunPreRender()
		{
			OnPreRender(EventArgs.Empty);
		}
	}

	[Fact]
	public void DefaultButtonsNameTheMissingControl()
	{
		Page page = new Page();
		PreRenderedButtons buttons = new PreRenderedButtons();
		page.Controls.Add(buttons);
		page.Controls.Add(new TextBox { ID = "Query" });
		buttons.Settings.Add(new DefaultButtonSetting { ControlID = "Query", ButtonID = "Search" });
		// Query exists but Search does not, so the message must quote 'Search'.
		Assert.Contains("'Search'", Assert.Throws<HttpException>(() => buttons.RunPreRender()).Message);
	}

	[Fact]
	public void InvalidPropertyCombinationExceptionSurvivesSerialization()
	{
		Assert.Equal("An invalid property combination exists.", new InvalidPropertyCombinationException().Message);
		BinaryFormatter formatter = new BinaryFormatter();
		MemoryStream stream = new MemoryStream();
		// The custom message and the inner exception must both survive the round-trip.
		formatter.Serialize(stream, new InvalidPropertyCombinationException("Width with AutoSize", new ArgumentException("inner")));
		stream.Position = 0;
		InvalidPropertyCombinationException copy = (InvalidPropertyCombinationException)formatter.Deserialize(stream);
		Assert.Equal("Width with AutoSize", copy.Message);
		Assert.Equal("inner", copy.InnerException.Message);
	}

	[Fact]
	public void ExamplePageKeepsDefaultButtonsAcrossPostBack()
	{
		// This test needs the example site running at this address.
		string address = "http://127.0.0.1:8080/Default.aspx";
		WebClient client = new WebClient();
		string page = client.DownloadString(address);
		Assert.Contains(Handler("Query", "Search"), page);
		Assert.Contains(Handler("Name", "Save"), page);
		NameValueCollection form = new NameValueCollection();
		// Sending the hidden view state and event validation back makes the POST a postback that
		// the page accepts. The "Save" field then acts as a click on that button.
		form["__VIEWSTATE"] = Field(page, "__VIEWSTATE");
		form["__EVENTVALIDATION"] = Field(page, "__EVENTVALIDATION");
		form["Name"] = "Ann";
		form["Save"] = "Save";
		page = Encoding.UTF8.GetString(client.UploadValues(address, form));
		Assert.Contains("Save clicked", page);
		Assert.Contains("<span>Red</span><span>Green</span><span>Blue</span>", page);
		// The handler is still rendered after postback, which shows the settings were restored
		// from view state.
		Assert.Contains(Handler("Name", "Save"), page);
	}

	static string Handler(string input, string button)
	{
		// The single quotes appear as &#39; because attribute values are HTML-encoded when
		// rendered.
		return "id=\"" + input + "\" onkeypress=\"if(event.keyCode==13){document.getElementById(&#39;" + button + "&#39;).click();return false;}\"";
	}

	static string Field(string page, string name)
	{
		// This expects id to come before value in the hidden input. A failed match yields an empty
		// string.
		return Regex.Match(page, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value;
	}
}
