namespace GalviTec.NET.Utility
{
    /// <summary>
    /// Product a licence is issued for (<see cref="LicenseHelper.Product"/>).
    /// </summary>
    public enum Products
    {
        GALVITEC_NET
    }
}
