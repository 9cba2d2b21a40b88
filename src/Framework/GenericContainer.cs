/*
 * Gives the controls of a layout template one naming scope and finds the controls a template must
 * hold by ID; a control with that ID but of another type counts as missing, so both cases throw
 * the same InvalidOperationException.
 */
using System;
using System.Web.UI;

namespace Telerik.Cms.Web.UI
{
	/// <summary>
	/// Naming container into which a control instantiates its layout template.
	/// </summary>
	public class GenericContainer<TOwner> : Control, INamingContainer where TOwner : Control
	{
		public GenericContainer(TOwner owner)
		{
		}

		public T FindRequiredControl<T>(string id) where T : Control
		{
			T control = FindBelow(this, id) as T;
			if (control == null)
				throw new InvalidOperationException(string.Format("The template must hold a control of type {0} with the ID \"{1}\".", typeof(T).Name, id));
			return control;
		}

		/// <summary>
		/// Searches depth first in child order and tests each child's ID before its descendants, so
		/// the first match in document order wins, even inside nested naming containers.
		/// </summary>
		private static Control FindBelow(Control parent, string id)
		{
			foreach (Control child in parent.Controls)
			{
				Control found = child.ID == id ? child : FindBelow(child, id);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
