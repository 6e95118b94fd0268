// Stand-in declaration of the native engine's types: the authentication result kind nested in the licence block, for the Module1 helpers.

public unsafe partial struct ShLicense
{
    public enum AuthenticatedResults { }
}
