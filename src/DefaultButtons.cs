/*
 * Reads default-button settings from child markup into Settings and keeps them in view state. The
 * view state is a Pair of the base state and the collection's state. At PreRender, each setting's
 * control gets a keypress script. When Enter (key code 13) is pressed, the script clicks the
 * button's client element and cancels the key. Both IDs are looked up in the naming container, and
 * a missing one throws.
 */
using System;
using System.Web;
using System.Web.UI;

namespace BrineRix.WebControls
{
	/// <summary>
	/// Owns the default-button settings and makes Enter in each setting's control click its button.
	/// </summary>
	[ParseChildren(true, "Settings")]
	[PersistChildren(false)]
	public class DefaultButtons : Control
	{
		DefaultButtonSettingCollection settings;

		public DefaultButtonSettingCollection Settings
		{
			get
			{
				if(settings == null)
				{
					settings = new DefaultButtonSettingCollection();
					// A collection created after tracking has started must track at once, or
					// changes made to it now would not be saved.
					if(IsTrackingViewState)
					{
						((IStateManager)settings).TrackViewState();
					}
				}
				return settings;
			}
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			if(settings != null)
			{
				((IStateManager)settings).TrackViewState();
			}
		}

		protected override object SaveViewState()
		{
			// The second half is null when Settings was never read, and LoadViewState then passes
			// that null on.
			return new Pair(base.SaveViewState(), settings == null ? null : ((IStateManager)settings).SaveViewState());
		}

		protected override void LoadViewState(object savedState)
		{
			Pair pair = (Pair)savedState;
			base.LoadViewState(pair.First);
			((IStateManager)Settings).LoadViewState(pair.Second);
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			foreach(DefaultButtonSetting setting in Settings)
			{
				// The button is resolved before the control, so when both are missing the button's
				// ID is the one reported.
				Control button = Find(setting.ButtonID);
				((IAttributeAccessor)Find(setting.ControlID)).SetAttribute("onkeypress",
					"if(event.keyCode==13){document.getElementById('" + button.ClientID + "').click();return false;}");
			}
		}

		Control Find(string id)
		{
			Control control = NamingContainer.FindControl(id);
			if(control == null)
			{
				// An unknown ID fails here, before any attribute is written for this setting.
				throw new HttpException("No control with the ID '" + id + "' was found.");
			}
			return control;
		}
	}
}
