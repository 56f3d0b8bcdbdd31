// Stand-in for DevExpress.Data (commercial, not served here): the data-side enums and the custom
// summary event the grid stand-in raises.
using System;

namespace DevExpress.Data
{
	public enum UnboundColumnType
	{
		Bound,
		Integer
	}

	public enum ColumnSortOrder
	{
		None,
		Ascending,
		Descending
	}

	public enum SummaryItemType
	{
		Custom
	}

	public enum CustomSummaryProcess
	{
		Start,
		Calculate,
		Finalize
	}

	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

	/// <summary>One step of a custom summary: Start, then Calculate once per shown row, then Finalize.</summary>
	public class CustomSummaryEventArgs : EventArgs
	{
		public CustomSummaryEventArgs(object item, CustomSummaryProcess process, int rowHandle, object fieldValue, object totalValue)
		{
			Item = item;
			SummaryProcess = process;
			RowHandle = rowHandle;
			FieldValue = fieldValue;
			TotalValue = totalValue;
		}

		public bool IsTotalSummary => true;

		public object Item { get; }

		public CustomSummaryProcess SummaryProcess { get; }

		public int RowHandle { get; }

		public object FieldValue { get; }

		public object TotalValue { get; set; }
	}
}
