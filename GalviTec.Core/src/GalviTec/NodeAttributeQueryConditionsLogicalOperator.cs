/*
 * Joins query conditions: And is zero, Or is one.
 */
namespace GalviTec
{
	public enum NodeAttributeQueryConditionsLogicalOperator : byte
	{
		And,
		Or
	}
}
