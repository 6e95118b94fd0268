using System;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// Block type of a TOC entry (<see cref="TOCItem.type"/>). Structure, mesh, property dictionary and
    /// name/node/body structure codes are the ones VizImporter reads.
    /// </summary>
    public enum _CFContentsType {
        CTThumbnail = 1,
        CTStructure = 2,
        CTBodyMeshData = 3,
        CTFileMetaData = 5,
        CTAuthority = 6,
        CTPropDic = 10,
        CTNodePropTableIndices = 11,
        CTMeshBlockSub = 22,
        CTNameStructure = 24,
        CTNodeStructure = 25,
        CTBodyStructure = 26
    }

    /// <summary>
    /// Entity type code of a structure record (the codes VizImporter and VizExporter use).
    /// </summary>
    public enum _EntityType {
        EntModel = 0,
        EntAssembly = 500,
        EntPart = 501,
        EntCurveBSpline = 502,
        EntSurfNurbs = 503,
        EntRefNode = 504,
        EntBody = 507,
        EntMeshBlock = 510,
        EntBinaryBlock = 511
    }

    /// <summary>
    /// Attribute kinds attached to a body record (mass properties, density).
    /// </summary>
    public enum _AttrType {
        AttrNone = 0,
        AttrMassProp = 1,
        AttrDensity = 2
    }

    /// <summary>
    /// Value type of a node property (<see cref="NodeAttribute.ValueType"/>).
    /// </summary>
    public enum _PropertyType : ushort {
        PropString = 0,
        PropInteger = 1,
        PropReal = 2,
        PropBoolean = 3
    }

    /// <summary>
    /// Kind of a <see cref="ModelTreeNode"/>.
    /// </summary>
    public enum ModelTreeNodeKind {
        ASSEMBLY = 0,
        PART = 1,
        BODY = 2
    }
}
