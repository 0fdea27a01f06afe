/// <summary>
/// Names the two kinds of product, Gold and Crystal, as values 0 and 1.
/// </summary>
public enum ProductType
{
	Gold,
	Crystal
}
