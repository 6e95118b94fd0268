namespace GalviTec
{
    /// <summary>
    /// A <see cref="NodeFragment"/> that may be added under an assembly node.
    /// </summary>
    public interface INodeAssemblyComponent
    {
    }

    /// <summary>
    /// A <see cref="NodeFragment"/> that may be added under a part node.
    /// </summary>
    public interface INodePartComponent
    {
    }

    /// <summary>
    /// A <see cref="NodeFragment"/> that may be added under a body set node.
    /// </summary>
    public interface INodeBodySetComponent
    {
    }
}
