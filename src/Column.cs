namespace PELDEBEX.Client.Reporting.Main
{
	/// <summary>
	/// Names of the columns of CtrlMain's saved report table.
	/// </summary>
	internal static class Column
	{
		public const string Id = "Id";
		public const string Image = "Image";
		public const string Name = "Name";
		public const string CreatedOn = "CreatedOn";
		public const string Object = "Object";
	}
}
