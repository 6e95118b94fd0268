/*
 * Comparison operators for node attribute conditions, from Match at zero through Undefined at
 * seven.
 */
namespace GalviTec
{
	public enum NodeAttributeQueryConditionOperator : byte
	{
		Match,
		NotMatch,
		GreaterThan,
		GreaterThanOrEqual,
		LessThan,
		LessThanOrEqual,
		Defined,
		Undefined
	}
}
