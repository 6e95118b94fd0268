/*
 * Holds one condition on a node attribute: an operator, optional category, name and value strings,
 * and flags for case sensitivity and for treating the value as a regular expression. It is a plain
 * mutable holder. Every property reads or writes its backing field with no checks, and nothing
 * here evaluates the condition.
 */
namespace GalviTec;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Class that represents a condition on the category and/or name and/or value of a node attribute to query.
/// </summary>
public class NodeAttributeQueryCondition
{
    #region Properties
    public NodeAttributeQueryConditionOperator Operator
    {
        get { return m_op; }
        set { m_op = value; }
    }

    public string? Category
    {
        get { return m_category; }
        set { m_category = value; }
    }

    public bool IsCategoryCaseSensitive
    {
        get { return m_isCategoryCaseSensitive; }
        set { m_isCategoryCaseSensitive = value; }
    }

    public string? Name
    {
        get { return m_name; }
        set { m_name = value; }
    }

    public bool IsNameCaseSensitive
    {
        get { return m_isNameCaseSensitive; }
        set { m_isNameCaseSensitive = value; }
    }

    public string? Value
    {
        get { return m_value; }
        set { m_value = value; }
    }

    /// <summary>
    /// This is only a flag. No pattern is compiled or validated here, so an invalid expression in
    /// Value is accepted when it is set.
    /// </summary>
    public bool IsValueRegex
    {
        get { return m_isValueRegex; }
        set { m_isValueRegex = value; }
    }

    public bool IsValueCaseSensitive
    {
        get { return m_isValueCaseSensitive; }
        set { m_isValueCaseSensitive = value; }
    }
    #endregion

    #region Fields
    private NodeAttributeQueryConditionOperator m_op;
    private string? m_category;
    private bool m_isCategoryCaseSensitive;
    private string? m_name;
    private bool m_isNameCaseSensitive;
    private string? m_value;
    private bool m_isValueRegex;
    private bool m_isValueCaseSensitive;
    #endregion

    #region Constructors

    /// <summary>
    /// Defaults are operator Match, all three strings null, and every flag false. A new condition
    /// therefore has no regex and no case sensitivity until the caller changes them.
    /// </summary>
    public NodeAttributeQueryCondition()
    {
        m_op = NodeAttributeQueryConditionOperator.Match;
        m_category = null;
        m_isCategoryCaseSensitive = false;
        m_name = null;
        m_isNameCaseSensitive = false;
        m_value = null;
        m_isValueRegex = false;
        m_isValueCaseSensitive = false;
    }

    #endregion
}
