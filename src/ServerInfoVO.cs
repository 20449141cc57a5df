/// <summary>
/// Record for one server entry as deserialized from the server list JSON: name, IP, port, type and
/// numeric SID.
/// </summary>
public class ServerInfoVO
{

    #region Constructors


    public ServerInfoVO()
    {

    }

    #endregion

    #region Public Properties

    public string Name { get; set; }
    public string IP { get; set; }
    public string Port { get; set; }
    public string ServerType { get; set; }

    public int SID { get; set; }

    #endregion
}
