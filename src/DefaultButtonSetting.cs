/*
 * Stores a control ID and a button ID in a StateBag and hands every IStateManager call to it, so
 * both values can round-trip through view state. An unset or null entry reads back as an empty
 * string.
 */
using System.Web.UI;

namespace BrineRix.WebControls
{
	/// <summary>
	/// Names the control in which Enter is pressed and the button that Enter then clicks.
	/// </summary>
	public class DefaultButtonSetting : IStateManager
	{
		/// <summary>
		/// Every property lives in this bag, so save, load and tracking need no per-field code.
		/// </summary>
		StateBag state = new StateBag();

		public string ControlID
		{
			get { return (string)state["ControlID"] ?? string.Empty; }
			set { state["ControlID"] = value; }
		}

		public string ButtonID
		{
			get { return (string)state["ButtonID"] ?? string.Empty; }
			set { state["ButtonID"] = value; }
		}

		/// <summary>
		/// Marks all entries dirty, so the next save includes values assigned before tracking
		/// began.
		/// </summary>
		internal void SetDirty()
		{
			state.SetDirty(true);
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return ((IStateManager)state).IsTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)state).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)state).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			((IStateManager)state).TrackViewState();
		}
	}
}
