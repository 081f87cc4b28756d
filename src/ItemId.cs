/// <summary>
/// Declares ItemId with four values, item1 through item4, numbered 0 to 3.
/// </summary>
public enum ItemId
{
	item1,
	item2,
	item3,
	item4
}
