namespace RALLETRO
{
    /// <summary>
    /// Types of vertical configuration rows; ToString() gives the type's name.
    /// </summary>
    public enum ConfigTypes
    {
        Paths
    }
}
