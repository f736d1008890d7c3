/*
 * Holds an ordered list of DefaultButtonSetting items for a control's view state, building on
 * StateManagedCollection. Every typed member casts to the non-generic IList that the base class
 * implements, so additions and removals go through the base's own state tracking. The base relies
 * on the known-type and dirty-marking overrides when it saves and restores items.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Security.Permissions;

namespace BrineRix.WebControls
{
	[AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	[AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	public sealed class DefaultButtonSettingCollection : StateManagedCollection
	{
		/// <summary>
		/// The constructor is internal, so only code in this assembly can create the collection.
		/// </summary>
		internal DefaultButtonSettingCollection() { }

		public DefaultButtonSetting this[int i]
		{
			get { return (DefaultButtonSetting)((System.Collections.IList)this)[i]; }
			set { ((System.Collections.IList)this)[i] = value; }
		}

		public int Add(DefaultButtonSetting setting)
		{
			return ((System.Collections.IList)this).Add(setting);
		}

		public bool Contains(DefaultButtonSetting setting)
		{
			return ((System.Collections.IList)this).Contains(setting);
		}

		public void CopyTo(DefaultButtonSetting[] settingArray, int index)
		{
			base.CopyTo(settingArray, index);
		}

		static Type[] knownTypes = new Type[] { typeof(DefaultButtonSetting) };

		protected override Type[] GetKnownTypes()
		{
			return knownTypes;
		}

		/// <summary>
		/// The index is ignored because knownTypes lists only DefaultButtonSetting, so any index
		/// the base passes here is 0.
		/// </summary>
		protected override object CreateKnownType(int index)
		{
			return new DefaultButtonSetting();
		}

		public int IndexOf(DefaultButtonSetting setting)
		{
			return ((System.Collections.IList)this).IndexOf(setting);
		}

		public void Insert(int index, DefaultButtonSetting setting)
		{
			((System.Collections.IList)this).Insert(index, setting);
		}

		protected override void SetDirtyObject(object o)
		{
			if(o is DefaultButtonSetting)
			{
				((DefaultButtonSetting)o).SetDirty();
			}
		}

		public void Remove(DefaultButtonSetting setting)
		{
			((System.Collections.IList)this).Remove(setting);
		}

		public void RemoveAt(int index)
		{
			((System.Collections.IList)this).RemoveAt(index);
		}

	}
}
