/*
 * Collects optional settings for a transform manipulator. These cover which translation modes,
 * rotation and axes are enabled, the target, the step mode, translation and rotation step sizes,
 * and custom axis directions. Every setting except the axis directions is nullable and starts null
 * by default, so a caller assigns only what it wants to set. The three axis directions can only be
 * set together, through SetAxisDirections, which also raises m_hasAxisDirections. The class is
 * partial, and nothing in this part reads the axis fields back.
 */
namespace GalviTec;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Class that contains options to activate and control a transform manipulator.
/// </summary>
public sealed partial class TransformManipulatorOptions
{
    #region Properties
    public bool? IsOriginTranslationEnabled
    {
        get { return m_isOriginTranslationEnabled; }
        set { m_isOriginTranslationEnabled = value; }
    }

    public bool? IsAxisTranslationEnabled
    {
        get { return m_isAxisTranslationEnabled; }
        set { m_isAxisTranslationEnabled = value; }
    }

    public bool? IsPlaneTranslationEnabled
    {
        get { return m_isPlaneTranslationEnabled; }
        set { m_isPlaneTranslationEnabled = value; }
    }

    public bool? IsRotationEnabled
    {
        get { return m_isRotationEnabled; }
        set { m_isRotationEnabled = value; }
    }

    public bool? IsXAxisEnabled
    {
        get { return m_isXAxisEnabled; }
        set { m_isXAxisEnabled = value; }
    }

    public bool? IsYAxisEnabled
    {
        get { return m_isYAxisEnabled; }
        set { m_isYAxisEnabled = value; }
    }

    public bool? IsZAxisEnabled
    {
        get { return m_isZAxisEnabled; }
        set { m_isZAxisEnabled = value; }
    }

    public TransformTarget? Target
    {
        get { return m_target; }
        set { m_target = value; }
    }

    public TransformStep? Step
    {
        get { return m_step; }
        set { m_step = value; }
    }

    public float? NormalTranslationStep
    {
        get { return m_normalTranslationStep; }
        set { m_normalTranslationStep = value; }
    }

    public float? FineTranslationStep
    {
        get { return m_fineTranslationStep; }
        set { m_fineTranslationStep = value; }
    }

    /// <summary>
    /// The Degree suffix marks both rotation steps as degrees. The translation steps carry no unit
    /// in this code.
    /// </summary>
    public float? NormalRotationStepDegree
    {
        get { return m_normalRotationStepDegree; }
        set { m_normalRotationStepDegree = value; }
    }

    public float? FineRotationStepDegree
    {
        get { return m_fineRotationStepDegree; }
        set { m_fineRotationStepDegree = value; }
    }
    #endregion

    #region Functions
    /// <summary>
    /// Sets the axis directions.
    /// </summary>
    /// <param name="xAxis">The X axis direction vector.</param>
    /// <param name="yAxis">The Y axis direction vector.</param>
    /// <param name="zAxis">The Z axis direction vector.</param>
    public void SetAxisDirections(Vector3 xAxis, Vector3 yAxis, Vector3 zAxis)
    {
        // The vectors are stored exactly as passed, with no normalisation and no check that they
        // are orthogonal or non-zero.
        m_xAxisDirection = xAxis;
        m_yAxisDirection = yAxis;
        m_zAxisDirection = zAxis;
        // A zero Vector3 in these fields looks the same as one that was never set, so this flag,
        // not the vector values, tells whether directions were supplied.
        m_hasAxisDirections = true;
    }
    #endregion

    #region Fields
    private bool? m_isOriginTranslationEnabled;
    private bool? m_isAxisTranslationEnabled;
    private bool? m_isPlaneTranslationEnabled;
    private bool? m_isRotationEnabled;
    private bool? m_isXAxisEnabled;
    private bool? m_isYAxisEnabled;
    private bool? m_isZAxisEnabled;
    private TransformTarget? m_target;
    private TransformStep? m_step;
    private float? m_normalTranslationStep;
    private float? m_fineTranslationStep;
    private float? m_normalRotationStepDegree;
    private float? m_fineRotationStepDegree;
    /// <summary>
    /// False until SetAxisDirections runs. No method in this part sets it back to false.
    /// </summary>
    private bool m_hasAxisDirections;
    private Vector3 m_xAxisDirection;
    private Vector3 m_yAxisDirection;
    private Vector3 m_zAxisDirection;
    #endregion

    #region Constructors

    public TransformManipulatorOptions()
    {
        // Only the axis flag is set explicitly. The nullable options stay null and the three
        // vectors keep their default value until they are assigned.
        m_hasAxisDirections = false;
    }

    #endregion
}
