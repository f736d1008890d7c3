using System; // EventArgs
using System.Runtime.CompilerServices; // MethodImpl, MethodImplOptions
using System.Web.UI; // Control, ITemplate
namespace BrineRix.WebControls
{
	#region RuntimeTemplate

	/// <summary>
	/// Represents a dynamically generated template.  This class is a 
	/// <see cref="System.Web.UI.ITemplate">ITemplate</see> implementation that will call the CreateTemplate event when 
	/// an instantiation occurs.
	/// </summary>
	/// <remarks>
	/// The class provides a mechanism to manage the lifetime of the template
	/// implementation by decoupling the caller from the recipient.
	/// </remarks>
	public class RuntimeTemplate : ITemplate
	{
		private RuntimeTemplateEventHandler callbacks;

		/// <summary>
		/// Raised when the template should instantiate itself within a control
		/// </summary>
		public event RuntimeTemplateEventHandler CreateTemplate {
			// Synchronized locks on this instance for add and remove, so handlers subscribed from
			// several threads are not lost while the delegate chain is being combined.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add    { callbacks += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { callbacks -= value; }
		}

		/// <summary>
		/// Override this method to intercept start of a template instantiation.
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <remarks>
		/// Ensure you call the base method in any overridden members.
		/// </remarks>
		protected virtual void OnCreateTemplate(RuntimeTemplateEventArgs e)
		{
			// With no subscribers nothing is raised and the container is left without any content.
			if (callbacks != null) {
				callbacks(this, e);
			}
		}

		#region ITemplate members

		/// <summary>
		/// This is an explicit interface implementation, so it is reachable only through an
		/// ITemplate reference. Each call raises the event again, so handlers run once per
		/// instantiation.
		/// </summary>
		void ITemplate.InstantiateIn(Control container)
		{
			// Routing through the virtual method lets overrides see every instantiation before the
			// handlers run.
			OnCreateTemplate(new RuntimeTemplateEventArgs(container));
		}
		#endregion
	}
	#endregion

	#region RuntimeTemplateEventHandler

	/// <summary>
	/// Event arguments raised when instantiating templates through the 
	/// <see cref="RuntimeTemplate">RuntimeTemplate</see> class.
	/// </summary>
	public class RuntimeTemplateEventArgs : EventArgs
	{
		private Control container;

		/// <summary>
		/// Creates a new instance with the specified container
		/// </summary>
		/// <param name="container">The control that the instantiated template should be placed into.</param>
		public RuntimeTemplateEventArgs(Control container)
		{
			// The container is stored as given, without a null check.
			this.container = container;
		}

		/// <summary>
		/// Gets the control that the instantiated template should be placed into.
		/// </summary>
		public Control Container {
			get {
				return container;
			}
		}
	}

	/// <summary>
	/// Delegate implemented by consumer to receive event notifications from 
	/// the <see cref="RuntimeTemplate">RuntimeTemplate</see>.
	/// </summary>
	public delegate void RuntimeTemplateEventHandler(
		object sender, 
		RuntimeTemplateEventArgs e
		);

	#endregion 
}
