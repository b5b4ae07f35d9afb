namespace Logic
{
	/// <summary>
	/// Names of the property fields that descriptions show. No table of field names exists in the
	/// project (see README), so a field is shown by its own id.
	/// </summary>
	public static class FieldsM
	{
		public static string GetFieldName(string field)
		{
			return field;
		}
	}
}
