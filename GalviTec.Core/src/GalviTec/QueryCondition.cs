/*
 * Describes a node query as a set of criteria: node type flags, level, leaf, visibility, selection
 * state, a bounding box with its relation, override-colour handling, a node name with regex and
 * case flags, and a list of attribute conditions joined by a logical operator. The constructor
 * leaves every nullable criterion null. What null means for the search is up to the code that runs
 * the query. Only the attribute-condition list has no setter, so callers fill the list the
 * constructor created instead of replacing it.
 */
namespace GalviTec;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

public class QueryCondition
{
    #region Properties
    public QueryNodeType NodeType
    {
        get { return m_nodeType; }
        set { m_nodeType = value; }
    }

    public uint? NodeLevel
    {
        get { return m_nodeLevel; }
        set { m_nodeLevel = value; }
    }

    public bool? IsLeaf
    {
        get { return m_isLeaf; }
        set { m_isLeaf = value; }
    }

    public bool? IsVisible
    {
        get { return m_isVisible; }
        set { m_isVisible = value; }
    }

    public QueryNodeSelectionState? SelectionState
    {
        get { return m_selectionState; }
        set { m_selectionState = value; }
    }

    /// <summary>
    /// This works together with BoundingBoxRelation and IsRawBoundingBox. A new condition has a
    /// null box and relation None, so it carries no spatial values until both are set.
    /// </summary>
    public BoundingBox3? BoundingBox
    {
        get { return m_boundingBox; }
        set { m_boundingBox = value; }
    }

    public QueryBoundingBoxRelation BoundingBoxRelation
    {
        get { return m_boundingBoxRelation; }
        set { m_boundingBoxRelation = value; }
    }

    public bool IsRawBoundingBox
    {
        get { return m_isRawBoundingBox; }
        set { m_isRawBoundingBox = value; }
    }

    public bool? IsOverrideColorIgnored
    {
        get { return m_isOverrideColorIgnored; }
        set { m_isOverrideColorIgnored = value; }
    }

    public string? NodeName
    {
        get { return m_nodeName; }
        set { m_nodeName = value; }
    }

    public bool IsNodeNameRegex
    {
        get { return m_isNodeNameRegex; }
        set { m_isNodeNameRegex = value; }
    }

    public bool IsNodeNameCaseSensitive
    {
        get { return m_isNodeNameCaseSensitive; }
        set { m_isNodeNameCaseSensitive = value; }
    }

    public bool? HasAttributes
    {
        get { return m_hasAttributes; }
        set { m_hasAttributes = value; }
    }
    /// <summary>
    /// Decides how the entries of NodeAttributeQueryConditions are combined with each other.
    /// </summary>
    public NodeAttributeQueryConditionsLogicalOperator NodeAttributeQueryConditionsLogicalOperator
    {
        get { return m_nodeAttributeQueryConditionsLogicalOperator; }
        set { m_nodeAttributeQueryConditionsLogicalOperator = value; }
    }

    /// <summary>
    /// Only the constructor assigns the backing list. The same instance lasts for the object's
    /// lifetime, so a reference taken from this getter still sees later additions.
    /// </summary>
    public List<NodeAttributeQueryCondition> NodeAttributeQueryConditions
    {
        get { return m_nodeAttributeQueryConditions; }
    }
    #endregion

    #region Fields
    private QueryNodeType m_nodeType;
    private uint? m_nodeLevel;
    private bool? m_isLeaf;
    private bool? m_isVisible;
    private QueryNodeSelectionState? m_selectionState;
    private BoundingBox3? m_boundingBox;
    private QueryBoundingBoxRelation m_boundingBoxRelation;
    private bool m_isRawBoundingBox;
    private bool? m_isOverrideColorIgnored;
    private string? m_nodeName;
    private bool m_isNodeNameRegex;
    private bool m_isNodeNameCaseSensitive;
    private bool? m_hasAttributes;
    private NodeAttributeQueryConditionsLogicalOperator m_nodeAttributeQueryConditionsLogicalOperator;
    private List<NodeAttributeQueryCondition> m_nodeAttributeQueryConditions;
    #endregion

    #region Constructors

    public QueryCondition()
    {
        // Starts with the five types Assembly, Part, Body, BodySet and Face OR-ed together, so
        // QueryNodeType is used as a set of bit flags. Callers narrow the query by clearing bits.
        m_nodeType = QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet | QueryNodeType.Face;
        m_nodeLevel = null;
        m_isLeaf = null;
        m_isVisible = null;
        m_selectionState = null;
        m_boundingBox = null;
        m_boundingBoxRelation = QueryBoundingBoxRelation.None;
        m_isRawBoundingBox = false;
        m_isOverrideColorIgnored = null;
        m_nodeName = null;
        m_isNodeNameRegex = false;
        m_isNodeNameCaseSensitive = false;
        m_hasAttributes = null;
        // And is the default way to combine attribute conditions. The list starts empty, so
        // callers can call Add without a null check.
        m_nodeAttributeQueryConditionsLogicalOperator = NodeAttributeQueryConditionsLogicalOperator.And;
        m_nodeAttributeQueryConditions = new List<NodeAttributeQueryCondition>();
    }

    #endregion
}
