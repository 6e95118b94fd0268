namespace GalviTec.NET.Data
{
    /// <summary>
    /// How an OBJ export writes colours: as materials in an .mtl file, or inline after each vertex.
    /// </summary>
    public enum ObjVertexColorMode
    {
        Material,
        Inline,
    }
}
