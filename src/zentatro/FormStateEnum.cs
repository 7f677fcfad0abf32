namespace zentatro
{
	/// <summary>Normal is viewing (0); Insert and Edit are the form's editing states.</summary>
	public enum FormStateEnum { Normal = 0, Insert, Edit }
}
