/// <summary>
/// One file written by the update (path and name as unzipped), as kept in the file log of
/// CheckFileFullFlow.
/// </summary>
public class FileInfoCacheBean
{
    public string PathAndName { get; set; }
}
