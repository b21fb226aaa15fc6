namespace RALLETRO
{
    /// <summary>
    /// Names of vertical configuration rows; ToString() gives the row's name.
    /// </summary>
    public enum ConfigNames
    {
        EmailSupport,
        RootPath
    }
}
