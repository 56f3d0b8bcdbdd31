// Stand-in for the client's configuration: form layouts (kept for the session), field labels.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.Client.Config
{
	// Keeps each form's bounds, by its text and name, for the rest of the session.
	public sealed class Layout
	{
		private static readonly Layout s_instance = new Layout();
		private readonly Dictionary<string, Rectangle> m_bounds = new Dictionary<string, Rectangle>();

		public static Layout InstanceOf()
		{
			return s_instance;
		}

		public void SaveLayout(string text, string name, Form form)
		{
			lock (m_bounds)
			{
				m_bounds[text + "|" + name] = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			}
		}

		public void LoadLayout(string text, string name, Form form)
		{
			Rectangle bounds;
			lock (m_bounds)
			{
				if (!m_bounds.TryGetValue(text + "|" + name, out bounds))
				{
					return;
				}
			}
			form.StartPosition = FormStartPosition.Manual;
			form.Bounds = bounds;
		}
	}

	// A configurable field of an item kind.
	public sealed class FieldConfig
	{
		public FieldConfig(ResultType kind, string field)
		{
			Kind = kind;
			Field = field;
		}

		public ResultType Kind { get; }
		public string Field { get; }
	}

	public sealed class OpportunityFieldsConfig
	{
		private static readonly OpportunityFieldsConfig s_instance = new OpportunityFieldsConfig();

		public static OpportunityFieldsConfig InstanceOf()
		{
			return s_instance;
		}

		public FieldConfig CloseDateField { get; } = new FieldConfig(ResultType.Opportunity, "CloseDate");
	}

	public static class ConfigUtils
	{
		// The field's caption from the field schema, else its name.
		public static string GetLabelText(FieldConfig field)
		{
			return FieldSchema.Find(field.Kind, field.Field)?.Caption ?? field.Field;
		}
	}
}
